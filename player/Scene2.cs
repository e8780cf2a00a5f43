// Scene 2, the main scene (18 is the same scene with the big pet): KontrolaProtokaKrozEkrane with the switches it runs
// (KontrolaEkrana3D rooms, KontrolaEkranaHUD rooms, KontrolaFullScreenEkrana screens, KontrolaDijaloga dialogs, slots
// sized for every index it opens), the controllers it and its screens and dialogs use ("CoinsControler",
// "AnimationKontroler", sounds, level, missions with their screen (14), texts, the fake loader, the stickers badge, notifications), the
// living room, kitchen, bathroom and bedroom room objects, and the dialogs of the start: sleep timer (5, 6) and
// save/load (17, 22-26, 28, 29). The other areas add their objects in MainSceneParts() (player/Scene2.<Area>.cs),
// taking the slots left empty here; then the references to their objects are wired.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>
	/// Everything is built inside the one callback handed to Host.Build, in a fixed order. Cameras
	/// and shared controllers come first, then KontrolaProtokaKrozEkrane and the switches it holds,
	/// then the start dialogs, then MainSceneParts(). Last comes the wiring that looks up objects
	/// the parts created, so moving that wiring above the MainSceneParts() call would leave those
	/// references null.
	/// </summary>
	static void MainScene()
	{
		Host.Build(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			// The camera sits at x 100, away from the main camera left at the origin. Every screen
			// and dialog below gets it as its HUD camera, and MiniGamesMenu finds it again with
			// GameObject.Find("HUDCamera"), so the name must stay.
			Camera hud = new GameObject("HUDCamera").AddComponent<Camera>();
			hud.transform.position = new Vector3(100f, 0f, 0f);

			KontrolaZvuka zvuk = new GameObject("KontrolaZvuka").AddComponent<KontrolaZvuka>();
			// There are 200 sound entries, and each one gets its own AudioSource on this same
			// object. Entry i is named "zvuk" + i, so entry 7 is "zvuk7".
			zvuk.sviZvuci = new KontrolaZvuka.Zvuci[200];
			for (int i = 0; i < zvuk.sviZvuci.Length; i++)
				zvuk.sviZvuci[i] = new KontrolaZvuka.Zvuci { ime_animacije = "zvuk" + i, clip = zvuk.gameObject.AddComponent<AudioSource>() };

			GameObject koiniGO = new GameObject("CoinsControler");
			// This one CoinsKontroler is shared: kpe gets it below, and so does the normal sleep
			// timer dialog (5). The coin and diamond texts are its children.
			CoinsKontroler koini = koiniGO.AddComponent<CoinsKontroler>();
			koini.brojKoinaText = PocObj("BrojKoina", koiniGO).AddComponent<Text>();
			koini.brojDijamanataText = PocObj("BrojDijamanata", koiniGO).AddComponent<Text>();

			GameObject misije = new GameObject("Misije");
			// Both mission components must sit on this one object, because KontrolaZadataka is
			// fetched back from it with GetComponent when the missions screen is filled.
			misije.AddComponent<MisijeGlavnaKontrola>();
			misije.AddComponent<KontrolaZadataka>();

			GameObject kpeGO = new GameObject("KontrolaProtokaKrozEkrane");
			// The object keeps the name "KontrolaProtokaKrozEkrane" because the stickers part
			// finds it with Host.Find by that name. FirebaseSve shares the object and only gets
			// its voucher dialog after MainSceneParts().
			KontrolaProtokaKrozEkrane kpe = kpeGO.AddComponent<KontrolaProtokaKrozEkrane>();
			FirebaseSve firebase = kpeGO.AddComponent<FirebaseSve>();
			kpe.kojiZvuk = zvuk;
			kpe.coinsKontroler = koini;

			// rooms: 3D under "Sve3D" (off for decor 4-7 and the wheel 13), HUD under KontrolaEkranaHUD
			KontrolaEkrana3D ekrani3d = new GameObject("KontrolaEkrana3D").AddComponent<KontrolaEkrana3D>();
			ekrani3d.sve3D = PocObj("Sve3D", ekrani3d.gameObject);
			// Both room switches have 14 slots, and this loop fills only 0-3. The order of the
			// sobe array fixes which index is which: 1 is the kitchen, 2 the bathroom and 3 the
			// bedroom, which the animation controller reads below.
			ekrani3d.sobe3D = new GameObject[14];
			KontrolaEkranaHUD ekraniHud = new GameObject("KontrolaEkranaHUD").AddComponent<KontrolaEkranaHUD>();
			ekraniHud.sobe2D = new GameObject[14];
			string[] sobe = { "DnevnaSoba", "KuhinjaSoba", "KupatiloSoba", "SpavacaSoba" };
			for (int i = 0; i < sobe.Length; i++)
			{
				// Each room is created inactive under its switch, named after its entry plus a
				// suffix, for example "KuhinjaSoba3D" and "KuhinjaSobaHUD".
				ekrani3d.sobe3D[i] = PocObj(sobe[i] + "3D", ekrani3d.sve3D, false);
				ekraniHud.sobe2D[i] = PocObj(sobe[i] + "HUD", ekraniHud.gameObject, false);
			}
			kpe.ekrani3d = ekrani3d;
			kpe.hudEkrani = ekraniHud;
			// This active child of the HUD switch holds what all rooms share. MiniGamesMenu puts
			// the rooms' mini-games button under it.
			kpe.ZajednickoZaSobe = PocObj("ZajednickoZaSobe", ekraniHud.gameObject);

			KontrolaFullScreenEkrana ekrani = new GameObject("KontrolaFullScreenEkrana").AddComponent<KontrolaFullScreenEkrana>();
			// Only slot 14 is filled here. Slot 4 is filled by MiniGamesMenu, and the others are
			// left for the parts.
			ekrani.ekraniFullScreen = new GameObject[20];
			kpe.fullscreenEkrani = ekrani;

			// the missions screen (14): a row for each mission MisijeGlavnaKontrola counts, with the states DugmeZadatak
			// switches (children 0, 1, 3) and the progress; "xDugmeMisije" goes back to the room
			GameObject misijeEkran = PocObj("14.MisijeEkran", ekrani.gameObject, false);
			MisijeEkran misijeSkripta = misijeEkran.AddComponent<MisijeEkran>();
			misijeSkripta.HudCamera = hud; misijeSkripta.kontrolaProtoka = kpe;
			PocDugme("xDugmeMisije", misijeEkran);
			KontrolaZadataka spisak = misije.GetComponent<KontrolaZadataka>();
			// The task list is every value of the imeZadatka enum, so the screen gets exactly one
			// row per enum value. Adding a value to the enum adds a row, a button and a progress
			// text.
			spisak.zadaci = (MisijeGlavnaKontrola.imeZadatka[])Enum.GetValues(typeof(MisijeGlavnaKontrola.imeZadatka));
			spisak.dugmiciZadataka = new DugmeZadatak[spisak.zadaci.Length];
			spisak.napredakZadataka = new TextMesh[spisak.zadaci.Length];
			for (int i = 0; i < spisak.zadaci.Length; i++)
			{
				// Each row is named after its enum value. The creation order fixes the sibling
				// indices: ToggleOff 0, Aktivno 1, Napredak 2, Neaktivno 3. Inserting a child
				// earlier in the row would shift the states DugmeZadatak switches.
				GameObject red = PocObj(spisak.zadaci[i].ToString(), misijeEkran);
				PocObj("ToggleOff", red); PocObj("Aktivno", red);
				spisak.napredakZadataka[i] = PocObj("Napredak", red).AddComponent<TextMesh>();
				PocObj("Neaktivno", red);
				spisak.dugmiciZadataka[i] = red.AddComponent<DugmeZadatak>();
			}
			ekrani.ekraniFullScreen[14] = misijeEkran;

			// the pet and its animations
			GameObject ljubimac = PocObj("Ljubimac", ekrani3d.sve3D);
			KontrolaAnimacija animacije = new GameObject("AnimationKontroler").AddComponent<KontrolaAnimacija>();
			// Entry i is named "anim" + i with brojka_animacije i, so entry 12 is "anim12" with
			// number 12. Its effects list is an empty array rather than null.
			animacije.niz_animacija = new KontrolaAnimacija.Animacija[80];
			for (int i = 0; i < animacije.niz_animacija.Length; i++)
				animacije.niz_animacija[i] = new KontrolaAnimacija.Animacija { ime_animacije = "anim" + i, brojka_animacije = i, blokirajKlik = false, specEfekti = new GameObject[0] };
			animacije.avatarAnimator = ljubimac.AddComponent<Animator>();
			animacije.kontrolaProtoka = kpe;
			animacije.pustiZvuk = zvuk;
			animacije.deloviZaFortune = new GameObject[0];
			animacije.vatreSvecice = new GameObject[0];
			// sobe3D[1] is the kitchen because of the order of the sobe array, so the plates'
			// Animator lives in the kitchen's 3D room.
			animacije.lupanjeTanjiri = PocObj("LupanjeTanjiri", ekrani3d.sobe3D[1]).AddComponent<Animator>();
			animacije.objekatZaSlushanje = PocObj("ObjekatZaSlushanje", ekrani3d.sve3D, false);
			animacije.trideSve = ekrani3d.sve3D;
			animacije.kuhinjaSoba = ekrani3d.sobe3D[1];
			animacije.kupanjeSoba = ekrani3d.sobe3D[2];
			animacije.spavacaSoba = ekrani3d.sobe3D[3];
			animacije.slepiMis = PocObj("SlepiMis", ekrani3d.sve3D, false);
			animacije.efekatMis = PocObj("EfekatMis", ekrani3d.sve3D, false);
			animacije.modelOskar = PocObj("ModelOskar", ekrani3d.sve3D, false);
			GameObject pinjata = PocObj("Pinjata", ljubimac);   // the funny potion's balloon: its mesh, then the burst
			pinjata.AddComponent<MeshRenderer>();
			PocObj("PinjataPukla", pinjata, false);
			animacije.pinjata = pinjata.AddComponent<BalonPinjata>();
			kpe.animacije = animacije;

			KontrolaDijaloga dijalozi = new GameObject("KontrolaDijaloga").AddComponent<KontrolaDijaloga>();
			// This file fills dialog slots 5, 6, 17, 22-26, 28 and 29. MiniGamesMenu fills 9, and
			// slot 19 is only read at the end, if a part filled it.
			dijalozi.dijaloziSvi = new GameObject[38];
			dijalozi.sve3D = ekrani3d.sve3D;
			dijalozi.animacije = animacije;
			kpe.dijalozi = dijalozi;

			// level bar
			GameObject levelGO = new GameObject("LevelKontroler");
			LevelKontroler level = levelGO.AddComponent<LevelKontroler>();
			level.kontrolaProtoka = kpe;
			level.animacije = animacije;
			level.levelNumberText = PocObj("LevelNumber", levelGO).AddComponent<Text>();
			level.chargeFill = PocObj("LevelTraka", levelGO).AddComponent<ChargeControll>();
			// The fill Image is a child of the bar object that carries ChargeControll.
			level.chargeFill.punjenje = PocObj("Punjenje", level.chargeFill.gameObject).AddComponent<Image>();
			level.scaleModel = ljubimac.transform;
			level.vreme = PocObj("SpecialOfferVreme", levelGO).AddComponent<TextMesh>();
			level.vreme2 = PocObj("SpecialOfferVreme2", levelGO).AddComponent<TextMesh>();
			// The special offer button starts inactive; it is passed false like the inactive
			// screens.
			level.specialOfferDugme = PocDugme("SpecialOfferDugme", levelGO, false);
			kpe.lvlKontroler = level;

			// The parser is stored as a GameObject, not as the component. Users such as
			// MiniGamesMenu take xmlParserKojiVracaTekst from it with GetComponent.
			kpe.xmlParser = new GameObject("xmlParser");
			kpe.xmlParser.AddComponent<xmlParserKojiVracaTekst>();

			// the fake loader shown once a run ("tap to continue" asks for an interstitial)
			GameObject lazni = new GameObject("LazniLoader");
			lazni.AddComponent<LazniLoaderZaReklame>().hudCamera = hud;
			PocObj("splash 1", lazni).AddComponent<SpriteRenderer>();
			PocDugme("LazniLoaderDugme", lazni);
			// The loader is switched off only after its sprite and button are added under it, and
			// kpe keeps a reference to the inactive object.
			lazni.SetActive(false);
			kpe.lazniLoader = lazni;

			kpe.notifStikeri = new GameObject("NotifStikeri");
			kpe.notifStikeriText = PocObj("NotifStikeriText", kpe.notifStikeri).AddComponent<TextMesh>();

			GameObject notifGO = new GameObject("KontrolaNotifikacija");
			KontrolaNotifikacija notifikacije = notifGO.AddComponent<KontrolaNotifikacija>();
			// The notification controller gets its energy, decor and character references only
			// after MainSceneParts(), since those components come from the parts.
			notifGO.AddComponent<Emojis>();

			// sleep timer dialogs (5, 6)
			GameObject sleep = PocObj("5.SleepTajmerDijalogNormal", dijalozi.gameObject, false);
			SleepTajmerNormal sleepNormal = sleep.AddComponent<SleepTajmerNormal>();
			// Only the normal sleep dialog gets the coins controller. Both sleep dialogs get their
			// energy controller after MainSceneParts().
			sleepNormal.HudCamera = hud; sleepNormal.kontrolaProtoka = kpe; sleepNormal.coinsKontroler = koini;
			PocDugme("BudiDugme", sleep); PocDugme("VideoDugme", sleep); PocDugme("xDugme", sleep);
			dijalozi.dijaloziSvi[5] = sleep;
			GameObject sleep2 = PocObj("6.SleepTajmerBezDijamanata", dijalozi.gameObject, false);
			SleepTajmerBezDijamanata sleepBez = sleep2.AddComponent<SleepTajmerBezDijamanata>();
			sleepBez.HudCamera = hud; sleepBez.kontrolaProtoka = kpe;
			PocDugme("VideoDugme", sleep2); PocDugme("ShopDugme", sleep2); PocDugme("xDugme", sleep2);
			dijalozi.dijaloziSvi[6] = sleep2;

			// save / load: the choice (17), the slots to save to (28) and load from (29), their confirmations (22, 23)
			// and the results (24 error, 25 no connection or cloud, 26 saved)
			GameObject saveLoad = PocObj("17.SaveLoadDijalog", dijalozi.gameObject, false);
			SaveLoadDijalog saveLoadDijalog = saveLoad.AddComponent<SaveLoadDijalog>();
			saveLoadDijalog.HudCamera = hud; saveLoadDijalog.kontrolaProtoka = kpe;
			// Of the three buttons, only LoadDugme is kept on the script; the save and close
			// buttons exist only by name.
			PocDugme("SaveDugme", saveLoad); saveLoadDijalog.loadDugme = PocDugme("LoadDugme", saveLoad); PocDugme("xDugme", saveLoad);
			dijalozi.dijaloziSvi[17] = saveLoad;

			GameObject save = PocObj("28.SaveGameEkran", dijalozi.gameObject, false);
			SaveGameEkran saveEkran = save.AddComponent<SaveGameEkran>();
			saveEkran.HudCamera = hud; saveEkran.kontrolaProtoka = kpe;
			// Slotovi adds the screen's close button and its three slot buttons, and returns the
			// slots' texts in slot order.
			saveEkran.tekstoviSlotova = Slotovi(save);
			dijalozi.dijaloziSvi[28] = save;

			GameObject load = PocObj("29.LoadGameEkran", dijalozi.gameObject, false);
			LoadGameEkran loadEkran = load.AddComponent<LoadGameEkran>();
			loadEkran.HudCamera = hud; loadEkran.kontrolaProtoka = kpe;
			loadEkran.tekstoviSlotova = Slotovi(load);
			dijalozi.dijaloziSvi[29] = load;

			GameObject overwrite = PocObj("22.OverWriteDijalog", dijalozi.gameObject, false);
			OverWriteDijalog overwriteDijalog = overwrite.AddComponent<OverWriteDijalog>();
			// The overwrite confirmation points at the save screen, and the load confirmation
			// points at the load screen. Both screens are therefore built before these dialogs.
			overwriteDijalog.HudCamera = hud; overwriteDijalog.kontrolaProtoka = kpe; overwriteDijalog.SaveGameSkripta = saveEkran;
			PocDugme("YesDugme", overwrite); PocDugme("NoDugme", overwrite); PocDugme("xDugme", overwrite);
			dijalozi.dijaloziSvi[22] = overwrite;

			GameObject sure = PocObj("23.AreYouSureToLoad", dijalozi.gameObject, false);
			AreYouSureToLoad sureDijalog = sure.AddComponent<AreYouSureToLoad>();
			sureDijalog.HudCamera = hud; sureDijalog.kontrolaProtoka = kpe; sureDijalog.LoadGameSkripta = loadEkran;
			PocDugme("YesDugme", sure); PocDugme("NoDugme", sure); PocDugme("xDugme", sure);
			dijalozi.dijaloziSvi[23] = sure;

			GameObject greska = PocObj("24.ErrorSavingGame", dijalozi.gameObject, false);
			ErrorSavingGame greskaDijalog = greska.AddComponent<ErrorSavingGame>();
			greskaDijalog.HudCamera = hud; greskaDijalog.kontrolaProtoka = kpe;
			PocDugme("OkDugme", greska); PocDugme("xDugme", greska);
			dijalozi.dijaloziSvi[24] = greska;

			GameObject net = PocObj("25.CheckInternetConncetion", dijalozi.gameObject, false);
			CheckInternetConncetion netDijalog = net.AddComponent<CheckInternetConncetion>();
			netDijalog.HudCamera = hud; netDijalog.kontrolaProtoka = kpe;
			PocDugme("OKDugme", net); PocDugme("xDugme", net);
			dijalozi.dijaloziSvi[25] = net;

			GameObject snimljeno = PocObj("26.SuccsefulSave", dijalozi.gameObject, false);
			SuccsefulSave snimljenoDijalog = snimljeno.AddComponent<SuccsefulSave>();
			snimljenoDijalog.HudCamera = hud; snimljenoDijalog.kontrolaProtoka = kpe; snimljenoDijalog.kojiZvuk = zvuk;
			PocDugme("OKDugme", snimljeno); PocDugme("xDugme", snimljeno);
			dijalozi.dijaloziSvi[26] = snimljeno;

			// The parts run here, when kpe, its switches, the HUD camera and every slot array
			// already exist. They fill the slots left empty, for example full screen 4 and dialog
			// 9.
			MainSceneParts();

			// what the parts brought: the pet's needs, the decor, the voucher dialog
			KontrolaEnergija energija = Object.FindObjectOfType<KontrolaEnergija>();
			sleepNormal.energije = energija;
			sleepBez.energije = energija;
			notifikacije.kontrolEnergija = energija;
			notifikacije.livingControll = Object.FindObjectOfType<DecorDnevna>();
			notifikacije.kitchenControll = Object.FindObjectOfType<DecorKuhinja>();
			notifikacije.bathroomControll = Object.FindObjectOfType<DecorKupatilo>();
			notifikacije.bedroomControll = Object.FindObjectOfType<DecorSpavaca>();
			notifikacije.characterControll = Object.FindObjectOfType<DressCharacter>();
			// The length test guards the index. The null test leaves firebase.vaucer unset when no
			// part put a dialog in slot 19.
			if (dijalozi.dijaloziSvi.Length > 19 && dijalozi.dijaloziSvi[19] != null)
				firebase.vaucer = dijalozi.dijaloziSvi[19].GetComponent<vaucerDijalog>();
		});
	}

	// save slots Slot1..Slot3, each with the text that shows when it was saved
	static TextMesh[] Slotovi(GameObject ekran)
	{
		// Each save or load screen gets a close button, then buttons Slot1..Slot3, each with a
		// SlotTekst child. Element 0 of the result is Slot1's text.
		PocDugme("xDugme", ekran);
		TextMesh[] tekstovi = new TextMesh[3];
		for (int i = 0; i < tekstovi.Length; i++)
			tekstovi[i] = PocObj("SlotTekst", PocDugme("Slot" + (i + 1), ekran)).AddComponent<TextMesh>();
		return tekstovi;
	}
}
