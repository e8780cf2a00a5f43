// Scene 13, the tutorial ("how to play"): KontrolaProtokaKrozEkraneTut with its room switches (living room, kitchen,
// bathroom, bedroom, toilet/teeth 4), the pet's tutorial animations, the speech bubbles and hands of its steps, the
// fake loader, and the loader it switches on when the tutorial is skipped or done (LoaderUlaz: scene 1, then the
// main scene). The skip button is wired as its onClick. The tutorial's rooms and steps come in TutorialParts().
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Everything is built inside one Host.Build call, in this order: cameras, sounds, the flow
	/// controller, the room switches, the pet and its animations, bubbles and hands, the WC
	/// animators, both loaders, and the skip button. TutorialParts then finds these objects by type
	/// and name, so it has to come last.
	/// </summary>
	static void TutorialScene()
	{
		Host.Build(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			Camera hud = new GameObject("HUDCamera").AddComponent<Camera>();
			// The HUD camera sits at x 100, apart from the main camera, which stays at the origin.
			hud.transform.position = new Vector3(100f, 0f, 0f);

			KontrolaZvuka zvuk = new GameObject("KontrolaZvuka").AddComponent<KontrolaZvuka>();
			// 200 sound entries named zvuk0 to zvuk199, each with its own AudioSource on the
			// KontrolaZvuka object.
			zvuk.sviZvuci = new KontrolaZvuka.Zvuci[200];
			for (int i = 0; i < zvuk.sviZvuci.Length; i++)
				zvuk.sviZvuci[i] = new KontrolaZvuka.Zvuci { ime_animacije = "zvuk" + i, clip = zvuk.gameObject.AddComponent<AudioSource>() };

			GameObject tutGO = new GameObject("KontrolaProtokaKrozEkraneTut");
			KontrolaProtokaKrozEkraneTut tut = tutGO.AddComponent<KontrolaProtokaKrozEkraneTut>();

			KontrolaEkrana3DTut ekrani3d = new GameObject("KontrolaEkrana3DTut").AddComponent<KontrolaEkrana3DTut>();
			ekrani3d.sve3D = PocObj("Sve3D", ekrani3d.gameObject);
			KontrolaEkranaHUDTut ekraniHud = new GameObject("KontrolaEkranaHUDTut").AddComponent<KontrolaEkranaHUDTut>();
			// Index i names one room in both lists: sobe3D[i] under Sve3D and sobe2D[i] under the
			// HUD switch, both starting off. Index 2, the bathroom, gets the WC animators below.
			string[] sobe = { "DnevnaSobaTut", "KuhinjaSobaTut", "KupatiloSobaTut", "SpavacaSobaTut", "WCSobaTut" };
			ekrani3d.sobe3D = new GameObject[sobe.Length];
			ekraniHud.sobe2D = new GameObject[sobe.Length];
			for (int i = 0; i < sobe.Length; i++)
			{
				ekrani3d.sobe3D[i] = PocObj(sobe[i] + "3D", ekrani3d.sve3D, false);
				ekraniHud.sobe2D[i] = PocObj(sobe[i] + "HUD", ekraniHud.gameObject, false);
			}
			tut.ekrani3d = ekrani3d;
			tut.hudEkrani = ekraniHud;

			GameObject ljubimac = PocObj("Ljubimac", ekrani3d.sve3D);
			KontrolaAnimacijaTut animacije = new GameObject("AnimationKontrolerTut").AddComponent<KontrolaAnimacijaTut>();
			// 40 animations, where brojka_animacije equals the index and none block clicks. Their
			// clips and speeds are filled in by TutorialParts.
			animacije.niz_animacija = new KontrolaAnimacijaTut.Animacija[40];
			for (int i = 0; i < animacije.niz_animacija.Length; i++)
				animacije.niz_animacija[i] = new KontrolaAnimacijaTut.Animacija { ime_animacije = "anim" + i, brojka_animacije = i, blokirajKlik = false };
			animacije.avatarAnimator = ljubimac.AddComponent<Animator>();
			animacije.trideSve = ekrani3d.sve3D;
			animacije.dodaciZaAnimacije = new GameObject[0];
			tut.animacije = animacije;

			GameObject zajednicko = PocObj("ZajednickoZaSobe", ekraniHud.gameObject);
			// There is a single entry here. TutorialParts reads entry 0 and replaces the array
			// with four, adding the kitchen, bathroom and bedroom buttons.
			tut.ZajednickoZaSobe = new[] { zajednicko };
			tut.SpeechBubbles = new GameObject[6];
			for (int i = 0; i < tut.SpeechBubbles.Length; i++)
				tut.SpeechBubbles[i] = PocObj("SpeechBubble" + i, ekraniHud.gameObject, false);
			tut.rukaKuhinja = PocObj("RukaKuhinja", ekraniHud.gameObject, false);
			tut.rukaKupatilo = PocObj("RukaKupatilo", ekraniHud.gameObject, false);
			tut.rukaSpavaca = PocObj("RukaSpavaca", ekraniHud.gameObject, false);
			tut.animacijaZaWC1 = PocObj("AnimacijaZaWC1", ekrani3d.sobe3D[2]);
			tut.animacijaZaWC1.AddComponent<Animator>();
			tut.animacijaZaWC2 = PocObj("AnimacijaZaWC2", ekrani3d.sobe3D[2]);
			tut.animacijaZaWC2.AddComponent<Animator>();
			// The WC effect starts off, under the second WC animator.
			PocObj("WCEfekat", tut.animacijaZaWC2, false);

			GameObject lazni = new GameObject("LazniLoader");
			lazni.AddComponent<LazniLoaderZaReklame>().hudCamera = hud;
			PocObj("splash 1", lazni).AddComponent<SpriteRenderer>();
			PocDugme("LazniLoaderDugme", lazni);
			lazni.SetActive(false);
			tut.lazniLoader = lazni;

			GameObject loader = new GameObject("Loader");
			loader.AddComponent<LoaderUlaz>();
			loader.SetActive(false);
			tut.lodaer = loader;

			GameObject preskoci = PocDugme("PreskociTutorijal", ekraniHud.gameObject);
			// A tap on the skip button calls PreskociTutorijal on the flow controller.
			Host.OnClick(preskoci, () => tut.PreskociTutorijal());

			TutorialParts();
		});
	}
}
