// Scenes 4 (Connect), 7 (Catch the Cake) and 9 (Draw Lines), the mini-games the main scene's menu loads: the
// objects their scripts name, hit or read. Only the screens around the games are in src/ (and the cores written
// for them), so each scene holds its HUD, pause, revive and end screens and the loader back to the main scene.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void RegisterMiniGames()
	{
		// The scene numbers match the kojaScena values the main scene's mini-games menu puts on
		// its tiles: 4, 7 and 9.
		Host.RegisterScene(4, "Juicy_Splash", Connect);
		Host.RegisterScene(7, "Catch_the_Cake", CatchTheCake);
		Host.RegisterScene(9, "Draw_Lines", DrawLines);
	}

	static GameObject MgObj(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		// SetParent with false keeps the new object's identity local transform, so it lands on its
		// parent's position. A null parent leaves the object at the scene root.
		if (parent != null) g.transform.SetParent(parent.transform, false);
		// Active state is set in every case, so passing false creates the object already switched
		// off.
		g.SetActive(active);
		return g;
	}

	// A button the scripts raycast by name.
	static GameObject MgDugme(string name, GameObject parent)
	{
		// Every button gets a BoxCollider to be hit and an Animator component.
		GameObject g = MgObj(name, parent);
		g.AddComponent<BoxCollider>();
		g.AddComponent<Animator>();
		return g;
	}

	// A board's places the user drags or taps (its stand-in raycasts them): name1..nameN.
	static GameObject[] MgPolja(string name, GameObject parent, int n)
	{
		// The names count from 1 while the array counts from 0. MgPolja("Tacka", tabla, 4) gives
		// Tacka1..Tacka4 at indices 0..3, each with its own BoxCollider.
		GameObject[] polja = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			polja[i] = MgObj(name + (i + 1), parent);
			polja[i].AddComponent<BoxCollider>();
		}
		return polja;
	}

	static TextMesh MgTekst(string name, GameObject parent)
	{
		return MgObj(name, parent).AddComponent<TextMesh>();
	}

	static AudioSource MgZvuk(string name, GameObject parent)
	{
		return MgObj(name, parent).AddComponent<AudioSource>();
	}

	// The loader back to the main scene (each mini-game's Exit/Quit turns it on).
	static GameObject MgLoader()
	{
		// The loader is created inactive at the scene root. kojaScena 2 sends it back to the main
		// scene, and it carries the two fill Images it uses.
		GameObject loader = MgObj("Loader", null, false);
		MedjuScenaLoaderKaMalom l = loader.AddComponent<MedjuScenaLoaderKaMalom>();
		l.fillImage = MgObj("Fill", loader).AddComponent<Image>();
		l.fillImageFake = MgObj("FillFake", loader).AddComponent<Image>();
		l.kojaScena = 2;
		return loader;
	}

	// The sound on/off button of a pause screen: child 0 shows sound on, the label sound off.
	static void MgZvukDugme(GameObject parent)
	{
		GameObject dugme = MgDugme("SoundOnOffDugme", parent);
		// SoundOnLabel is created before SoundOFFLabel, which makes it child 0 of the button.
		MgObj("SoundOnLabel", dugme);
		MiniGamesSoundButton s = dugme.AddComponent<MiniGamesSoundButton>();
		s.SoundOFFLabel = MgObj("SoundOFFLabel", dugme);
	}

	// The end screens: the buttons they hit, the texts they fill and the parts their native-ad and store checks move.
	static void MgKrajEkran(GameObject ekran, out GameObject leaderBoard, out GameObject restart, out GameObject okvir, out GameObject restartOkvir)
	{
		// The out parameters let each caller pass its end-screen script's fields directly. The
		// quit and double-coins buttons exist only by name.
		leaderBoard = MgDugme("LeaderboardDugme", ekran);
		restart = MgDugme("RestartDugme", ekran);
		MgDugme("QuitDugme", ekran);
		MgDugme("DoubleCoinsDugme", ekran);
		okvir = MgObj("LeaderboardOkvir", ekran);
		restartOkvir = MgObj("RestartOkvir", ekran);
	}

	static void MgKrajDrawLines(GameObject kraj, Camera kamera, AudioSource klik, AudioSource muzika, GameObject loader, GameObject pauseDugme)
	{
		// Unlike the other two end screens, Draw Lines' end screen also gets the HUD's pause
		// button.
		KrajIgriceDrawLines k = kraj.AddComponent<KrajIgriceDrawLines>();
		k.hudCamera = kamera;
		k.KlikZvuk = klik;
		k.pozadinskiZvuk = muzika;
		k.KojaIgrica = 1;
		k.loader = loader;
		k.novcicTxt = MgTekst("NovcicTxt", kraj);
		k.scoreTxt = MgTekst("ScoreTxt", kraj);
		k.highscoreTxt = MgTekst("HighscoreTxt", kraj);
		k.pauseDugme = pauseDugme;
		MgKrajEkran(kraj, out k.leaderBoardDugme, out k.restartDugme, out k.leaderBoardOkvir, out k.restartOkvir);
	}

	static void MgKrajMajmuni(GameObject kraj, Camera kamera, kontrolaZvukaMajmuni zvuci, GameObject loader)
	{
		// Catch the Cake's end screen plays sounds through kontrolaZvukaMajmuni, not through
		// separate click and music AudioSources.
		KrajIgreEkran k = kraj.AddComponent<KrajIgreEkran>();
		k.HudCamera = kamera;
		k.KojaIgrica = 3;
		k.lastScoreTXT = MgTekst("LastScoreTXT", kraj);
		k.highScoreTXT = MgTekst("HighScoreTXT", kraj);
		k.CoinsScoreTXT = MgTekst("CoinsScoreTXT", kraj);
		k.pustiZvuk = zvuci;
		k.loader = loader;
		MgKrajEkran(kraj, out k.leaderBoardDugme, out k.restartDugme, out k.leaderBoardOkvir, out k.restartOkvir);
	}

	static void MgKrajConnect(GameObject kraj, Camera kamera, AudioSource klik, AudioSource muzika, GameObject loader)
	{
		KrajIgriceConnect k = kraj.AddComponent<KrajIgriceConnect>();
		k.KlikZvuk = klik;
		k.pozadinskiZvuk = muzika;
		k.KojaIgrica = 0;
		k.loader = loader;
		k.brojKoina = MgTekst("BrojKoina", kraj);
		k.score = MgTekst("Score", kraj);
		k.highScore = MgTekst("HighScore", kraj);
		// Connect's end screen has no HUD camera field; the scene's only camera is passed as
		// smashCamera.
		k.smashCamera = kamera;
		MgKrajEkran(kraj, out k.leaderBoardDugme, out k.restartDugme, out k.leaderBoardOkvir, out k.restartOkvir);
	}

	// Scene 9: Draw Lines. The timer starts at the first tap; the HUD shows what the board (a stand-in) wins.
	static void DrawLines()
	{
		Camera kamera = MgObj("Main Camera", null).AddComponent<Camera>();
		GameObject loader = MgLoader();
		AudioSource klik = MgZvuk("KlikZvuk", null);
		AudioSource muzika = MgZvuk("Muzika", null);
		// The music starts as soon as the scene is built.
		muzika.Play();
		MgObj("Misije", null).AddComponent<MisijeGlavnaKontrola>();
		MgObj("GameManager", null).AddComponent<GameManager>();

		GameObject hud = MgObj("HUD", null);
		HudKontrola hk = hud.AddComponent<HudKontrola>();
		hk.novciciTxt = MgTekst("NovciciTxt", hud);
		hk.poeniTxt = MgTekst("PoeniTxt", hud);
		MgObj("LoaderSkale", hud);
		// The timer text is kept by no field here, only by its name.
		MgTekst("tajmerTXT", hud);
		GameObject pauseDugme = MgObj("PauseDugme", hud);
		// The click handler below checks this Button's enabled flag. Disabling the Button
		// therefore blocks the pause without removing the object, which the end and first revive
		// screens also reference.
		Button pauseButton = pauseDugme.AddComponent<Button>();

		GameObject pauza = MgObj("PauseEkran", null, false);
		UIEvents ui = MgObj("UIEvents", null).AddComponent<UIEvents>();
		ui.HUD = hud;
		ui.pauseEkran = pauza;
		Host.OnClick(pauseDugme, () => { if (pauseButton.enabled) ui.PauseGameButtonEvent(); });
		PauseDrawLines p = pauza.AddComponent<PauseDrawLines>();
		p.KlikZvuk = klik;
		p.HUD = hud;
		p.HUDCamera = kamera;
		p.loader = loader;
		p.eventsSkripta = ui;
		MgDugme("RestartDugme", pauza);
		MgDugme("ExitDugme", pauza);
		MgDugme("ResumeDugme", pauza);
		MgZvukDugme(pauza);

		// The end screen is built before both revive screens because each of them points at it.
		GameObject kraj = MgObj("KrajIgriceDrawLines", null, false);
		MgKrajDrawLines(kraj, kamera, klik, muzika, loader, pauseDugme);

		// The second revive screen is built before the first, since the first one's missingBonus
		// points at it.
		GameObject drugi = MgObj("RevievEkranDrugi", null, false);
		RevievEkranDrugi r2 = drugi.AddComponent<RevievEkranDrugi>();
		r2.coinsText = MgTekst("CoinsText", drugi);
		r2.HudCamera = kamera;
		r2.krajEkran = kraj;
		MgDugme("YesDugme", drugi);
		MgDugme("NoDugme", drugi);

		GameObject prvi = MgObj("RevievEkranPrvi", null, false);
		RevievEkranPrvi r1 = prvi.AddComponent<RevievEkranPrvi>();
		r1.HudCamera = kamera;
		r1.krajEkran = kraj;
		r1.missingBonus = drugi;
		r1.pauseDugme = pauseDugme;
		MgDugme("YesDugme", prvi);
		MgDugme("NoDugme", prvi);

		// The timer, like SelectLevelManualy below, is handed the first revive screen and the end
		// screen it can bring up.
		NoviTajmer t = MgObj("Tajmer", null).AddComponent<NoviTajmer>();
		t.pocetniObjekat = MgObj("PocetniObjekat", null);
		t.revievEkran = prvi;
		t.krajEkran = kraj;
		t.poginuoZvuk = MgZvuk("PoginuoZvuk", null);

		SelectLevelManualy s = MgObj("SelectLevelManualy", null).AddComponent<SelectLevelManualy>();
		s.revievEkran = prvi;
		s.missingBonus = drugi;
		s.krajEkran = kraj;

		GameObject tabla = MgObj("Tabla", null);
		// The board's four points are its only collider places.
		tabla.AddComponent<TablaDrawLines>().tacke = MgPolja("Tacka", tabla, 4);
	}

	// Scene 7: Catch the Cake. Cakes are thrown up from the bottom at two monkeys walking between the side borders.
	// Scenes 7 and 9 hold their own missions object: the games report their missions (PlayerPrefs) through it.
	static void CatchTheCake()
	{
		Camera kamera = MgObj("Main Camera", null).AddComponent<Camera>();
		GameObject loader = MgLoader();
		MgObj("Misije", null).AddComponent<MisijeGlavnaKontrola>();
		// The one inactive shake object is shared by both revive screens, the pause screen and the
		// gameplay controller.
		GameObject shake = MgObj("ShakeEfekat", null, false);

		GameObject zvuciObj = MgObj("Zvuci", null);
		kontrolaZvukaMajmuni zvuci = zvuciObj.AddComponent<kontrolaZvukaMajmuni>();
		// There are eight sound objects, Zvuk0..Zvuk7, each a child with its own AudioSource.
		zvuci.Zvuci = new GameObject[8];
		for (int i = 0; i < zvuci.Zvuci.Length; i++)
		{
			zvuci.Zvuci[i] = MgObj("Zvuk" + i, zvuciObj);
			zvuci.Zvuci[i].AddComponent<AudioSource>();
		}

		GameObject ekraniObj = MgObj("EkraniMajmuni", null);
		kontrolaEkrana ekrani = ekraniObj.AddComponent<kontrolaEkrana>();

		GameObject tut = MgObj("TutorijalEkran", ekraniObj, false);
		TutorijalEkran te = tut.AddComponent<TutorijalEkran>();
		te.HudCamera = kamera;
		te.upaliEkran = ekrani;
		te.pustiZvuk = zvuci;
		MgDugme("xDugmeTutEkran", tut);

		GameObject kraj = MgObj("KrajIgreEkran", ekraniObj, false);
		MgKrajMajmuni(kraj, kamera, zvuci, loader);

		GameObject drugi = MgObj("ReviveEkranDrugi", ekraniObj, false);
		ReviveEkranMajmuni r2 = drugi.AddComponent<ReviveEkranMajmuni>();
		r2.brojKoinaBonus = MgTekst("BrojKoinaBonus", drugi);

		GameObject prvi = MgObj("ReviveEkranPrvi", ekraniObj, false);
		ReviveEkranMajmuni r1 = prvi.AddComponent<ReviveEkranMajmuni>();
		r1.prviEkran = true;
		r1.missingBonus = drugi;
		// Both revive screens get the same camera, screen switch, sounds, shake effect and Yes/No
		// buttons. Only the first is marked prviEkran and linked to the second.
		foreach (ReviveEkranMajmuni r in new[] { r1, r2 })
		{
			r.HudCamera = kamera;
			r.ekrani = ekrani;
			r.pustiZvuk = zvuci;
			r.shakeEfekat = shake;
			MgDugme("YesDugme", r.gameObject);
			MgDugme("NoDugme", r.gameObject);
		}

		GameObject pauza = MgObj("PauzaEkran", ekraniObj, false);
		PauzaEkranMajmuni p = pauza.AddComponent<PauzaEkranMajmuni>();
		p.HudCamera = kamera;
		p.upaliEkran = ekrani;
		p.zvuci = zvuci;
		p.shakeEfekat = shake;
		p.Loader = loader;
		MgDugme("ExitDugme", pauza);
		MgDugme("ResumeDugme", pauza);
		MgDugme("RestartDugme", pauza);
		MgZvukDugme(pauza);

		GameObject igra = MgObj("IgraEkran", ekraniObj, false);
		GameObject pauseDugme = MgObj("PauseDugme", igra);
		// Index 2 here has to be the pause screen's place in ekraniSvi below.
		Host.OnClick(pauseDugme, () => ekrani.UpaliEkran(2));

		// The order fixes the screen indices: tutorial 0, first revive 1, pause 2, game 3, second
		// revive 4, end 5. Reordering this array changes which screen UpaliEkran(2) and any other
		// index opens.
		ekrani.ekraniSvi = new[] { tut, prvi, pauza, igra, drugi, kraj };

		GameObject gore = MgObj("MajmunGore", null);
		// The two monkeys sit at y 2.5 and y 0.5, each with a 2.5 by 1 collider and speed 1.5.
		gore.transform.position = new Vector3(0f, 2.5f, 0f);
		gore.AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 1f);
		kretanjeMajmunaGore kg = gore.AddComponent<kretanjeMajmunaGore>();
		kg.brzina = 1.5f;
		GameObject dole = MgObj("MajmunDole", null);
		dole.transform.position = new Vector3(0f, 0.5f, 0f);
		dole.AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 1f);
		kretanjeMajmunaDole kd = dole.AddComponent<kretanjeMajmunaDole>();
		kd.brzina = 1.5f;

		foreach (string strana in new[] { "GranicaLevo", "GranicaDesno" })
		{
			GameObject g = MgObj(strana, null);
			// The borders stand at x -4 and x 4, centred at y -1. Their 10-high colliders span y
			// -6 to 4, and each border is linked to both monkeys.
			g.transform.position = new Vector3(strana == "GranicaLevo" ? -4f : 4f, -1f, 0f);
			g.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 10f);
			if (strana == "GranicaLevo")
			{
				GranicaLevo gl = g.AddComponent<GranicaLevo>();
				gl.majmunGore = kg;
				gl.majmunDole = kd;
			}
			else
			{
				GranicaDesno gd = g.AddComponent<GranicaDesno>();
				gd.majmunGore = kg;
				gd.majmunDole = kd;
			}
		}
		GameObject vrh = MgObj("GranicaGore", null);
		vrh.transform.position = new Vector3(0f, 5f, 0f);
		// The top border at y 5 is 9 wide, so it spans x -4.5 to 4.5 and reaches just past both
		// side borders.
		vrh.AddComponent<BoxCollider2D>().size = new Vector2(9f, 0.5f);

		GameObject banana = MgObj("Banana", null, false);
		// The cake object starts inactive and is handed to kontrolaMajmuni as its banana.
		banana.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		banana.AddComponent<KretanjeBanana>();

		GameObject start = MgObj("StartPozicija", null);
		// The throw start sits at y -4, below both monkeys.
		start.transform.position = new Vector3(0f, -4f, 0f);

		kontrolaMajmuni km = MgObj("GamePlay", null).AddComponent<kontrolaMajmuni>();
		km.kamera = kamera;
		km.banana = banana;
		km.startPozicija = start.transform;
		// The score and coin texts are children of the game screen, so they show only while that
		// screen is active.
		km.scoreTxt = MgTekst("ScoreTxt", igra);
		km.coinsTxt = MgTekst("CoinsTxt", igra);
		km.ekrani = ekrani;
		km.zvuci = zvuci;
		km.shakeEfekat = shake;
		km.igra = igra;
		km.majmunGore = gore.transform;
		km.majmunDole = dole.transform;
	}

	// Scene 4: Connect (Juicy Splash). Its board isn't in src/ (a stand-in, on the HUD that the pause hides); LevelManager
	// keeps the score and coins and ends the game; the shared pause screen (PauseScript) and Connect's own end screen.
	static void Connect()
	{
		Camera kamera = MgObj("Main Camera", null).AddComponent<Camera>();
		GameObject loader = MgLoader();
		AudioSource klik = MgZvuk("KlikZvuk", null);
		AudioSource muzika = MgZvuk("Muzika", null);
		muzika.Play();

		GameObject hud = MgObj("HUD", null);
		GameObject pauseDugme = MgObj("PauseDugme", hud);
		GameObject pauza = MgObj("PauseEkran", null, false);
		// This pause button bypasses the screen switch and simply hides the HUD and shows the
		// pause screen.
		Host.OnClick(pauseDugme, () => { hud.SetActive(false); pauza.SetActive(true); });
		PauseScript p = pauza.AddComponent<PauseScript>();
		p.KlikZvuk = klik;
		p.HUD = hud;
		p.loader = loader;
		MgDugme("RestartDugme", pauza);
		MgDugme("ExitDugme", pauza);
		MgDugme("ResumeDugme", pauza);
		MgZvukDugme(pauza);

		GameObject kraj = MgObj("KrajIgriceConnect", null, false);
		MgKrajConnect(kraj, kamera, klik, muzika, loader);

		LevelManager lm = MgObj("LevelManager", null).AddComponent<LevelManager>();
		// LevelManager is given the end screen it turns on when the game ends.
		lm.krajEkran = kraj;

		// The board is a child of the HUD, so hiding the HUD on pause hides the board as well.
		GameObject tabla = MgObj("Tabla", hud);
		tabla.AddComponent<TablaConnect>().kvadrati = MgPolja("Kvadrat", tabla, 4);
	}
}
