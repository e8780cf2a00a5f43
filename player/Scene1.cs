// Scene 1, the loader between scenes: MedjuScenaLoader with its splash and its two progress bars; it loads the scene
// that MedjuScenaLoader.sceneForLoadMedjuscena names (2, or 18 with the big pet; 13 for the tutorial).
using UnityEngine;

public static partial class Scenes
{
	static void LoaderScene()
	{
		Host.Build(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			GameObject loader = new GameObject("MedjuScenaLoader");
			MedjuScenaLoader medju = loader.AddComponent<MedjuScenaLoader>();
			PocObj("splash 1", loader).AddComponent<SpriteRenderer>();
			medju.loader_bar = PocObj("LoaderBar", loader).transform;
			medju.loader_bar_lazni = PocObj("LoaderBarLazni", loader).transform;
		});
	}
}
