// The main scene's dialogs, settings and prompts, in their KontrolaDijaloga slots: legal (1), volume (11),
// quit (12), Facebook sign-in (18), notification permission (27), rate (34, 35) and tell-us-why (36), watch a video
// (37); the settings drawer beside "LevelDugme" (Drawer with SettingsScreenController), the Facebook friends screen
// (FacebookEkran with FacebookSve), the gift box (NoveVideoReklame) and the mini-games menu's native ad.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Needs KontrolaProtokaKrozEkrane already in the scene, since its dialogs, sound and screens
	/// are read straight away. The dialog array must reach slot 37, and slot 17 must already hold a
	/// SaveLoadDijalog.
	/// </summary>
	static partial void DialogsAndSettings()
	{
		KontrolaProtokaKrozEkrane kpe = Object.FindObjectOfType<KontrolaProtokaKrozEkrane>();
		KontrolaDijaloga dijalozi = kpe.dijalozi;
		KontrolaZvuka zvuk = kpe.kojiZvuk;
		Camera hud = Host.Find("HUDCamera").GetComponent<Camera>();
		// Each dialog is parented under KontrolaDijaloga, given its buttons, hidden and stored in
		// its slot. Any earlier object in that slot is replaced.
		GameObject Dijalog(int slot, string name, params string[] dugmici)
		{
			GameObject d = PocObj(name, dijalozi.gameObject);
			foreach (string dugme in dugmici) PocDugme(dugme, d);
			d.SetActive(false);
			dijalozi.dijaloziSvi[slot] = d;
			return d;
		}
		// the texts of a screen that its xmlParser (TextMesh) or xmlParserUIText (UI Text) takes from Lokalizacija/Interfejs
		xmlParser.TextElementList Natpisi(GameObject roditelj, params (string ime, int xml)[] natpisi)
		{
			xmlParser.TextElementList lista = new xmlParser.TextElementList();
			foreach (var (ime, xml) in natpisi)
			{
				GameObject g = PocObj(ime, roditelj);
				g.AddComponent<MeshRenderer>();
				lista.Add(new xmlParser.Texts { textTransform = g.AddComponent<TextMesh>().transform, xmlIndex = xml });
			}
			return lista;
		}
		xmlParserUIText.TextElementList NatpisiUI(GameObject roditelj, params (string ime, int xml)[] natpisi)
		{
			xmlParserUIText.TextElementList lista = new xmlParserUIText.TextElementList();
			foreach (var (ime, xml) in natpisi)
				lista.Add(new xmlParserUIText.Texts { textTransform = PocObj(ime, roditelj).AddComponent<Text>().transform, xmlIndex = xml });
			return lista;
		}

		// The quit dialog also gets the energy controller, found by type. That lookup gives null
		// if the scene has none.
		QuitDijalog quit = Dijalog(12, "12.QuitDijalog", "xDugme", "YesDugme", "NoDugme").AddComponent<QuitDijalog>();
		quit.HudCamera = hud; quit.kojiZvuk = zvuk; quit.kontrolaProtoka = kpe; quit.energije = Object.FindObjectOfType<KontrolaEnergija>();

		// rate1 and rate2 share this one text parser.
		GameObject tekstovi = PocObj("RateTekstovi", dijalozi.gameObject);
		xmlParserKojiVracaTekst xml = tekstovi.AddComponent<xmlParserKojiVracaTekst>();
		tekstovi.AddComponent<WrapText>();
		Rate1Dijalog rate1 = Dijalog(34, "34.Rate1Dijalog", "xDugme", "NoDugme", "YesDugme").AddComponent<Rate1Dijalog>();
		rate1.HudCamera = hud; rate1.kojiZvuk = zvuk; rate1.kontrolaProtoka = kpe; rate1.xmlParser = xml;
		rate1.textIgre = PocObj("Tekst", rate1.gameObject).AddComponent<TextMesh>();
		Rate2Dijalog rate2 = Dijalog(35, "35.Rate2Dijalog", "xDugme", "5Stars_Button", "4OrLess_Button", "iDontWantToSay_Button").AddComponent<Rate2Dijalog>();
		rate2.HudCamera = hud; rate2.kojiZvuk = zvuk; rate2.kontrolaProtoka = kpe; rate2.xmlParser = xml;
		rate2.textIgre = PocObj("Tekst", rate2.gameObject).AddComponent<TextMesh>();
		Rate3Dijalog rate3 = Dijalog(36, "36.TellUsWhyDijalog", "xDugme", "Send_button").AddComponent<Rate3Dijalog>();
		rate3.HudCamera = hud; rate3.kojiZvuk = zvuk; rate3.kontrolaProtoka = kpe;
		rate3.inputField = PocObj("FeedbackInput", rate3.gameObject).AddComponent<InputField>();

		VolumeAndoridDijalog volume = Dijalog(11, "11.VolumeAndoridDijalog", "OkDugme").AddComponent<VolumeAndoridDijalog>();
		volume.HudCamera = hud; volume.kojiZvuk = zvuk; volume.kontrolaProtoka = kpe;
		notifPermisijaDijalog notif = Dijalog(27, "27.NotifPermisijaDijalog", "xDugme", "OkDugme").AddComponent<notifPermisijaDijalog>();
		notif.HudCamera = hud; notif.kontrolaProtoka = kpe;
		FaceLogInDijalog fbLogIn = Dijalog(18, "18.FaceLogInDijalog", "LogInButton", "xDugme").AddComponent<FaceLogInDijalog>();
		fbLogIn.HudCamera = hud; fbLogIn.kontrolaProtoka = kpe;
		LegalAndSuppportDijalog legal = Dijalog(1, "1.LegalAndSupportDijalog", "xDugmeLegal", "PrivacyDugme", "CreditsDugme", "FAQDugme",
			"AboutDeveloperDugme", "DisableAdsDugme").AddComponent<LegalAndSuppportDijalog>();
		legal.HudCamera = hud; legal.kontrolaZvuka = zvuk; legal.kontrolaProtoka = kpe;
		WatchVideoAwesome video = Dijalog(37, "37.WatchVideoAwesome", "xDugmeWatchDijalog", "OKDugme").AddComponent<WatchVideoAwesome>();
		video.HudCamera = hud; video.kontrolaZvuka = zvuk; video.kontrolaProtoka = kpe;
		video.tekstovi = new[] { PocObj("TekstKutija", video.gameObject), PocObj("TekstHrana", video.gameObject), PocObj("TekstDressUp", video.gameObject) };
		// the exchange (30): its buy button buys the open decor screen's (4-7) or dress-up's (10) item
		MenjacnicaDijalog menjacnica = Dijalog(30, "30.MenjacnicaDijalog", "xDugmeMenjacnica", "BuyDugme").AddComponent<MenjacnicaDijalog>();
		menjacnica.HudCamera = hud; menjacnica.kontrolaProtoka = kpe;
		menjacnica.tradeText = PocObj("TradeText", menjacnica.gameObject).AddComponent<Text>();
		menjacnica.diamondsText = PocObj("DiamondsText", menjacnica.gameObject).AddComponent<Text>();
		// Slots 4 to 7 and 10 of sobe2D are read directly, so the array needs at least 11 entries.
		GameObject[] sobe = kpe.hudEkrani.sobe2D;
		menjacnica.dnevnaSoba = sobe[4]; menjacnica.kuhinjaSoba = sobe[5]; menjacnica.kupatiloSoba = sobe[6]; menjacnica.spavacaSoba = sobe[7];
		menjacnica.dressUpSoba = sobe[10];

		// the settings drawer: "LevelDugme" beside the panel whose first child holds Drawer and the settings; the rooms
		// open it by their "SettingsDugme" and "LevelDugme", the bedroom the friends screen by "FacebookEkranDugme"
		PocDugme("SettingsDugme", kpe.ZajednickoZaSobe);
		// The entry may be null, but index 3 must exist.
		if (kpe.hudEkrani.sobe2D[3] != null) PocDugme("FacebookEkranDugme", kpe.hudEkrani.sobe2D[3]);
		// The holder sits at the scene root. "LevelDugme" is its direct child, beside the panel
		// and not inside it.
		GameObject drawerHolder = new GameObject("DrawerHolder");
		GameObject drawerGO = PocObj("Drawer", PocObj("DrawerPanel", drawerHolder));
		PocDugme("LevelDugme", drawerHolder);
		DrawerClip clip = drawerHolder.AddComponent<DrawerClip>();
		// DrawerClip reads "param" from this Animator on the holder, not from the drawer itself.
		clip.animator = drawerHolder.AddComponent<Animator>();
		clip.drawer = drawerGO;
		Drawer drawer = drawerGO.AddComponent<Drawer>();
		drawer.HUDCamera = hud;
		drawer.input = PocObj("ImeInput", drawerGO).AddComponent<InputField>();
		kpe.drawer = drawer;
		SettingsScreenController settings = drawerGO.AddComponent<SettingsScreenController>();
		drawerGO.AddComponent<xmlParser>().texts = Natpisi(drawerGO, ("SettingsNaslov", 100));
		drawerGO.AddComponent<xmlParserUIText>().texts = NatpisiUI(drawerGO, ("DateOfBirthNaslov", 101), ("ModelSizeNaslov", 102));
		settings.kontrolaProtoka = kpe; settings.kontrolaZvuka = zvuk; settings.HudCamera = hud;
		settings.screenShootKontroler = Object.FindObjectOfType<ScreenShotKontroler>();
		// Throws if slot 17 is empty, because GetComponent is called on it directly.
		settings.saveloadDijalog = dijalozi.dijaloziSvi[17].GetComponent<SaveLoadDijalog>();
		settings.checkMuzika = PocObj("CheckMuzika", drawerGO);
		settings.checkNotif = PocObj("CheckNotif", drawerGO);
		// 26 flags, Zastava0 to Zastava25, in index order.
		settings.zastaveDrzava = new GameObject[26];
		for (int i = 0; i < settings.zastaveDrzava.Length; i++) settings.zastaveDrzava[i] = PocObj("Zastava" + i, drawerGO);
		settings.imeJezika = PocObj("ImeJezika", drawerGO).AddComponent<Text>();
		settings.dateOfBirthTextMesh = PocObj("DateOfBirth", drawerGO).AddComponent<Text>();
		settings.modelSizeTextMesh = PocObj("ModelSize", drawerGO).AddComponent<Text>();
		settings.misijeNotif = PocObj("MisijeNotif", drawerGO);
		settings.misijeNotif.AddComponent<xmlParser>().texts = Natpisi(settings.misijeNotif, ("MisijeNotifTekst", 109));
		settings.loadDugme = PocDugme("LoadButton", drawerGO);
		foreach (string dugme in new[] { "IspredGlavneKamere", "ChangeNameButton", "xButton", "xSettingsDugme", "SoundButton", "NotificationButton",
			"LanguageButton", "GalleryButton", "LegalAndSupportButton", "HowToPlayButton", "MoreGamesButton", "SaveButton", "LogInButton",
			"LogOutButton", "ProgressSyncButton", "PromoCodesButton" })
			PocDugme(dugme, drawerGO);
		// Hidden only after every child is built. DrawerClip switches it back on.
		drawerGO.SetActive(false);

		// the Facebook friends screen, sliding in by its Animator, with FacebookSve (the first commit's empty sign-in)
		GameObject fbHolder = new GameObject("FacebookEkranHolder");
		GameObject fbGO = PocObj("FacebookEkran", fbHolder);
		FacebookEkran faceEkran = fbGO.AddComponent<FacebookEkran>();
		faceEkran.HudCamera = hud; faceEkran.kojiZvuk = zvuk; faceEkran.kontrolaProtoka = kpe;
		faceEkran.drawerAnim = fbHolder.AddComponent<Animator>();
		faceEkran.scroll = PocObj("Scroll", fbGO).AddComponent<ScrollRect>();
		// The scroll content is also the holder that FacebookSve fills.
		faceEkran.scroll.content = (RectTransform)PocObj("Content", faceEkran.scroll.gameObject).transform;
		fbGO.AddComponent<xmlParser>().texts = Natpisi(fbGO, ("FacebookNaslov", 110));
		fbGO.AddComponent<xmlParserUIText>().texts = NatpisiUI(fbGO, ("FacebookPozoviTekst", 111));
		FacebookSve facebook = fbGO.AddComponent<FacebookSve>();
		facebook.kontrolaNovcica = kpe.coinsKontroler;
		facebook.facebookHolder = faceEkran.scroll.content;
		facebook.inviteScrollDugme = PocDugme("DugmeInvite", faceEkran.scroll.gameObject).transform;
		foreach (string dugme in new[] { "xButtonFacebook", "IspredGlavneKamereFB", "StrelicaFriendsGoreDugme", "StrelicaFriendsDoleDugme" })
			PocDugme(dugme, fbGO);
		kpe.faceEkran = faceEkran;
		settings.facebookEkran = fbGO;

		// the gift box in the living room: shown while the Android side has a rewarded video, it asks to watch one (37)
		NoveVideoReklame poklon = PocObj("NoveVideoReklame", kpe.ekrani3d.sobe3D[0]).AddComponent<NoveVideoReklame>();
		poklon.mainCam = Host.Find("Main Camera").GetComponent<Camera>();
		poklon.kontrolaProtoka = kpe; poklon.kojiZvuk = zvuk;
		poklon.kovceg = PocDugme("Box_animacija", poklon.gameObject);
		poklon.kutija = poklon.kovceg.AddComponent<KutijaKontrola>();
		// Order is rate 1, rate 2, tell-us-why, the dialogs from slots 34, 35 and 36.
		poklon.rateDijalozi = new[] { rate1.gameObject, rate2.gameObject, rate3.gameObject };

		// the native ad of the mini-games menu (full screen 4), filled from the bubble ad when one has loaded
		GameObject miniIgre = kpe.fullscreenEkrani.ekraniFullScreen[4];
		// With no mini-games screen in slot 4, no native ad is built at all.
		if (miniIgre != null)
		{
			NativeAdMiniGames reklama = PocObj("NativeAdMiniGames", miniIgre).AddComponent<NativeAdMiniGames>();
			reklama.adImage = PocObj("AdImage", reklama.gameObject).AddComponent<Image>();
			reklama.adTitle = PocObj("AdTitle", reklama.gameObject).AddComponent<Text>();
			reklama.adDescription = PocObj("AdDescription", reklama.gameObject).AddComponent<Text>();
			reklama.callToAction = PocObj("CallToAction", reklama.gameObject).AddComponent<Text>();
		}
	}
}

// Stands in for the drawer's opening animation clip (the Animator plays no clips here): when KontrolaProtokaKrozEkrane
// sets the holder's "param" to 1, the clip switches the drawer on; Drawer closes itself (param 2, then off).
public class DrawerClip : MonoBehaviour
{
	public Animator animator;
	public GameObject drawer;

	/// <summary>
	/// Only switches the drawer on. Turning it off is left to Drawer. The activeSelf check keeps
	/// SetActive from being called every frame.
	/// </summary>
	void Update()
	{
		if (animator.GetInteger("param") == 1 && !drawer.activeSelf) drawer.SetActive(true);
	}
}
