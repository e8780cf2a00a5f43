// The main scene's part for the pet and its rooms (living room, kitchen with the fridge, bathroom, toilet, shower,
// tooth brushing, bedroom with the sleep timer, truth room): the objects the room scripts name, hit or use, with the
// fields they read. Rooms are the base's KontrolaEkrana3D/KontrolaEkranaHUD room objects (made here for the indexes
// the base leaves empty: 8 toilet, 9 shower, 12 teeth, 13 truth); each room script sits on its HUD room object, so its
// OnEnable is the room entry. The 3D colliders the rooms hit through their main camera are on layer Sloj3D, which the
// HUD camera doesn't see.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>
	/// Layer number for every collider that Kolider3D makes; PetRooms clears bit 1 &lt;&lt; 8 (256)
	/// from the HUD camera's culling mask, so the HUD camera doesn't render this layer while the
	/// main camera still does.
	/// </summary>
	const int Sloj3D = 8;

	/// <summary>
	/// Kept in statics because PranjeZuba and its helpers read hudKamera without having it passed
	/// in, so PetRooms has to set both cameras before it calls PranjeZuba.
	/// </summary>
	static Camera hudKamera, glavnaKamera;

	/// <summary>
	/// Builds or reuses the room objects, hangs the pet's colliders and effects on the avatar,
	/// creates the shared controllers (needs, bubbles, screenshots) and then wires each room script
	/// to them. Anything built by a later part is looked up later, through PovezivanjeSoba.
	/// </summary>
	static partial void PetRooms()
	{
		KontrolaProtokaKrozEkrane protok = Object.FindObjectOfType<KontrolaProtokaKrozEkrane>();
		KontrolaEkrana3D ekrani3d = protok.ekrani3d;
		KontrolaEkranaHUD ekraniHud = protok.hudEkrani;
		glavnaKamera = Host.Find("Main Camera").GetComponent<Camera>();
		hudKamera = Host.Find("HUDCamera").GetComponent<Camera>();
		// The &= with the inverted bit clears only layer 8 and leaves every other bit alone; for
		// example, a mask of -1 (everything) becomes -257.
		hudKamera.cullingMask &= ~(1 << Sloj3D);
		KontrolaZvuka zvuk = protok.kojiZvuk;
		CoinsKontroler novcici = protok.coinsKontroler;
		xmlParserKojiVracaTekst tekstovi = protok.xmlParser.GetComponent<xmlParserKojiVracaTekst>();
		KontrolaAnimacija animacije = protok.animacije;
		// A single screenshot controller on its own root object, handed to every room that takes
		// screenshots.
		ScreenShotKontroler slikanje = Novi("ScreenShotKontroler", null).AddComponent<ScreenShotKontroler>();

		// the rooms
		GameObject dnevna3d = Soba3D(ekrani3d, 0, "DnevnaSoba3D"), kuhinja3d = Soba3D(ekrani3d, 1, "KuhinjaSoba3D"),
			kupatilo3d = Soba3D(ekrani3d, 2, "KupatiloSoba3D"), spavaca3d = Soba3D(ekrani3d, 3, "SpavacaSoba3D"),
			wc3d = Soba3D(ekrani3d, 8, "WCSoba3D"), tus3d = Soba3D(ekrani3d, 9, "TusiranjeSoba3D"),
			zubi3d = Soba3D(ekrani3d, 12, "PranjeZubaSoba3D"), truth3d = Soba3D(ekrani3d, 13, "TruthSoba3D");
		// SobaHud keeps a room the base already filled and otherwise makes it inactive; because of
		// that, the room scripts added below don't get OnEnable until their room is shown.
		GameObject dnevnaHud = SobaHud(ekraniHud, 0, "DnevnaSobaHUD"), kuhinjaHud = SobaHud(ekraniHud, 1, "KuhinjaSobaHUD"),
			kupatiloHud = SobaHud(ekraniHud, 2, "KupatiloSobaHUD"), spavacaHud = SobaHud(ekraniHud, 3, "SpavacaSobaHUD"),
			wcHud = SobaHud(ekraniHud, 8, "WCSobaHUD"), tusHud = SobaHud(ekraniHud, 9, "TusiranjeSobaHUD"),
			zubiHud = SobaHud(ekraniHud, 12, "PranjeZubaSobaHUD"), truthHud = SobaHud(ekraniHud, 13, "TruthSobaHUD");

		// the pet: the colliders the rooms hit, its mouth, its place and size in each room
		Animator avatar = animacije.avatarAnimator;
		// The pet is the avatar animator's own object, so the body colliders, need effects, shower
		// cap, eye lights and size slider all go under it and move with it.
		GameObject ljubimac = avatar.gameObject;
		// Set inside the loop when "GlavaKol" comes up; the array always contains that name, so
		// glava is set before Usta is parented to it.
		Transform glava = null;
		foreach (string ime in new[] { "GlavaKol", "StomakKol", "LevoUvoKol", "DesnoUvoKol", "DesnaRukaKol", "LevaRukaKol", "DesnaNogaKol", "LevaNogaKol" })
		{
			// Each body collider sits at the pet's origin on layer 8, so only the main camera's
			// raycasts reach it.
			GameObject kol = Kolider3D(ime, ljubimac.transform, Vector3.zero);
			if (ime == "GlavaKol") glava = kol.transform;
		}
		// The mouth point on the head is shared as pozicijaUsta by the living room, bathroom and
		// shower; the kitchen gets its own point under the HUD camera instead.
		Transform usta = Novi("Usta", glava).transform;
		// A root object for the pet's per-room settings; the flow controller and every room get
		// this same instance.
		PodesavanjeModela model = Novi("PodesavanjeModela", null).AddComponent<PodesavanjeModela>();
		protok.podModela = model;
		PodesiModel(model, ljubimac.transform);
		// its controller's behaviours: the reactions to taps on its body and to coming back from decor, dress-up and
		// manicure go back to the idle; the dress-up's reactions and the fortune cookie give their length
		Stanja<ReturnToIdlePatch>(avatar, 30, 31, 32, 33, 34, 35, 36, 37, 38, 43, 50, 51, 58);
		// Each listed state gets a separate ReturnAnimDuration instance, added the same way as the
		// idle-return states above.
		Stanja<ReturnAnimDuration>(avatar, 47, 48, 52);

		// each room's buttons to the missions screen, the diamond shop and the four cross-promoted games
		foreach (GameObject soba in new[] { dnevnaHud, kuhinjaHud, kupatiloHud, spavacaHud })
			foreach (string ime in new[] { "MisijeNotifikacija", "MisijeDugme", "FreeShopDugme", "emmaDugme", "dog2Dugme", "mashaDugme", "ladyDogDugme" }) Dugme(ime, soba.transform);

		// the four room buttons of the HUD, with their need bars
		Transform zajednicko = protok.ZajednickoZaSobe.transform;
		// Each room button gets a progress Image and an inactive current-room marker; these same
		// four buttons go to the bubbles, the needs controller and each room's stanjeDugmeta.
		DugmeSoba dnevnaDugme = DugmeSobe("DnevnaSobaDugme", zajednicko), kuhinjaDugme = DugmeSobe("KuhinjaSobaDugme", zajednicko),
			kupatiloDugme = DugmeSobe("KupatiloSobaDugme", zajednicko), spavacaDugme = DugmeSobe("SpavacaSobaDugme", zajednicko);
		Dugme("CoinsHolderDugme", zajednicko); Dugme("DiamondsHolderDugme", zajednicko);   // the coins and diamonds over the rooms open the shop

		// the need bubbles over the pet (KontrolaAnimacija's idles) and the bedroom's
		KontrolaBubbles bubble = Novi("KontrolaBubbles", zajednicko).AddComponent<KontrolaBubbles>();
		// The bubbles share the animation controller's listening object rather than getting one of
		// their own.
		bubble.animacije = animacije; bubble.kontrolaZvuka = zvuk; bubble.slushanjeObjekat = animacije.objekatZaSlushanje;
		// Twelve bubbles named Bubble0 to Bubble11, all inactive until the bubble controller shows
		// one.
		bubble.bubbles = new GameObject[12];
		for (int i = 0; i < 12; i++) bubble.bubbles[i] = Novi("Bubble" + i, bubble.transform, false);
		bubble.bubblesZaSpavacu = new GameObject[5];
		for (int i = 0; i < 5; i++) bubble.bubblesZaSpavacu[i] = Novi("BubbleSpavaca" + i, bubble.transform, false);
		// The order is living room, kitchen, bathroom, bedroom; Komp adds the Animator because
		// DugmeSobe doesn't create one.
		bubble.dugmiciSobe = new[] { Komp<Animator>(dnevnaDugme.gameObject), Komp<Animator>(kuhinjaDugme.gameObject),
			Komp<Animator>(kupatiloDugme.gameObject), Komp<Animator>(spavacaDugme.gameObject) };
		// Registered on the flow controller so other scripts reach the bubbles through it.
		protok.kontrolaBubbles = bubble;

		// needs
		GameObject energijaObj = Novi("KontrolaEnergija", null);
		// This object also holds PovezivanjeSoba later on, so the deferred wiring runs from here.
		KontrolaEnergija energija = energijaObj.AddComponent<KontrolaEnergija>();
		energija.strokaMat = new Material();
		energija.strokaZubi = new Material();
		// The flies object is inactive under the shared 3D root; the bathroom gets this same
		// object as Muve.
		energija.muve = Novi("Muve", ekrani3d.sve3D.transform, false);
		energija.dnevnaDugme = dnevnaDugme; energija.kuhinjaDugme = kuhinjaDugme; energija.kupatiloDugme = kupatiloDugme; energija.spavacaDugme = spavacaDugme;
		energija.kontrolaProtoka = protok;
		energija.levelKontroler = protok.lvlKontroler;
		energija.kontrolaNotif = Object.FindObjectOfType<KontrolaNotifikacija>();
		energija.kontrolaZvuka = zvuk;
		// Each name has to match a public field of KontrolaEnergija exactly: GetField returns null
		// for a missing name and SetValue then throws. Each effect starts inactive under the pet.
		foreach (string ime in new[] { "healthEfekat", "sizeEfekat", "sleepEfekat", "hungryEfekat", "adultEfekat" })
			typeof(KontrolaEnergija).GetField(ime).SetValue(energija, Novi(ime, ljubimac.transform, false));

		// living room
		DnevnaSoba dnevna = Komp<DnevnaSoba>(dnevnaHud);
		dnevna.HudCamera = hudKamera; dnevna.MainCamera = glavnaKamera;
		// VisineUsta builds a new six-value array (0.5 to 1.0) on every call, so no two rooms
		// share one array.
		dnevna.kontrolaNovcica = novcici; dnevna.vrednostiPozicijeUsta = VisineUsta(); dnevna.pozicijaUsta = usta;
		dnevna.podModela = model; dnevna.energije = energija; dnevna.animacije = animacije; dnevna.kontrolaProtoka = protok;
		dnevna.screenShootKontroler = slikanje; dnevna.zvuci = zvuk;
		dnevna.stanjeDugmeta = dnevnaDugme;
		// Each room makes its own spin button under its HUD object, so each has a separate button
		// rather than one shared button.
		dnevna.kovceziShopDugme = Dugme("PremiumShopDugme", dnevnaHud.transform);
		dnevna.spinDugme = Dugme("SpinTheWheelDugme", dnevnaHud.transform);
		dnevna.kutijaVideoReklame = Novi("KutijaVideoReklame", dnevnaHud.transform);
		// These buttons get no field; they are only colliders for the room's HUD raycasts to find
		// by name.
		foreach (string ime in new[] { "FunnyPotionDugme", "KupanjeDugme", "PranjeZubaDugme", "ScreenshotDugme", "GalleryDugme", "DnevnaNagradaDugme" }) Dugme(ime, dnevnaHud.transform);
		foreach (string ime in new[] { "KovcegPotionsKolider", "Kanvasi", "JajaKolider" }) Kolider3D(ime, dnevna3d.transform, Vector3.zero);
		// Six potion colliders in a row: i = 1 gives x -2 and i = 6 gives x 3, all at y -2.
		for (int i = 1; i <= 6; i++) Kolider3D("Potion_No" + i, dnevna3d.transform, new Vector3(-3f + i, -2f, 0f));

		// kitchen: plates with the bought food, the fridge
		FrizideriSvi frizider = Frizider(protok, hudKamera, novcici, zvuk, tekstovi);
		KuhinjaSoba kuhinja = Komp<KuhinjaSoba>(kuhinjaHud);
		// The kitchen gets an empty array of buttons to hide when taking a screenshot, rather than
		// a null one.
		kuhinja.podModela = model; kuhinja.stanjeDugmeta = kuhinjaDugme; kuhinja.dugmiciZaGasenjePriscreenShootu = new GameObject[0];
		// The kitchen's mouth point hangs under the HUD camera, so it follows that camera instead
		// of the pet's head.
		kuhinja.vrednostiPozicijeUsta = VisineUsta(); kuhinja.pozicijaUsta = Novi("UstaKuhinja", hudKamera.transform).transform;
		kuhinja.avatarAnim = avatar; kuhinja.animacije = animacije; kuhinja.HudCamera = hudKamera; kuhinja.MainCamera = glavnaKamera;
		kuhinja.efekatHrana = Novi("EfekatHrana", kuhinjaHud.transform, false);
		kuhinja.energije = energija; kuhinja.kontrolaZvuka = zvuk; kuhinja.kontrolaProtokaKrozEkrane = protok; kuhinja.frizideri = frizider;
		kuhinja.screenShootKontroler = slikanje;
		// The Animator returned by Komp isn't stored; the call only makes sure the fridge button
		// has one.
		kuhinja.friziderDugme = Dugme("FriziderDugme", kuhinjaHud.transform); Komp<Animator>(kuhinja.friziderDugme);
		kuhinja.spinDugme = Dugme("SpinTheWheelDugme", kuhinjaHud.transform);
		kuhinja.rukaZaHranu = Novi("RukaZaHranu", kuhinjaHud.transform, false);
		Dugme("StrelicaLevoDugme", kuhinjaHud.transform); Dugme("StrelicaDesnoDugme", kuhinjaHud.transform); Dugme("GalleryDugme", kuhinjaHud.transform);
		KontrolaHraneNova hrana = Komp<KontrolaHraneNova>(Novi("KontrolaHrane", kuhinjaHud.transform));
		// hrana.tanjiri and kuhinja.tanjiriAnim both use index i for the same plate.
		hrana.tanjiri = new ProveraHranaNaTanjiru[4];
		kuhinja.tanjiriAnim = new Animator[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject tanjir = Novi("Tanjir" + (i + 1), kuhinjaHud.transform);
			// Plates are spaced one unit apart, centred on zero: x is -1.5, -0.5, 0.5 and 1.5, at
			// y -3.
			tanjir.transform.localPosition = new Vector3(-1.5f + i, -3f, 0f);
			kuhinja.tanjiriAnim[i] = Komp<Animator>(tanjir);
			ProveraHranaNaTanjiru provera = Komp<ProveraHranaNaTanjiru>(tanjir);
			provera.tanjir = tanjir.transform;
			// The empty-plate button is a child of the room, not of the plate, so it doesn't move
			// with the plate.
			provera.prazno = Dugme("Prazno" + (i + 1), kuhinjaHud.transform);
			hrana.tanjiri[i] = provera;
		}
		GameObject svaHrana = Novi("SvaHrana", kuhinjaHud.transform);
		var hrane = new System.Collections.Generic.List<GameObject>();
		// Six food kinds of eight plus three potions make 51 inactive objects. In hrane they come
		// in this order, so HranaFast0 is at index 8 and HranaPotions0 at index 48.
		foreach (string vrsta in new[] { "HranaDrinks", "HranaFast", "HranaFruits", "HranaMeals", "HranaSweet", "HranaVeggies", "HranaPotions" })
			for (int i = 0; i < (vrsta == "HranaPotions" ? 3 : 8); i++)
			{
				GameObject h = Novi(vrsta + i, svaHrana.transform, false);
				// Each food object gets a BoxCollider so the kitchen can hit it.
				Komp<BoxCollider>(h);
				hrane.Add(h);
			}
		// The list is copied into the array once every kind has been added.
		hrana.hrane = hrane.ToArray();
		kuhinja.kontrolaHrane = hrana;

		// bathroom hub
		KupatiloSoba kupatilo = Komp<KupatiloSoba>(kupatiloHud);
		// The bathroom shares the head's mouth point with the living room.
		kupatilo.podModela = model; kupatilo.vrednostiPozicijeUsta = VisineUsta(); kupatilo.pozicijaUsta = usta;
		kupatilo.animacije = animacije; kupatilo.avatarAnim = avatar; kupatilo.HudCamera = hudKamera; kupatilo.MainCamera = glavnaKamera;
		kupatilo.kontrolaProtoka = protok; kupatilo.screenShootKontroler = slikanje;
		// Muve is the same inactive flies object that the needs controller holds.
		kupatilo.energije = energija; kupatilo.kontrolaZvuka = zvuk; kupatilo.stanjeDugmeta = kupatiloDugme; kupatilo.Muve = energija.muve;
		kupatilo.kutijaVideoReklame = Novi("KutijaVideoReklame", kupatiloHud.transform);
		kupatilo.spinDugme = Dugme("SpinTheWheelDugme", kupatiloHud.transform);
		// The three hint hands (toilet, sink, tub) all start hidden.
		kupatilo.rukaNaWC = Novi("RukaNaWC", kupatiloHud.transform, false);
		kupatilo.rukaNaLavabo = Novi("RukaNaLavabo", kupatiloHud.transform, false);
		kupatilo.rukaNaKadu = Novi("RukaNaKadu", kupatiloHud.transform, false);
		// The toilet sign is a 3D collider with its own Animator; the bathroom plays it through
		// animacijaWCZnak.
		kupatilo.animacijaWCZnak = Komp<Animator>(Kolider3D("WC_Znak", kupatilo3d.transform, new Vector3(-2f, 1f, 0f)));
		Kolider3D("Kade", kupatilo3d.transform, new Vector3(2f, -1f, 0f));
		Kolider3D("Lavaboi_Ogledala", kupatilo3d.transform, new Vector3(0f, 1f, 0f));
		Dugme("PranjeZubaDugme", kupatiloHud.transform); Dugme("DijamantHolderDugme", kupatiloHud.transform); Dugme("ShopCoinsDugme", kupatiloHud.transform);

		// toilet
		klonjaSoba wc = Komp<klonjaSoba>(wcHud);
		wc.podModela = model; wc.energije = energija; wc.kontrolaProtoka = protok; wc.animacije = animacije;
		// The door animator sits on a child of the toilet's 3D room, so the toilet script drives a
		// 3D object from its HUD room.
		wc.vrataWCAnimator = Komp<Animator>(Novi("VrataWC", wc3d.transform));

		// shower
		TusiranjeSoba tus = Komp<TusiranjeSoba>(tusHud);
		// The shower cap hangs inactive under the pet, so it moves with it once shown.
		tus.kapa = Novi("KapaZaTusiranje", ljubimac.transform, false);
		tus.HudCamera = hudKamera; tus.MainCamera = glavnaKamera; tus.podModel = model; tus.kontrolaProtoka = protok;
		tus.animacije = animacije; tus.energije = energija; tus.kontrolaZvuka = zvuk; tus.screenShootKontroler = slikanje;
		// strelicaAnim is the close button's Animator, which Komp adds.
		tus.strelicaAnim = Komp<Animator>(Dugme("CloseDuggme", tusHud.transform));
		GameObject sapun = Novi("SapunCeo", tus3d.transform);
		// The soap is placed by world position after it is parented, at (5, -8, 66.3).
		sapun.transform.position = new Vector3(5f, -8f, 66.3f);
		Kolider3D("Sapunce", sapun.transform, Vector3.zero);
		tus.SapunCeoTransform = sapun.transform;
		tus.senkaSundjer = Novi("SenkaSundjer", tus3d.transform);
		// Four foam templates, each a root object with a PenaSlika child, the collision check and
		// an Animation.
		tus.penaPrefab = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject pena = Host.Prefab(Novi("Pena" + i, null));
			Novi("PenaSlika", pena.transform);
			pena.AddComponent<proveraKolizijePena>();
			pena.AddComponent<Animation>();
			tus.penaPrefab[i] = pena;
		}
		// VodaTusCestice checks only the children of this holder, so foam counts as hit by the
		// water only once it is parented here.
		tus.drzacPene = Novi("DrzacPene", tus3d.transform).transform;
		tus.vodaTus = Novi("VodaTus", tus3d.transform, false);
		GameObject tusCeo = Novi("TusCeo", tus3d.transform);
		// The water object starts inactive, so VodaTusCestice's Update runs only while the water
		// is shown.
		VodaTusCestice voda = tus.vodaTus.AddComponent<VodaTusCestice>();
		voda.tus = tusCeo.transform; voda.pena = tus.drzacPene;
		// The shower head's collider on layer 8, at the head's own origin.
		Kolider3D("TUSSS", tusCeo.transform, Vector3.zero);
		tus.TusCeoTransform = tusCeo.transform;
		tus.pozicijaUsta = usta;
		tus.novcicEfekat = Novi("NovcicEfekat", tusHud.transform, false);
		tus.kontrolaNovcica = novcici;
		// Two hint hands for the shower, both hidden.
		tus.Hand1 = Novi("Hand1", tusHud.transform, false); tus.Hand2 = Novi("Hand2", tusHud.transform, false);

		// tooth brushing
		PranjeZuba(protok, model, animacije, zvuk, slikanje, novcici, zubiHud, zubi3d);

		// bedroom and its sleep timer
		KontrolaTajmeraSpavanje tajmer = Komp<KontrolaTajmeraSpavanje>(Novi("KontrolaTajmeraSpavanje", spavacaHud.transform));
		// The sleep timer lives under the bedroom's HUD object and shares the needs controller and
		// the texts.
		tajmer.energije = energija; tajmer.kontrolProtoka = protok; tajmer.xmlParser = tekstovi;
		tajmer.tajmer = Komp<TextMesh>(Novi("TajmerSpavanje", spavacaHud.transform));
		tajmer.tajmer2 = Komp<TextMesh>(Novi("TajmerSpavanje2", spavacaHud.transform));
		tajmer.brojDijamanataTextUI = Komp<Text>(Novi("BrojDijamanataZaBudjenje", spavacaHud.transform));
		tajmer.brojDijamanataText2UI = Komp<Text>(Novi("BrojDijamanataZaBudjenje2", spavacaHud.transform));
		// Reads slot 5 of the dialog array, so that slot must already be filled when this runs.
		tajmer.sleepDijalogImasDijamante = protok.dijalozi.dijaloziSvi[5];
		// The needs controller and the timer point at each other; the bedroom is linked back the
		// same way further down.
		energija.kontrolaTajmer = tajmer;
		SpavacaSoba spavaca = Komp<SpavacaSoba>(spavacaHud);
		spavaca.podModel = model; spavaca.animacije = animacije; spavaca.HudCamera = hudKamera; spavaca.MainCamera = glavnaKamera;
		spavaca.kontrolaProtoka = protok; spavaca.kontrolaTajmeraSpavanje = tajmer;
		spavaca.screenShootKontroler = slikanje; spavaca.kontrolaNovcica = novcici; spavaca.energije = energija; spavaca.zvuci = zvuk;
		spavaca.stanjeDugmeta = spavacaDugme;
		// The sleep stars start hidden under the bedroom's 3D room.
		spavaca.zvezdiceSpavanje = Novi("ZvezdiceSpavanje", spavaca3d.transform, false);
		spavaca.spinDugme = Dugme("SpinTheWheelDugme", spavacaHud.transform);
		// The two eye lights are active children of the pet.
		spavaca.svetloOci1 = Novi("SvetloOci1", ljubimac.transform); spavaca.svetloOci2 = Novi("SvetloOci2", ljubimac.transform);
		// The face paint switches between white (regular) and gray (dark).
		spavaca.regularFacePaint = Color.white; spavaca.darkFacePaint = Color.gray; spavaca.facePaintMat = new Material();
		spavaca.rukaZaLampu = Novi("RukaZaLampu", spavacaHud.transform, false);
		// The lamp and two promo colliders sit on layer 8, at x 3, -3 and -2 of the bedroom's 3D
		// room.
		Kolider3D("Lampe", spavaca3d.transform, new Vector3(3f, 1f, 0f));
		Kolider3D("MVPDugme", spavaca3d.transform, new Vector3(-3f, 1f, 0f)); Kolider3D("EmmaDugme", spavaca3d.transform, new Vector3(-2f, 1f, 0f));
		// Closes the two-way link: the needs controller reaches the bedroom and the bedroom
		// reaches it through energije.
		energija.spavacaSoba = spavaca;

		// truth room
		TruthSoba truth = Komp<TruthSoba>(truthHud);
		truth.HudCamera = hudKamera; truth.MainCamera = glavnaKamera; truth.kontrolaProtoka = protok; truth.xmlParser = tekstovi;
		// The intro dialog starts hidden and holds its own close button.
		truth.introDijalog = Novi("TruthIntroDijalog", truthHud.transform, false);
		Dugme("xDugmeTruthIntro", truth.introDijalog.transform);
		truth.truthText = Komp<Text>(Novi("TruthText", truthHud.transform));
		// The truth model's Animator sits under the truth 3D room, which Soba3D places outside the
		// shared 3D root.
		truth.modelAnim = Komp<Animator>(Novi("TruthModel", truth3d.transform));
		truth.porukaDijalog = Novi("TruthPorukaDijalog", truthHud.transform, false);
		// Komp makes sure the message dialog has an Animator without storing it.
		Komp<Animator>(truth.porukaDijalog);
		truth.duhEfekat = Novi("DuhEfekat", truth3d.transform, false);
		// The magic ball collider at the room's origin, on layer 8.
		Kolider3D("MagicBallColl", truth3d.transform, Vector3.zero);
		Dugme("CloseDuggme", truthHud.transform);

		// the decor logic, the dress-up and the potions shelf come from parts built after this one: wired once the
		// whole scene is built, before any room opens
		energijaObj.AddComponent<PovezivanjeSoba>().povezi = () =>
		{
			// Nadji first searches for a loaded component and then falls back to an object with
			// this name.
			dnevna.logicDnevna = Nadji<DecorDnevna>("DecorDnevnaLogika");
			dnevna.logicDressUp = Nadji<DressCharacter>("DressCharacter");
			dnevna.potionsDialog = Nadji<PotionsDijalog>("PotionsDijalog");
			kuhinja.logicKuhinja = Nadji<DecorKuhinja>("DecorKuhinjaLogika");
			kupatilo.logicKupatilo = Nadji<DecorKupatilo>("DecorKupatiloLogika");
			spavaca.logicSpavaca = Nadji<DecorSpavaca>("DecorSpavacaLogika");
			// The shower shares the living room's dress-up script, so this line has to come after
			// dnevna.logicDressUp is set.
			tus.dressCharacter = dnevna.logicDressUp;
		};

		// the in-game microphone dialog (21)
		MIkrofonEkranGlavnaScena mikrofon = Novi("21.MikrofonDijalog", protok.dijalozi.transform, false).AddComponent<MIkrofonEkranGlavnaScena>();
		// Slot 21 of the dialog array holds the microphone dialog, which starts inactive.
		protok.dijalozi.dijaloziSvi[21] = mikrofon.gameObject;
		mikrofon.HudCamera = hudKamera; mikrofon.kontrolaProtoka = protok;
		// Plain OK and close colliders under the dialog.
		Dugme("OkDugme", mikrofon.transform); Dugme("xDugme", mikrofon.transform);
	}

	// the pet's place, size and turn in each room and size (1-6)
	static void PodesiModel(PodesavanjeModela model, Transform ljubimac)
	{
		// The same pet transform serves as position, size and rotation target.
		model.pozicijaModela = ljubimac;
		model.velicinaModela = ljubimac;
		model.rotacijaModela = ljubimac;
		// Nine settings fields, each filled by reflection with six entries, one for each size from
		// 1 to 6.
		foreach (string ime in new[] { "dnevnaPodesavanja", "kuhinjaPodesavanja", "kupatiloPodesavanja", "spavacaPodesavanja", "dressUpPodesavanja",
			"pishanjePodesavanja", "sranjePodesavanja", "posleNuzdePodesavanja", "tushiranjePodesavanja" })
		{
			// in the tub the pet sits low, where the soap's foam goes (below y -3.5)
			var niz = new ModelPositions[6];
			// The scale is 0.5 + 0.1i, so size 1 (i = 0) is 0.5 and size 6 (i = 5) is 1.0, the
			// same range as VisineUsta. The shower uses y -8 and every other setting uses y -1.
			for (int i = 0; i < 6; i++) niz[i] = Polozaj(new Vector3(0f, ime == "tushiranjePodesavanja" ? -8f : -1f, 0f), Vector3.one * (0.5f + 0.1f * i));
			// The field name has to match a public field of PodesavanjeModela, or SetValue throws.
			typeof(PodesavanjeModela).GetField(ime).SetValue(model, niz);
		}
		// Tooth brushing has a single entry at full scale instead of six.
		model.pranjeZubaPodesavanja = Polozaj(new Vector3(0f, -1f, 0f), Vector3.one);
		// The size slider starts inactive under the pet.
		model.slider = Novi("VelicinaModelaSlider", ljubimac, false).AddComponent<Slider>();
	}

	/// <summary>
	/// Creates a new ModelPositions every call, so PodesiModel makes 9 × 6 + 1 = 55 of them.
	/// </summary>
	static ModelPositions Polozaj(Vector3 pozicija, Vector3 skala)
	{
		ModelPositions p = ScriptableObject.CreateInstance<ModelPositions>();
		// position and scale are private instance fields, reached only with NonPublic | Instance;
		// if either is renamed, GetField returns null and SetValue throws.
		typeof(ModelPositions).GetField("position", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, pozicija);
		typeof(ModelPositions).GetField("scale", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, skala);
		return p;
	}

	/// <summary>
	/// Six heights rising by 0.1 from 0.5; a new array on every call.
	/// </summary>
	static float[] VisineUsta() { return new[] { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f }; }

	// the fridge shop: full screen 9, six food screens of eight foods (Hrana0-7) and a fork row (child 8)
	static FrizideriSvi Frizider(KontrolaProtokaKrozEkrane protok, Camera hud, CoinsKontroler novcici, KontrolaZvuka zvuk, xmlParserKojiVracaTekst tekstovi)
	{
		KontrolaFullScreenEkrana ekrani = protok.fullscreenEkrani;
		// A null array gets 20 new slots, and a shorter one is grown to 20 with its entries kept,
		// so index 9 always exists.
		if (ekrani.ekraniFullScreen == null || ekrani.ekraniFullScreen.Length < 20) Array.Resize(ref ekrani.ekraniFullScreen, 20);
		// Uses the entry already in slot 9, then an object found by name, and only then creates an
		// inactive screen.
		GameObject ekran = ekrani.ekraniFullScreen[9] ?? Host.Find("9ShopFrizideriSviEkran") ?? Novi("9ShopFrizideriSviEkran", ekrani.transform, false);
		ekrani.ekraniFullScreen[9] = ekran;
		FrizideriSvi frizider = Komp<FrizideriSvi>(ekran);
		frizider.xmlparser = tekstovi; frizider.kontrolaProtoka = protok; frizider.kontrolaZvuka = zvuk; frizider.kontrolaNovcica = novcici;
		frizider.HudCamera = hud; frizider.zakljucanaBoja = Color.gray;
		frizider.imeKategorije = Komp<Text>(Novi("ImeKategorije", ekran.transform));
		frizider.holderZaKupljenuHranu = Novi("KupljenaHrana", ekran.transform).transform;
		// Bought food and all food share one holder.
		frizider.parentZaSvuHranu = frizider.holderZaKupljenuHranu;
		Dugme("xDugmeFoodShop", ekran.transform); Dugme("StrelicaLevoDugme", ekran.transform); Dugme("StrelicaDesnoDugme", ekran.transform);
		string[] vrste = { "Drinks", "FastFood", "Fruits", "Meals", "Sweets", "Veggies" };
		frizider.TipoviHrane = new GameObject[6];
		frizider.tipHrane = new FrizideriSvi.TipHrane[6];
		for (int t = 0; t < 6; t++)
		{
			GameObject strana = Novi(vrste[t] + "Ekran", ekran.transform);
			Komp<Animator>(strana);
			frizider.TipoviHrane[t] = strana;
			// Only the last three kinds start locked. Their unlock level is t × 3, so Drinks 0,
			// FastFood 3, Fruits 6, Meals 9, Sweets 12, Veggies 15.
			var tip = new FrizideriSvi.TipHrane { vrstaHrane = vrste[t], zakljucanaHrana = t >= 3, zakljucanaHranaDoNivoa = t * 3, ekraniSaHranama = strana, podHrane = new FrizideriSvi.PodesavanjaHrane[8] };
			for (int j = 0; j < 8; j++)
			{
				GameObject dugme = Dugme("Hrana" + j, strana.transform);
				Komp<Animator>(dugme);
				Komp<SpriteRenderer>(Novi("Slika", dugme.transform));
				PodesiDugmeHrana podesi = Komp<PodesiDugmeHrana>(dugme);
				podesi.icons = new GameObject[4];
				for (int k = 0; k < 4; k++) podesi.icons[k] = Novi("Ikona" + k, dugme.transform);
				// Four Nivo objects are nested under icon 3, and the Text goes on the deepest one,
				// four levels below Ikona3.
				Transform nivo = podesi.icons[3].transform;
				for (int k = 0; k < 4; k++) nivo = Novi("Nivo", nivo).transform;
				Komp<Text>(nivo.gameObject);
				// The price Text sits inside a CenaPozadina background object.
				podesi.cena = Komp<Text>(Novi("Cena", Novi("CenaPozadina", dugme.transform).transform));
				// Slot 7 is unlocked by video, slot 6 by diamonds, and slots 0 to 5 by coins.
				var vrstaKupovine = j == 7 ? FrizideriSvi.TipKupovineHrane.Video : j == 6 ? FrizideriSvi.TipKupovineHrane.Dijamanti : FrizideriSvi.TipKupovineHrane.Novcic;
				// Diamonds cost 2; everything else costs 10 + 5j, so slot 0 is 10, slot 5 is 35
				// and the video slot 7 is 45. Energy is 10 + 2j, from 10 to 24. The name is the
				// kind plus the slot, for example Sweets6.
				tip.podHrane[j] = new FrizideriSvi.PodesavanjaHrane { imeHrane = vrste[t] + j, tipOtkljucavanja = vrstaKupovine, cenaHrane = vrstaKupovine == FrizideriSvi.TipKupovineHrane.Dijamanti ? 2 : 10 + 5 * j, energijaHrane = 10 + 2 * j, dugmePodesavanje = podesi };
			}
			// Added after Hrana0 to Hrana7, so the fork row is at child index 8.
			GameObject vilice = Novi("Vilice", strana.transform);
			Komp<SpriteRenderer>(Novi("Vilica", vilice.transform));
			frizider.tipHrane[t] = tip;
		}
		// An empty position list rather than null.
		frizider.hraneZaPozicije = new Transform[0];
		return frizider;
	}

	static void PranjeZuba(KontrolaProtokaKrozEkrane protok, PodesavanjeModela model, KontrolaAnimacija animacije, KontrolaZvuka zvuk,
		ScreenShotKontroler slikanje, CoinsKontroler novcici, GameObject zubiHud, GameObject zubi3d)
	{
		// Reuses an object with this name if one is found, otherwise makes a root object, then
		// hands it the shared animation controller.
		Komp<KontrolaAnimacija_PranjeZuba>(Host.Find("KontrolaAnimacija_PranjeZuba") ?? Novi("KontrolaAnimacija_PranjeZuba", null)).animacije = animacije;
		// the pet's states in this room: its reactions go back to the room's idle, and in the idle it listens
		Stanja<SkriptaZaStanjaScenaPranjaZuba>(animacije.avatarAnimator, 70, 71, 73, 74, 75, 76);
		// Only state 69 gets the listening behaviour.
		Stanja<SkriptaZaStanjeSlusanja_PranjeZuba>(animacije.avatarAnimator, 69);
		// The room reads the static hudKamera, which PetRooms sets before calling this.
		PranjeZubaSobaPosebnaScena soba = Komp<PranjeZubaSobaPosebnaScena>(zubiHud);
		soba.kontrolaProtoka = protok; soba.podesiModel = model; soba.HudCamera = hudKamera; soba.animacijePranjeZuba = animacije;
		soba.kojiZvuk = zvuk; soba.screenShootKontroler = slikanje; soba.objektiPranjeZuba = new GameObject[0];
		// The close and screenshot buttons are the objects taken into account when the screenshot
		// is taken.
		soba.stvariZaSlikanje = new[] { Dugme("CloseDugme", zubiHud.transform), Dugme("ScreenshotDugme", zubiHud.transform) };

		GameObject mehanika = Novi("KontrolaPranjaZuba", zubiHud.transform);
		KontrolaPranjaZuba pranje = Komp<KontrolaPranjaZuba>(mehanika);
		pranje.animacijePranjeZuba = animacije; pranje.kontrolaNovcica = novcici; pranje.kojiZvuk = zvuk; pranje.HudCamera = hudKamera;
		pranje.penaPasta = Novi("PenaPasta", null, false);
		// Alat sets world positions: the brush at x 99.5 and the suction tool at x 101.5, both at
		// z -8.
		pranje.CetkicaCelaTransform = Alat("CetkicaCela", "Cetkica", zubiHud.transform, new Vector3(99.5f, -2f, -8f));
		pranje.SisaljkaCelaTransform = Alat("SisaljkaCela", "Sisaljka", zubiHud.transform, new Vector3(101.5f, -2f, -8f));
		// The Animator is there because Alat added it.
		pranje.sisaljkaAnimator = pranje.SisaljkaCelaTransform.GetComponent<Animator>();
		// Child 0 is the handle collider that Alat made; it is the only child at that point. The
		// tip goes under the handle, so it moves with it.
		pranje.vrhCetkice = Novi("VrhCetkice", pranje.CetkicaCelaTransform.GetChild(0)).transform;
		pranje.vrhSisaljke = Novi("VrhSisaljke", pranje.SisaljkaCelaTransform.GetChild(0)).transform;
		GameObject ustaZubi = Novi("UstaPranjeZuba", zubiHud.transform);
		// The mouth sits at x 100.5, halfway between the two tools, at y -1.5.
		ustaZubi.transform.position = new Vector3(100.5f, -1.5f, 0f);
		pranje.pozicijaUsta = ustaZubi.transform;
		// Six mouth colliders, upper and lower, each left, middle and right.
		foreach (string ime in new[] { "UstaKolGoreLevo", "UstaKolGoreSredina", "UstaKolGoreDesno", "UstaKolDoleLevo", "UstaKolDoleSredina", "UstaKolDoleDesno" })
			Dugme(ime, ustaZubi.transform);
		pranje.komadiciHrane = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three food bits start hidden; each one follows the suction tip and reports to
			// the brushing controller.
			GameObject komadic = Dugme("komadici" + (i + 1), ustaZubi.transform);
			komadic.SetActive(false);
			KomadiciHraneKretanje kretanje = Komp<KomadiciHraneKretanje>(komadic);
			kretanje.vrhSisaljke = pranje.vrhSisaljke; kretanje.kontrolaPranjaZuba = pranje;
			pranje.komadiciHrane[i] = komadic;
		}
		pranje.efekatKadOpereZube = Novi("EfekatOpraniZubi", zubiHud.transform, false);
		// Toothpaste foam is held under the mouth point.
		pranje.drzacPene = Novi("DrzacPeneZubi", ustaZubi.transform).transform;
		// The original eyes stay active and the replacement eyes start hidden, all under the
		// brushing 3D room.
		pranje.okoLevoOriginal = Novi("OkoLevoOriginal", zubi3d.transform); pranje.okoDesnoOriginal = Novi("OkoDesnoOriginal", zubi3d.transform);
		pranje.okoLevo = Novi("OkoLevo", zubi3d.transform, false).transform; pranje.okoDesno = Novi("OkoDesno", zubi3d.transform, false).transform;
		pranje.strokaMaterijal = new Material();
		pranje.Hand = Novi("HandCetkica", zubiHud.transform, false); pranje.HandSisaljka = Novi("HandSisaljka", zubiHud.transform, false);
		pranje.efekatSisaljke = Novi("EfekatSisaljke", zubiHud.transform, false);
		pranje.novcicEfekat = Novi("NovcicEfekatZubi", zubiHud.transform, false);
	}

	// a brush or suction tool: the whole tool (animated) and its handle with the collider the player presses
	static Transform Alat(string ime, string drska, Transform roditelj, Vector3 pozicija)
	{
		// The whole tool carries the Animator; its handle is a Dugme collider on the default
		// layer, so the HUD camera's raycasts can hit it.
		GameObject ceo = Novi(ime, roditelj);
		ceo.transform.position = pozicija;
		Komp<Animator>(ceo);
		Dugme(drska, ceo.transform);
		return ceo.transform;
	}

	// ---- helpers ----

	// attaches a behaviour of the pet's controller to the states of these animations (BrojAnimacije picks the state)
	static void Stanja<T>(Animator animator, params int[] stanja) where T : StateMachineBehaviour, new()
	{
		// A new instance is created for each state number, so no two states share one behaviour
		// object.
		foreach (int s in stanja) animator.AddBehaviour("BrojAnimacije", s, ScriptableObject.CreateInstance<T>());
	}

	// runs the wiring once the scene is built (the builder's Awake comes after every part has made its objects)
	sealed class PovezivanjeSoba : MonoBehaviour
	{
		/// <summary>
		/// Called once from Awake; if it were left null, Awake would throw.
		/// </summary>
		public Action povezi;
		/// <summary>
		/// Destroy(this) removes only this component, so the wiring doesn't run again; the needs
		/// object stays.
		/// </summary>
		void Awake() { povezi(); Destroy(this); }
	}

	static T Nadji<T>(string ime) where T : Component
	{
		// FindObjectOfType only looks at active loaded objects, so an inactive target is found
		// through the name lookup instead.
		T t = Object.FindObjectOfType<T>();
		// Returns null if neither lookup finds the component.
		return t != null ? t : Host.Find(ime)?.GetComponent<T>();
	}

	static GameObject Novi(string ime, Transform roditelj, bool aktivan = true)
	{
		var g = new GameObject(ime);
		// Passing false keeps the default local transform, so a new child starts at its parent's
		// origin with no rotation and unit scale.
		if (roditelj != null) g.transform.SetParent(roditelj, false);
		// Deactivated only after parenting, so the object starts hidden in its final place.
		if (!aktivan) g.SetActive(false);
		return g;
	}

	static T Komp<T>(GameObject g) where T : Component
	{
		// Get-or-add: a second call on the same object returns the existing component instead of
		// adding another.
		T c = g.GetComponent<T>();
		return c != null ? c : g.AddComponent<T>();
	}

	// a HUD button the rooms raycast through their HUD camera (collider on the default layer)
	static GameObject Dugme(string ime, Transform roditelj)
	{
		GameObject g = Novi(ime, roditelj);
		// The collider stays on the default layer 0, which the HUD camera still renders.
		g.AddComponent<BoxCollider>();
		return g;
	}

	// a collider of the 3D scene, hit through the main camera only
	static GameObject Kolider3D(string ime, Transform roditelj, Vector3 pozicija)
	{
		GameObject g = Novi(ime, roditelj);
		// The position is local, relative to the room or the pet.
		g.transform.localPosition = pozicija;
		// Set before the collider is added, so the collider is on layer 8 from the start.
		g.layer = Sloj3D;
		g.AddComponent<BoxCollider>();
		return g;
	}

	static DugmeSoba DugmeSobe(string ime, Transform roditelj)
	{
		DugmeSoba d = Dugme(ime, roditelj).AddComponent<DugmeSoba>();
		// The progress Image is a child of the button; the current-room marker starts hidden.
		d.progres = Novi("Progres", d.transform).AddComponent<Image>();
		d.oznakaTrenutneSobe = Novi("TrenutnaSoba", d.transform, false);
		return d;
	}

	static GameObject Soba3D(KontrolaEkrana3D ekrani, int i, string ime)
	{
		// Only an empty slot gets a new room, so a room the base already made is kept as is.
		if (ekrani.sobe3D[i] == null)
			ekrani.sobe3D[i] = Novi(ime, i == 13 ? ekrani.transform : ekrani.sve3D.transform, false);
		return ekrani.sobe3D[i];
	}

	static GameObject SobaHud(KontrolaEkranaHUD ekrani, int i, string ime)
	{
		// HUD rooms are always made inactive under the HUD controller.
		if (ekrani.sobe2D[i] == null) ekrani.sobe2D[i] = Novi(ime, ekrani.transform, false);
		return ekrani.sobe2D[i];
	}
}

// Stands in for the shower water's particles hitting the foam (no particle collisions here): while the water is on,
// each frame every foam piece within a unit of the shower head's x gets OnParticleCollision, as proveraKolizijePena takes it.
public class VodaTusCestice : MonoBehaviour
{
	/// <summary>
	/// tus is the shower head and pena is the foam holder whose children are checked.
	/// </summary>
	public Transform tus, pena;

	/// <summary>
	/// Runs every frame while the water object is active.
	/// </summary>
	void Update()
	{
		// Only x is compared: with the head at x 5, a foam piece at 5.6 (distance 0.6) gets the
		// message and one at 6.2 (distance 1.2) doesn't. The water object is passed as the
		// argument.
		for (int i = 0; i < pena.childCount; i++)
			if (Mathf.Abs(pena.GetChild(i).position.x - tus.position.x) < 1f) pena.GetChild(i).SendMessage("OnParticleCollision", gameObject);
	}
}
