// Scene 13, the tutorial's rooms and steps, on the base of Scene13.cs: the room scripts on the HUD rooms (living room
// DnevnaSobaTut, kitchen KuhinjaSobaTut, bathroom KupatiloSobaTut, bedroom SpavacaSobaTut on "3SobaSpavaca2d", toilet
// KlonjaSobaTut), the room bars (KontrolaEnergijaTut), the pet's colliders and places, the room buttons the steps
// switch on, and the name dialog (NameYourPat). The HUD is on layer 5 (UI): the HUD camera sees only it, the main
// camera the rest, so a tap on the pet or the WC sign reaches the rooms' 3D branch.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void TutorialParts()
	{
		const int UI = 5;
		KontrolaProtokaKrozEkraneTut tut = Object.FindObjectOfType<KontrolaProtokaKrozEkraneTut>();
		Camera hud = Host.Find("HUDCamera").GetComponent<Camera>();
		Camera main = Host.Find("Main Camera").GetComponent<Camera>();
		GameObject[] sobe3D = tut.ekrani3d.sobe3D, sobe2D = tut.hudEkrani.sobe2D;
		KontrolaAnimacijaTut animacije = tut.animacije;
		// the pet's clips: their length times each animation's return to its idle
		foreach (KontrolaAnimacijaTut.Animacija a in animacije.niz_animacija)
		{
			a.klipAnimacije = new AnimationClip();
			a.brzinaAnimacije = 1f;
		}

		// the room bars, filled by the steps
		KontrolaEnergijaTut energije = tut.gameObject.AddComponent<KontrolaEnergijaTut>();
		energije.otvoriSobu = tut;
		DugmeSoba Traka(string name)
		{
			DugmeSoba d = PocObj(name, tut.ZajednickoZaSobe[0]).AddComponent<DugmeSoba>();
			d.progres = PocObj("Progres", d.gameObject).AddComponent<Image>();
			return d;
		}
		energije.dnevnaDugme = Traka("DnevnaSobaTraka");
		energije.kuhinjaDugme = Traka("KuhinjaSobaTraka");
		energije.kupatiloDugme = Traka("KupatiloSobaTraka");
		energije.spavacaDugme = Traka("SpavacaSobaTraka");

		// the room buttons the steps switch on: kitchen (2), bathroom (4), bedroom (7)
		tut.ZajednickoZaSobe = new[] { tut.ZajednickoZaSobe[0], PocDugme("KuhinjaSobaDugme", tut.hudEkrani.gameObject),
			PocDugme("KupatiloSobaDugme", tut.hudEkrani.gameObject), PocDugme("SpavacaSobaDugme", tut.hudEkrani.gameObject) };

		// the pet: body and head to stroke, the model places the kitchen and bathroom set
		GameObject ljubimac = Host.Find("Ljubimac");
		PocObj("StomakKol", ljubimac).AddComponent<BoxCollider>();
		PocObj("GlavaKol", ljubimac).AddComponent<BoxCollider>();
		PodesavanjeModela model = ljubimac.AddComponent<PodesavanjeModela>();
		model.pozicijaModela = model.rotacijaModela = model.velicinaModela = ljubimac.transform;
		model.slider = PocObj("VelicinaModela", ljubimac).AddComponent<Slider>();
		ModelPositions[] Mesta()
		{
			var mesta = new ModelPositions[6];
			for (int i = 0; i < mesta.Length; i++) mesta[i] = ScriptableObject.CreateInstance<ModelPositions>();
			return mesta;
		}
		model.kuhinjaPodesavanja = Mesta();
		model.kupatiloPodesavanja = Mesta();

		// the name dialog, opened when the pet wakes in the bedroom
		GameObject ime = new GameObject("NameYourPet");
		NameYourPat nameYourPat = ime.AddComponent<NameYourPat>();
		nameYourPat.HudCamera = hud;
		nameYourPat.inputField = PocObj("ImeInput", ime).AddComponent<InputField>();
		nameYourPat.loader = tut.lodaer;
		PocDugme("OkDugme", ime);
		PocDugme("xDugme", ime);
		ime.SetActive(false);

		DnevnaSobaTut dnevna = sobe2D[0].AddComponent<DnevnaSobaTut>();
		dnevna.HudCamera = hud; dnevna.MainCamera = main; dnevna.animacije = animacije; dnevna.energije = energije; dnevna.kontrolaProtokaKrozEkrane = tut;

		KuhinjaSobaTut kuhinja = sobe2D[1].AddComponent<KuhinjaSobaTut>();
		kuhinja.animacije = animacije; kuhinja.podModela = model; kuhinja.HudCamera = hud; kuhinja.MainCamera = main;
		kuhinja.energije = energije; kuhinja.kontrolaProtokaKrozEkrane = tut;
		kuhinja.AktivnoDugmeZaSobu = PocObj("AktivnaKuhinja", sobe2D[1], false);
		kuhinja.buubleKuhinja = PocObj("BubbleHrana", sobe2D[1]);
		kuhinja.pozicijaUsta = PocObj("UstaKuhinja", hud.gameObject).transform; kuhinja.avatarAnim = animacije.avatarAnimator;
		PocDugme("Hrana", sobe2D[1]).transform.localPosition = new Vector3(1.5f, -1f, 0f);

		KupatiloSobaTut kupatilo = sobe2D[2].AddComponent<KupatiloSobaTut>();
		kupatilo.animacije = animacije; kupatilo.podModela = model; kupatilo.HudCamera = hud; kupatilo.MainCamera = main;
		kupatilo.energije = energije; kupatilo.kontrolaProtokaKrozEkrane = tut;
		kupatilo.AktivnoDugmeZaSobu = PocObj("AktivnoKupatilo", sobe2D[2], false);
		kupatilo.znakZaWc = PocDugme("WC_Znak", sobe3D[2]);

		GameObject spavacaHud = PocObj("3SobaSpavaca2d", sobe2D[3]);
		SpavacaSobaTut spavaca = spavacaHud.AddComponent<SpavacaSobaTut>();
		spavaca.MainCamera = main; spavaca.animacije = animacije; spavaca.energije = energije;
		spavaca.kontrolaProtokaKrozEkrane = tut; spavaca.nameYourPet = ime;
		PocDugme("Lampe", sobe3D[3]);

		KlonjaSobaTut klonja = sobe2D[4].AddComponent<KlonjaSobaTut>();
		klonja.animacije = animacije; klonja.energije = energije; klonja.kontrolaProtokaKrozEkrane = tut;

		// the age and gender screen of the first run (nothing in src switches it on; the game shows it before the
		// tutorial): year labels on a snapping slider that ticks as each comes to the middle, the gender toggle, and
		// the loader that goes on to the tutorial through scene 1 (LoaderZaTutorijal)
		GameObject godine = new GameObject("GodineEkran");
		GodineEkran godineEkran = godine.AddComponent<GodineEkran>();
		godineEkran.HudCamera = hud;
		godineEkran.dugme = godine.AddComponent<AudioSource>();
		godineEkran.loaderGame = PocObj("LoaderZaTutorijal", godine, false);
		godineEkran.loaderGame.AddComponent<LoaderZaTutorijal>();
		PocObj("splash 1", godineEkran.loaderGame).AddComponent<SpriteRenderer>();
		GameObject slajder = PocObj("GodineSlajder", godine);
		slajder.transform.localPosition = new Vector3(0f, -1.49f, 0f);
		slajder.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		godineEkran.slider = slajder.AddComponent<SnapujSlider>();
		godineEkran.slider.scrollRect = slajder.AddComponent<ScrollRect>();
		GameObject sadrzaj = PocObj("Godine", slajder);
		godineEkran.slider.scrollRect.content = (RectTransform)sadrzaj.transform;
		sadrzaj.AddComponent<PodesiGodine>();
		sadrzaj.AddComponent<SliderZvuk>().zvuk = sadrzaj.AddComponent<AudioSource>();
		PocObj("Vrh", sadrzaj);
		for (int i = 0; i < 81; i++)
		{
			GameObject godina = PocObj("Godina" + i, sadrzaj);
			godina.transform.localPosition = new Vector3(0f, -75f * i, 0f);
			godina.AddComponent<Animator>();
			godina.AddComponent<PozicijaGodine>();
			PocObj("Tekst", godina).AddComponent<Text>();
		}
		godineEkran.aktivanNeutralniPol = PocObj("NeutralniPol", godine, false);
		godineEkran.aktivanMuskiPolGame = PocObj("MuskiPol", godine, false);
		godineEkran.aktivanZenskiPolGame = PocObj("ZenskiPol", godine);
		godineEkran.toggleGame = PocObj("ToggleGame", godine);
		godineEkran.toggleGame.transform.localPosition = new Vector3(0.791f, 1.744f, 0f);
		foreach (string dugme in new[] { "TogglePol", "xDugme", "OkDugme", "StrelicaDoleDugme", "StrelicaGoreDugme", "PrivacyPolicyDugme" })
			PocDugme(dugme, godine);
		godine.SetActive(false);

		void NaHud(GameObject g)
		{
			g.layer = UI;
			for (int i = 0; i < g.transform.childCount; i++) NaHud(g.transform.GetChild(i).gameObject);
		}
		NaHud(tut.hudEkrani.gameObject);
		NaHud(tut.lazniLoader);
		NaHud(ime);
		NaHud(godine);
		NaHud(kuhinja.pozicijaUsta.gameObject);
		hud.cullingMask = 1 << UI;
		main.cullingMask = ~(1 << UI);
	}
}
