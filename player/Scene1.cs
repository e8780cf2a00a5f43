// Scene 1, the loader between scenes: MedjuScenaLoader with its splash, its two progress bars and a hint; it loads
// the scene that MedjuScenaLoader.sceneForLoadMedjuscena names (2, or 18 with the big pet; 13 for the
// tutorial). Scenes 16, 17 and 19, the loaders after the baby or adult potion and after growing up: a
// MedjuScenaLoaderKaMalom that loads its kojaScena, the main scene with the small pet (2) or the big one (18).
using System;
using UnityEngine;
using UnityEngine.UI;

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
			GameObject hint = PocObj("HintText", loader, false);
			hint.AddComponent<hintText>().hintTXT = hint.AddComponent<Text>();
			hint.SetActive(true);
		});
	}

	static Action LoaderKaMalom(int kojaScena)
	{
		return () => Host.Build(() =>
		{
			GameObject loader = MgLoader();
			loader.GetComponent<MedjuScenaLoaderKaMalom>().kojaScena = kojaScena;
			loader.SetActive(true);
		});
	}
}
