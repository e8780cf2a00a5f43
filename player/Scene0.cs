// Scene 0, the start: the "Komunikacija" object (the bridge to the Android side, kept through every scene) with the
// parts that sit on it, the "GooglePlay" object under it, the microphone screens the Android side can ask for and
// the loader that the permission answer switches on (LoaderUlaz: scene 1, then the tutorial or the main scene).
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterStart()
	{
		Host.RegisterScene(0, "0.Komunikacija", StartScene);
		Host.RegisterScene(1, "1.MedjuScena", LoaderScene);
		Host.RegisterScene(2, "2.GlavnaScena", MainScene);
		Host.RegisterScene(18, "18.GlavnaScenaVeliki", MainScene);
		Host.RegisterScene(13, "13.Tutorijal", TutorialScene);
		Host.RegisterScene(16, "16.MedjuScenaMali", LoaderKaMalom(2));
		Host.RegisterScene(17, "17.MedjuScenaVeliki", LoaderKaMalom(18));
		Host.RegisterScene(19, "19.MedjuScenaVelikiRaste", LoaderKaMalom(18));
	}

	static void StartScene()
	{
		Host.Build(() =>
		{
			Camera kamera = new GameObject("Main Camera").AddComponent<Camera>();
			GameObject pocetni = new GameObject("PocetniEkran");

			GameObject kom = new GameObject("Komunikacija");
			Komunikacija komunikacija = kom.AddComponent<Komunikacija>();
			kom.AddComponent<ForcedUpdateHelper>();
			kom.AddComponent<SaveLoadControll>();
			komunikacija.watermark = new Texture2D(64, 64);
			komunikacija.interstitialData1 = ScriptableObject.CreateInstance<NativeInterstitialData>();
			komunikacija.nativeInterstitialObject = PocObj("NativeInterstitial", kom, false);
			komunikacija.xmlObjekat = PocObj("XmlObjekat", kom, false);
			komunikacija.mikrofonEkran = PocObj("MikrofonEkranIOS", kom, false);

			GameObject gplay = PocObj("GooglePlay", kom, true);
			komunikacija.gplaySkripta = gplay.AddComponent<GPlaySkripta>();

			GameObject loader = new GameObject("Loader");
			LoaderUlaz loaderUlaz = loader.AddComponent<LoaderUlaz>();
			loaderUlaz.Ugasi = pocetni;
			loader.SetActive(false);
			komunikacija.loader = loader;

			GameObject mik1 = new GameObject("MikrofonEkranAndroid");
			MikrofonEkranPrvaScenaAndroid m1 = mik1.AddComponent<MikrofonEkranPrvaScenaAndroid>();
			m1.hudCamera = kamera; m1.dugme = mik1.AddComponent<AudioSource>(); m1.loader = loader;
			PocDugme("OkDugme", mik1); PocDugme("xDugme", mik1);
			mik1.SetActive(false);
			komunikacija.mikrofonEkranAndroid = mik1;

			GameObject mik2 = new GameObject("MikrofonEkranAndroid2");
			MikrofonEkranPrvaScenaAndroid2 m2 = mik2.AddComponent<MikrofonEkranPrvaScenaAndroid2>();
			m2.hudCamera = kamera; m2.dugme = mik2.AddComponent<AudioSource>(); m2.loader = loader;
			PocDugme("OkDugme", mik2); PocDugme("xDugme", mik2);
			mik2.SetActive(false);
			komunikacija.mikrofonEkranAndroid2 = mik2;
		});
	}

	// an object under a parent
	static GameObject PocObj(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		if (!active) g.SetActive(false);
		return g;
	}

	// a button the scripts hit by raycast (a collider and the Animator its press animation sets)
	static GameObject PocDugme(string name, GameObject parent, bool active = true)
	{
		GameObject g = PocObj(name, parent, active);
		g.AddComponent<BoxCollider>();
		g.AddComponent<Animator>();
		return g;
	}
}
