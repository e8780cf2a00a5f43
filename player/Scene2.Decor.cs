// Main scene, part: room decoration (the four decor screens, the living room's unlock countdown, the "room finished"
// banner), dress-up, and the level-up dialog with its rewards. The screens take the HUD switch's slots 4-7 and 10, so
// KontrolaProtokaKrozEkrane opens them from each room's "DecorDugme" and "DressUpDugme" (added here to the rooms' HUDs).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Finds the flow controller, the sound controller and the coin controller by type; the flow
	/// controller may be absent, which the code below allows for. The banner and the localization
	/// are made first because every room's logic is given both. ItemsControllScript is built before
	/// DecorLevelUp because the level-up dialog keeps it.
	/// </summary>
	static partial void DecorAndDressUp()
	{
		KontrolaProtokaKrozEkrane kpe = Object.FindObjectOfType<KontrolaProtokaKrozEkrane>();
		KontrolaZvuka zvuk = Object.FindObjectOfType<KontrolaZvuka>();
		CoinsKontroler coins = Object.FindObjectOfType<CoinsKontroler>();
		// Reuses the scene's HUD camera when one exists, so the decor screens share it.
		Camera hud = DecorHudKamera();
		GameObject root = new GameObject("DecorIDressUp");

		// The "room finished" banner is a tappable button under the root, with an Animator for its
		// showing.
		RoomFinished roomFinished = DecorDugme("SobaNotifikacija", root).AddComponent<RoomFinished>();
		roomFinished.gameObject.AddComponent<Animator>();
		roomFinished.HudCamera = hud;
		roomFinished.kontrolaProtoka = kpe;

		DressUpLocalization lokalizacija = new GameObject("DressUpLocalization").AddComponent<DressUpLocalization>();
		// Passing false keeps the object's local position, rotation and scale as they were.
		lokalizacija.transform.SetParent(root.transform, false);

		ItemsControllScript items = DecorObj("ItemsContoller", root).AddComponent<ItemsControllScript>();
		items.decorDnevna = DecorDnevnaSoba(root, kpe, zvuk, coins, hud, roomFinished, lokalizacija);
		items.decorKuhinja = DecorKuhinjaSoba(root, kpe, zvuk, coins, hud, roomFinished, lokalizacija);
		items.decorKupatilo = DecorKupatiloSoba(root, kpe, zvuk, coins, hud, roomFinished, lokalizacija);
		items.decorSpavaca = DecorSpavacaSoba(root, kpe, zvuk, coins, hud, roomFinished, lokalizacija);
		items.dressCharacter = DecorDressUp(root, kpe, zvuk, coins, hud, lokalizacija);

		DecorLevelUp(root, kpe, zvuk, items, hud);

		// Without a flow controller or its HUD switch, the screens are still built but are not put
		// into the switch's slots.
		if (kpe != null && kpe.hudEkrani != null)
		{
			KontrolaEkranaHUD hudEkrani = kpe.hudEkrani;
			// each room's HUD has the "DecorDugme" and "DressUpDugme" its script hits; the new-items badges sit on them
			GameObject[] badzevi = { items.decorDnevna.MainDressUpBadge, items.decorKuhinja.MainDressUpBadge,
				items.decorKupatilo.MainDressUpBadge, items.decorSpavaca.MainDressUpBadge };
			// Only the first four room HUDs are handled, and only those present; a null room is
			// skipped, so its badge stays under the root.
			for (int i = 0; i < 4 && i < hudEkrani.sobe2D.Length; i++)
			{
				if (hudEkrani.sobe2D[i] == null) continue;
				GameObject decorDugme = DecorDugmeSobe("DecorDugme", hudEkrani.sobe2D[i]);
				GameObject dressDugme = DecorDugmeSobe("DressUpDugme", hudEkrani.sobe2D[i]);
				// Each room's decor badge is moved onto that room's decor button; the dress-up
				// badge goes only onto the living room's (i == 0) dress-up button.
				badzevi[i].transform.SetParent(decorDugme.transform, false);
				if (i == 0) items.dressCharacter.MainDressUpBadge.transform.SetParent(dressDugme.transform, false);
			}
			// Resize keeps the existing entries and pads with nulls up to 11 slots; an array
			// already that long is left as it is. Slots 8 and 9 are not set here.
			if (hudEkrani.sobe2D.Length < 11) System.Array.Resize(ref hudEkrani.sobe2D, 11);
			// The screens are found by the names their builders gave them, which begin with their
			// slot number.
			hudEkrani.sobe2D[4] = Host.Find("4DecorDnevna");
			hudEkrani.sobe2D[5] = Host.Find("5DecorKuhinja");
			hudEkrani.sobe2D[6] = Host.Find("6DecorKupatilo");
			hudEkrani.sobe2D[7] = Host.Find("7DecorSpavaca");
			hudEkrani.sobe2D[10] = Host.Find("10ChangeDressUp");
		}
	}

	// The living room's decor: logic on an object that stays on, its screen (4) with the buttons the interface hits.
	static DecorDnevna DecorDnevnaSoba(GameObject root, KontrolaProtokaKrozEkrane kpe, KontrolaZvuka zvuk, CoinsKontroler coins,
		Camera hud, RoomFinished roomFinished, DressUpLocalization lokalizacija)
	{
		// Holder for the living room's furniture objects, one per upgrade element.
		GameObject sobaObjekti = DecorObj("DnevnaDecorObjekti", root);
		DecorDnevna logika = DecorObj("DecorDnevnaLogika", root).AddComponent<DecorDnevna>();
		// The wall, floor and rug materials start blank.
		logika.ZidoviMat = new Material();
		logika.PodMat = new Material();
		logika.TepihMat = new Material();
		// The living room gets an empty colour palette, unlike the kitchen's three whites.
		logika.palette = new DecorDnevna.ColoringPalette { list = new Color[0] };
		logika.MainDressUpBadge = DecorObj("DecorBadge", root);
		logika.newElementsCountBadge = DecorObj("DecorBadgeText", logika.MainDressUpBadge).AddComponent<TextMesh>();
		logika.dressLocalization = lokalizacija;
		logika.roomFinished = roomFinished;
		logika.nocnaOgrada = DecorObj("NocnaOgrada", sobaObjekti);
		// The night fence starts hidden under the room's objects.
		logika.nocnaOgrada.SetActive(false);

		// category 0 (the room's upgrades); element 1's Objects[2] is where the night fence goes
		DecorDnevna.Category upgrade = new DecorDnevna.Category { categoryName = "Upgrade", categoryType = DecorDnevna.Category.Type.Upgrade, elements = new DecorDnevna.ElementList() };
		// One element per DecorPodaci row, giving three. Element 0 starts active and current.
		// Localization indices run 100, 101, 102; the kitchen uses 110+, the bathroom 120+, the
		// bedroom 130+.
		for (int i = 0; i < DecorPodaci.Length; i++)
		{
			DecorDnevna.Element e = new DecorDnevna.Element
			{
				elementName = "Dnevna" + i, unlockAtLvl = DecorPodaci[i][0], price = DecorPodaci[i][1], diamonds = DecorPodaci[i][2], timeForUnlock = DecorPodaci[i][3],
				ZidTextureName = i.ToString(), PodTextureName = i.ToString(), TepihTextureName = i.ToString(), localizationIndex = 100 + i,
				materialElements = new[] { DecorTiling(), DecorTiling(), DecorTiling() },
				Objects = new[] { DecorObj("DnevnaNamestaj" + i, sobaObjekti), null, null },
				active = i == 0, current = i == 0,
			};
			// Only element 0's furniture is visible at the start.
			e.Objects[0].SetActive(i == 0);
			upgrade.elements.Add(e);
		}
		logika.catArray = new[] { upgrade };

		// Builds the screen named for slot 4, with every piece named with the "Dnevna" prefix.
		DecorEkran d = new DecorEkran("4DecorDnevna", "Dnevna", root, kpe, coins, zvuk, hud);
		DecorDnevnaInterfejs ui = d.ekran.AddComponent<DecorDnevnaInterfejs>();
		ui.logicScript = logika;
		// The screen's five category buttons are given out in order as wall, floor, rug, games and
		// canvases.
		ui.btn_Zid_Dugme = d.kategorije[0];
		ui.btn_Pod_Dugme = d.kategorije[1];
		ui.btn_Tepih_Dugme = d.kategorije[2];
		ui.btn_Games_Dugme = d.kategorije[3];
		ui.btn_Kanvasi_Dugme = d.kategorije[4];
		ui.btnLeft = d.levo; ui.btnRight = d.desno; ui.btnExit = d.exit; ui.btnSelect = d.select;
		ui.btnCoins = d.koini; ui.btnDiamonds = d.dijamanti;
		ui.coloringScript = d.boje; ui.forColoring = d.zaBoje;
		ui.ControlFlow = d.kontrolaProtoka; ui.ControlCoins = d.kontrolaKoina;
		ui.newItemBadges = d.novo; ui.activeButtons = d.aktivno; ui.newItemDugme = d.noviItem;
		ui.soundScript = zvuk; ui.HUDCamera = hud;
		ui.ElementName = d.ime; ui.ElementNameFront = d.imePrednji;
		GameObject ekran = d.ekran;

		// the countdown sits on the select button's Timer state
		CounterForUnlockingLivingRoom brojac = ui.btnSelect.GetComponent<SelectButtonInterface>().stanja[(int)SelectButtonInterface.SelectButtonType.Timer].AddComponent<CounterForUnlockingLivingRoom>();
		brojac.decorScript = logika;
		brojac.interfejsScript = ui;
		brojac.time = DecorObj("Vreme", brojac.gameObject).AddComponent<Text>();
		brojac.diamonds = DecorObj("Dijamanti", brojac.gameObject).AddComponent<Text>();
		brojac.fill = DecorObj("Fill", brojac.gameObject).AddComponent<Image>();
		brojac.rightPart = (RectTransform)DecorObj("DesniDeo", brojac.gameObject).transform;
		// The part-name object sits on the screen itself, not under the select button.
		brojac.imeDela = DecorObj("DnevnaImeDela", ekran);
		// The screen starts off until the HUD switch opens slot 4.
		ekran.SetActive(false);
		return logika;
	}

	// Dress-up: the pet's outfit logic ("DressCharacter", stays on) and its screen "10ChangeDressUp". Categories in the
	// order the screen's buttons use: eyes, furs, costumes, outfits, glasses, hats and hair, face paint; each has the
	// default, one to buy for coins, and the eyes one more locked until level 5; hats and hair three more unlocked
	// elsewhere (no level): by a sticker page (game stone), by installing a partner game, by the chest bought for diamonds.
	static readonly Konstante.DayType[] DressUpDrugde = { Konstante.DayType.StickerCollection1, Konstante.DayType.InstallGame1, Konstante.DayType.Chest2 };
	/// <summary>
	/// Each category holds elements from i = 0 up. Price is 0 for i = 0, then 200 + 100·(i − 1):
	/// 200, 300, 400, 500. Hats elements 2 to 4 need level 0 and take their unlock type from
	/// DressUpDrugde[i − 2]. Eyes element 2 needs level 5 at price 300. Localization is 140 + 10·c
	/// + i; for example, hats element 3 gives 193.
	/// </summary>
	static DressCharacter DecorDressUp(GameObject root, KontrolaProtokaKrozEkrane kpe, KontrolaZvuka zvuk, CoinsKontroler coins,
		Camera hud, DressUpLocalization lokalizacija)
	{
		GameObject delovi = DecorObj("DressUpDelovi", root);
		DressCharacter logika = DecorObj("DressCharacter", root).AddComponent<DressCharacter>();
		logika.eyesMat = new Material(); logika.avatarMatTelo = new Material(); logika.avatarMatGlava = new Material();
		logika.facePaintMat = new Material();
		logika.projektorFacePaint = DecorObj("ProjektorFacePaint", delovi);
		logika.projektorFacePaint.SetActive(false);
		logika.palette = new DressCharacter.ColoringPalette[0];
		logika.MainDressUpBadge = DecorObj("DressUpBadge", root);
		logika.newElementsCountBadge = DecorObj("Broj", logika.MainDressUpBadge).AddComponent<TextMesh>();
		logika.dressLocalization = lokalizacija;
		DressCharacter.Category.Type[] tipovi = { DressCharacter.Category.Type.EyeColor, DressCharacter.Category.Type.Furs,
			DressCharacter.Category.Type.Costumes, DressCharacter.Category.Type.OutFits, DressCharacter.Category.Type.Glasses,
			DressCharacter.Category.Type.Hats, DressCharacter.Category.Type.FacePaint };
		logika.catArray = new DressCharacter.Category[tipovi.Length];
		for (int c = 0; c < tipovi.Length; c++)
		{
			logika.catArray[c] = new DressCharacter.Category { categoryName = tipovi[c].ToString(), categoryType = tipovi[c], elements = new DressCharacter.ElementList() };
			// Eyes (c 0) get 3 elements, hats (c 5) get 5, and every other category gets 2.
			int broj = c == 0 ? 3 : c == 5 ? 5 : 2;
			for (int i = 0; i < broj; i++)
			{
				DressCharacter.Element e = new DressCharacter.Element
				{
					elementName = tipovi[c] + " " + i, unlockAtLvl = c == 5 && i > 1 ? 0 : i == 2 ? 5 : 1, price = i == 0 ? 0 : 200 + 100 * (i - 1),
					tipOtklj = c == 5 && i > 1 ? DressUpDrugde[i - 2] : Konstante.DayType.Default,
					bought = i == 0, active = i == 0, current = i == 0, materialID = i, mat = new Material(),
					localizationIndex = 140 + 10 * c + i, partsOfCostumes = new GameObject[0],
				};
				// Costumes, outfits, glasses and hats (c 2 to 5) give each non-default element one
				// hidden costume part under "DressUpDelovi". The other elements keep an empty
				// array.
				if (c >= 2 && c <= 5 && i > 0)
				{
					e.partsOfCostumes = new[] { DecorObj(tipovi[c] + "Deo" + i, delovi) };
					e.partsOfCostumes[0].SetActive(false);
				}
				logika.catArray[c].elements.Add(e);
			}
		}

		GameObject ekran = DecorObj("10ChangeDressUp", root);
		DressUpSoba ui = ekran.AddComponent<DressUpSoba>();
		// With no flow controller, the animations and the model settings are left null.
		ui.animacije = kpe != null ? kpe.animacije : null;
		ui.logicScript = logika;
		ui.podModela = kpe != null ? kpe.podModela : null;
		ui.btn_Oci = DecorDugme("DuggmeKategorijeOci", ekran).transform;
		ui.btn_Krzna = DecorDugme("DuggmeKategorijeKrzna", ekran).transform;
		ui.btn3_Kostimi = DecorDugme("DuggmeKategorijeKostimi", ekran).transform;
		ui.btn3_OutFiti = DecorDugme("DuggmeKategorijeOutFiti", ekran).transform;
		ui.btn_Naocare = DecorDugme("DuggmeKategorijeNaocare", ekran).transform;
		ui.btn3_KapeKose = DecorDugme("DuggmeKategorijeKapeKose", ekran).transform;
		ui.btn3_FacePaint = DecorDugme("DuggmeKategorijeFacePaint", ekran).transform;
		ui.btnLeft = DecorDugme("DressUpStrelicaLevo", ekran).transform;
		ui.btnRight = DecorDugme("DressUpStrelicaDesno", ekran).transform;
		ui.btnExit = DecorDugme("DressUpExitDugme", ekran).transform;
		ui.btnFriends = DecorDugme("DressUpFriendsDugme", ekran).transform;
		ui.btnManikir = DecorDugme("DressUpManikirDugme", ekran).transform;
		// The manicure button exists but starts hidden.
		ui.btnManikir.gameObject.SetActive(false);
		ui.btnSelect = DecorSelectDugme(ekran).transform;
		ui.btnCoins = DecorDugme("DressUpCoinsDugme", ekran).transform;
		ui.btnDiamonds = DecorDugme("DressUpDiamondsDugme", ekran).transform;
		ui.btnScreenshot = DecorDugme("DressUpScreenshotDugme", ekran).transform;
		// One highlight and one "new" badge per category, in catArray order. Each badge gets a
		// background and a count TextMesh.
		ui.activeButtons = new GameObject[tipovi.Length];
		ui.newItemBadges = new GameObject[tipovi.Length];
		for (int i = 0; i < tipovi.Length; i++)
		{
			ui.activeButtons[i] = DecorObj("DressUpAktivnaKategorija" + i, ekran);
			ui.newItemBadges[i] = DecorObj("DressUpNovo" + i, ekran);
			DecorObj("Pozadina", ui.newItemBadges[i]);
			DecorObj("Broj", ui.newItemBadges[i]).AddComponent<TextMesh>();
		}
		ui.newItemDugme = DecorObj("DressUpNoviItem", ekran);
		ui.soundScript = zvuk;
		ui.kolajderZaRotate = DecorDugme("PozadinaCol", ekran);
		// The collider used for rotating the model starts off.
		ui.kolajderZaRotate.SetActive(false);
		ui.ElementName = DecorObj("DressUpImeElementa", ekran).AddComponent<TextMesh>();
		ui.ElementNameFront = DecorObj("DressUpImeElementaPrednji", ekran).AddComponent<TextMesh>();
		ui.ControlFlow = kpe != null ? kpe.transform : null;
		ui.ControlCoins = coins != null ? coins.transform : null;
		ui.HUDCamera = hud;
		// The model transform to rotate sits under the costume parts' holder, not under the
		// screen.
		ui.rotateTransform = DecorObj("DressUpModel", delovi).transform;
		ui.screenShootKontroler = ekran.AddComponent<ScreenShotKontroler>();
		// The screen starts off until the switch opens slot 10.
		ekran.SetActive(false);
		return logika;
	}

	// The pieces every decor screen has: five category buttons, arrows, exit, select, coins and diamonds buttons,
	// the colour picker, a "new" badge per category, the category highlights and the element's name.
	class DecorEkran
	{
		public GameObject ekran, zaBoje, noviItem;
		/// <summary>
		/// Every decor screen has five categories, so these arrays and the badge and highlight
		/// arrays always hold five entries.
		/// </summary>
		public Transform[] kategorije = new Transform[5];
		public Transform levo, desno, exit, select, koini, dijamanti, boje, kontrolaProtoka, kontrolaKoina;
		public GameObject[] novo = new GameObject[5], aktivno = new GameObject[5];
		public TextMesh ime, imePrednji;

		/// <summary>
		/// Every piece name is prefixed with the room name, for example "KuhinjaKategorija3", so
		/// the four screens' pieces differ by name. The hud camera and sound parameters are not
		/// used here.
		/// </summary>
		public DecorEkran(string imeEkrana, string soba, GameObject root, KontrolaProtokaKrozEkrane kpe, CoinsKontroler coins, KontrolaZvuka zvuk, Camera hud)
		{
			ekran = DecorObj(imeEkrana, root);
			for (int i = 0; i < 5; i++) kategorije[i] = DecorDugme(soba + "Kategorija" + i, ekran).transform;
			levo = DecorDugme(soba + "StrelicaLevo", ekran).transform;
			desno = DecorDugme(soba + "StrelicaDesno", ekran).transform;
			exit = DecorDugme(soba + "ExitDugme", ekran).transform;
			koini = DecorDugme(soba + "CoinsDugme", ekran).transform;
			dijamanti = DecorDugme(soba + "DiamondsDugme", ekran).transform;
			select = DecorSelectDugme(ekran).transform;
			boje = DecorObj(soba + "Boje", ekran).transform;
			// The colour picker object carries both the rotating slider and the colour-changing
			// button.
			boje.gameObject.AddComponent<SliderClickerRotational>();
			boje.gameObject.AddComponent<BojaDugmeMenjanjeBoja>();
			zaBoje = DecorObj(soba + "ZaBoje", ekran);
			// These are null when the scene has no flow controller or coin controller.
			kontrolaProtoka = kpe != null ? kpe.transform : null;
			kontrolaKoina = coins != null ? coins.transform : null;
			for (int i = 0; i < 5; i++)
			{
				novo[i] = DecorObj(soba + "Novo" + i, ekran);
				DecorObj("Pozadina", novo[i]);
				DecorObj("Broj", novo[i]).AddComponent<TextMesh>();
				aktivno[i] = DecorObj(soba + "AktivnaKategorija" + i, ekran);
			}
			noviItem = DecorObj(soba + "NoviItem", ekran);
			ime = DecorObj(soba + "ImeElementa", ekran).AddComponent<TextMesh>();
			imePrednji = DecorObj(soba + "ImeElementaPrednji", ekran).AddComponent<TextMesh>();
		}
	}

	// Category 0 (the room's upgrades) of each decor screen: the starting look, one to buy with a timer, one locked
	// until level 5 (unlockAtLvl, price, diamonds, timeForUnlock).
	static readonly int[][] DecorPodaci = { new[] { 1, 0, 0, 0 }, new[] { 1, 300, 5, 3600 }, new[] { 5, 500, 10, 7200 } };

	static DecorKuhinja DecorKuhinjaSoba(GameObject root, KontrolaProtokaKrozEkrane kpe, KontrolaZvuka zvuk, CoinsKontroler coins,
		Camera hud, RoomFinished roomFinished, DressUpLocalization lokalizacija)
	{
		GameObject objekti = DecorObj("KuhinjaDecorObjekti", root);
		DecorKuhinja logika = DecorObj("DecorKuhinjaLogika", root).AddComponent<DecorKuhinja>();
		logika.ZidoviMat = new Material(); logika.StoljnakMat = new Material(); logika.StoljnakMatOdozgo = new Material();
		// The kitchen palette has three white entries, unlike the empty palettes of the other
		// rooms.
		logika.palette = new DecorKuhinja.ColoringPalette { list = new[] { Color.white, Color.white, Color.white } };
		logika.MainDressUpBadge = DecorObj("DecorKuhinjaBadge", root);
		logika.newElementsCountBadge = DecorObj("Broj", logika.MainDressUpBadge).AddComponent<TextMesh>();
		logika.dressLocalization = lokalizacija;
		logika.roomFinished = roomFinished;
		DecorKuhinja.Category c = new DecorKuhinja.Category { categoryName = "Upgrade", categoryType = DecorKuhinja.Category.Type.Upgrade, elements = new DecorKuhinja.ElementList() };
		for (int i = 0; i < DecorPodaci.Length; i++)
		{
			c.elements.Add(new DecorKuhinja.Element
			{
				elementName = "Kuhinja" + i, unlockAtLvl = DecorPodaci[i][0], price = DecorPodaci[i][1], diamonds = DecorPodaci[i][2], timeForUnlock = DecorPodaci[i][3],
				materialID = i, materialElements = new[] { new DecorKuhinja.MaterialProps { xTiling = 1, yTiling = 1 }, new DecorKuhinja.MaterialProps { xTiling = 1, yTiling = 1 } },
				Objects = new[] { DecorObj("KuhinjaNamestaj" + i, objekti) }, localizationIndex = 110 + i, active = i == 0, current = i == 0,
			});
			// As in the living room, only element 0's furniture starts visible.
			c.elements[i].Objects[0].SetActive(i == 0);
		}
		logika.catArray = new[] { c };

		DecorEkran d = new DecorEkran("5DecorKuhinja", "Kuhinja", root, kpe, coins, zvuk, hud);
		DecorKuhinjaInterfejs ui = d.ekran.AddComponent<DecorKuhinjaInterfejs>();
		ui.logicScript = logika;
		// The kitchen's categories in order are wall, window, tablecloth, fridges and kitchen
		// units.
		ui.btn_Zid_Dugme = d.kategorije[0]; ui.btn_Prozor_Dugme = d.kategorije[1]; ui.btn_Stolnjak_Dugme = d.kategorije[2];
		ui.btn_Frizideri_Dugme = d.kategorije[3]; ui.btn_KuhElementi_Dugme = d.kategorije[4];
		ui.btnLeft = d.levo; ui.btnRight = d.desno; ui.btnExit = d.exit; ui.btnSelect = d.select;
		ui.btnCoins = d.koini; ui.btnDiamonds = d.dijamanti;
		ui.coloringScript = d.boje; ui.forColoring = d.zaBoje;
		ui.ControlFlow = d.kontrolaProtoka; ui.ControlCoins = d.kontrolaKoina;
		ui.newItemBadges = d.novo; ui.activeButtons = d.aktivno; ui.newItemDugme = d.noviItem;
		ui.soundScript = zvuk; ui.HUDCamera = hud;
		ui.ElementName = d.ime; ui.ElementNameFront = d.imePrednji;
		d.ekran.SetActive(false);
		return logika;
	}

	static DecorKupatilo DecorKupatiloSoba(GameObject root, KontrolaProtokaKrozEkrane kpe, KontrolaZvuka zvuk, CoinsKontroler coins,
		Camera hud, RoomFinished roomFinished, DressUpLocalization lokalizacija)
	{
		GameObject objekti = DecorObj("KupatiloDecorObjekti", root);
		DecorKupatilo logika = DecorObj("DecorKupatiloLogika", root).AddComponent<DecorKupatilo>();
		// The bathroom has separate wall and floor materials for the toilet, as well as a rug
		// material.
		logika.ZidoviMat = new Material(); logika.ZidoviKlonjaMat = new Material(); logika.PodMat = new Material();
		logika.PodKlonjaMat = new Material(); logika.TepihMat = new Material();
		logika.palette = new DecorKupatilo.ColoringPalette { list = new Color[0] };
		logika.MainDressUpBadge = DecorObj("DecorKupatiloBadge", root);
		logika.newElementsCountBadge = DecorObj("Broj", logika.MainDressUpBadge).AddComponent<TextMesh>();
		logika.dressLocalization = lokalizacija;
		logika.roomFinished = roomFinished;
		DecorKupatilo.Category c = new DecorKupatilo.Category { categoryName = "Upgrade", categoryType = DecorKupatilo.Category.Type.Upgrade, elements = new DecorKupatilo.ElementList() };
		for (int i = 0; i < DecorPodaci.Length; i++)
		{
			DecorKupatilo.MaterialProps t = new DecorKupatilo.MaterialProps { xTiling = 1, yTiling = 1 };
			c.elements.Add(new DecorKupatilo.Element
			{
				elementName = "Kupatilo" + i, unlockAtLvl = DecorPodaci[i][0], price = DecorPodaci[i][1], diamonds = DecorPodaci[i][2], timeForUnlock = DecorPodaci[i][3],
				materialID = i, materialElements = new[] { t, t, t },
				Objects = new[] { DecorObj("KupatiloNamestaj" + i, objekti) }, localizationIndex = 120 + i, active = i == 0, current = i == 0,
			});
			c.elements[i].Objects[0].SetActive(i == 0);
		}
		logika.catArray = new[] { c };

		DecorEkran d = new DecorEkran("6DecorKupatilo", "Kupatilo", root, kpe, coins, zvuk, hud);
		DecorKupatiloInterfejs ui = d.ekran.AddComponent<DecorKupatiloInterfejs>();
		ui.logicScript = logika;
		// The bathroom maps its buttons by the HotelBathroomElement values, so each of those
		// values has to fall within 0 to 4 to index the five category buttons.
		ui.btn_Lavaboi_Dugme = d.kategorije[(int)Konstante.HotelBathroomElement.Sinks];
		ui.btn_Kade_Dugme = d.kategorije[(int)Konstante.HotelBathroomElement.Bathtub];
		ui.btn_Pod_Dugme = d.kategorije[(int)Konstante.HotelBathroomElement.Floors];
		ui.btn_Tepih_Dugme = d.kategorije[(int)Konstante.HotelBathroomElement.Rugs];
		ui.btn_Zid_Dugme = d.kategorije[(int)Konstante.HotelBathroomElement.Walls];
		ui.btnLeft = d.levo; ui.btnRight = d.desno; ui.btnExit = d.exit; ui.btnSelect = d.select;
		ui.btnCoins = d.koini; ui.btnDiamonds = d.dijamanti;
		ui.coloringScript = d.boje; ui.forColoring = d.zaBoje;
		ui.ControlFlow = d.kontrolaProtoka; ui.ControlCoins = d.kontrolaKoina;
		ui.newItemBadges = d.novo; ui.activeButtons = d.aktivno; ui.newItemDugme = d.noviItem;
		ui.soundScript = zvuk; ui.HUDCamera = hud;
		ui.ElementName = d.ime; ui.ElementNameFront = d.imePrednji;
		d.ekran.SetActive(false);
		return logika;
	}

	static DecorSpavaca DecorSpavacaSoba(GameObject root, KontrolaProtokaKrozEkrane kpe, KontrolaZvuka zvuk, CoinsKontroler coins,
		Camera hud, RoomFinished roomFinished, DressUpLocalization lokalizacija)
	{
		GameObject objekti = DecorObj("SpavacaDecorObjekti", root);
		DecorSpavaca logika = DecorObj("DecorSpavacaLogika", root).AddComponent<DecorSpavaca>();
		logika.ZidoviMat = new Material(); logika.PosteljinaMat = new Material();
		logika.palette = new DecorSpavaca.ColoringPalette { list = new Color[0] };
		logika.MainDressUpBadge = DecorObj("DecorSpavacaBadge", root);
		logika.newElementsCountBadge = DecorObj("Broj", logika.MainDressUpBadge).AddComponent<TextMesh>();
		logika.dressLocalization = lokalizacija;
		logika.roomFinished = roomFinished;
		DecorSpavaca.Category c = new DecorSpavaca.Category { categoryName = "Upgrade", categoryType = DecorSpavaca.Category.Type.Upgrade, elements = new DecorSpavaca.ElementList() };
		for (int i = 0; i < DecorPodaci.Length; i++)
		{
			DecorSpavaca.MaterialProps t = new DecorSpavaca.MaterialProps { xTiling = 1, yTiling = 1 };
			c.elements.Add(new DecorSpavaca.Element
			{
				elementName = "Spavaca" + i, unlockAtLvl = DecorPodaci[i][0], price = DecorPodaci[i][1], diamonds = DecorPodaci[i][2], timeForUnlock = DecorPodaci[i][3],
				materialID = i, materialElements = new[] { t, t },
				Objects = new[] { DecorObj("SpavacaNamestaj" + i, objekti) }, localizationIndex = 130 + i, active = i == 0, current = i == 0,
			});
			c.elements[i].Objects[0].SetActive(i == 0);
		}
		logika.catArray = new[] { c };

		DecorEkran d = new DecorEkran("7DecorSpavaca", "Spavaca", root, kpe, coins, zvuk, hud);
		DecorSpavacaInterfejs ui = d.ekran.AddComponent<DecorSpavacaInterfejs>();
		ui.logicScript = logika;
		// The bedroom's categories in order are wall, beds, lamps, bedding and pictures.
		ui.btn_Zid_Dugme = d.kategorije[0]; ui.btn_Kreveti_Dugme = d.kategorije[1]; ui.btn_Lampe_Dugme = d.kategorije[2];
		ui.btn_Posteljine_Dugme = d.kategorije[3]; ui.btn_Slike_Dugme = d.kategorije[4];
		ui.btnLeft = d.levo; ui.btnRight = d.desno; ui.btnExit = d.exit; ui.btnSelect = d.select;
		ui.btnCoins = d.koini; ui.btnDiamonds = d.dijamanti;
		ui.coloringScript = d.boje; ui.forColoring = d.zaBoje;
		ui.ControlFlow = d.kontrolaProtoka; ui.ControlCoins = d.kontrolaKoina;
		ui.newItemBadges = d.novo; ui.activeButtons = d.aktivno; ui.newItemDugme = d.noviItem;
		ui.soundScript = zvuk; ui.HUDCamera = hud;
		ui.ElementName = d.ime; ui.ElementNameFront = d.imePrednji;
		d.ekran.SetActive(false);
		return logika;
	}

	// "SelectButtons": one child a state (SelectButtonInterface order) and the texts of price and level; a box collider
	// for taps, and a capsule the countdown swaps in while the timer runs.
	static GameObject DecorSelectDugme(GameObject ekran)
	{
		GameObject dugme = DecorDugme("SelectButtons", ekran);
		// The capsule is added switched off; the box collider from DecorDugme handles taps until
		// the countdown swaps to the capsule.
		dugme.AddComponent<CapsuleCollider>().enabled = false;
		SelectButtonInterface sb = dugme.AddComponent<SelectButtonInterface>();
		// One child per state, named after the enum and switched off; the names come in the order
		// Enum.GetNames gives.
		string[] imena = System.Enum.GetNames(typeof(SelectButtonInterface.SelectButtonType));
		sb.stanja = new GameObject[imena.Length];
		for (int i = 0; i < imena.Length; i++)
		{
			sb.stanja[i] = DecorObj(imena[i], dugme);
			sb.stanja[i].SetActive(false);
		}
		// The price, diamond price and level texts sit under the Buy, BuyDiamonds and
		// LockedUntilLevel states, so each shows only with its state.
		sb.cenaText = DecorObj("Cena", sb.stanja[(int)SelectButtonInterface.SelectButtonType.Buy]).AddComponent<TextMesh>();
		sb.cenaDijamantiText = DecorObj("CenaDijamanti", sb.stanja[(int)SelectButtonInterface.SelectButtonType.BuyDiamonds]).AddComponent<TextMesh>();
		sb.levelText = DecorObj("Level", sb.stanja[(int)SelectButtonInterface.SelectButtonType.LockedUntilLevel]).AddComponent<TextMesh>();
		return dugme;
	}

	// The level-up dialog ("NoviLevelUp", off until KontrolaProtokaKrozEkrane.UpaliLevelUp) with its buttons.
	static void DecorLevelUp(GameObject root, KontrolaProtokaKrozEkrane kpe, KontrolaZvuka zvuk, ItemsControllScript items, Camera hud)
	{
		GameObject dijalog = DecorObj("NoviLevelUp", root);
		NoviLevelUp levelUp = dijalog.AddComponent<NoviLevelUp>();
		levelUp.originalStar = DecorObj("ZvezdaOriginal", dijalog).transform;
		levelUp.star = DecorObj("Zvezda", dijalog);
		// Is null when the scene has no LevelKontroler.
		levelUp.levelKontrola = Object.FindObjectOfType<LevelKontroler>();
		levelUp.itemsControll = items;
		levelUp.brojLevela = DecorObj("BrojLevela", dijalog).AddComponent<Text>();
		levelUp.kontrolaProtoka = kpe;
		levelUp.LevelUpDijalogAnim = DecorObj("LevelUpDijalogAnim", dijalog);
		// Both dialog buttons are colliders under the animated part of the dialog.
		DecorDugme("DoubleCoinsAndDiamondsVideoDugme", levelUp.LevelUpDijalogAnim);
		DecorDugme("xDugmeNoviDialogLevelUp", levelUp.LevelUpDijalogAnim);
		levelUp.HUDCamera = hud;
		// The flow controller keeps the dialog so it can switch it on; with no flow controller,
		// nothing does.
		if (kpe != null) kpe.levelUpNovi = dijalog;
		dijalog.SetActive(false);
	}

	/// <summary>
	/// Returns the camera of an object named "HUDCamera" if it has one; otherwise it makes a new
	/// "HUDCamera" object with a camera.
	/// </summary>
	static Camera DecorHudKamera()
	{
		GameObject g = Host.Find("HUDCamera");
		if (g != null && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
		return new GameObject("HUDCamera").AddComponent<Camera>();
	}

	/// <summary>
	/// The living room's material slots all use 1×1 tiling.
	/// </summary>
	static DecorDnevna.MaterialProps DecorTiling() { return new DecorDnevna.MaterialProps { xTiling = 1, yTiling = 1 }; }

	/// <summary>
	/// Unlike PocObj, this takes no active flag; the object stays active until the caller switches
	/// it off.
	/// </summary>
	static GameObject DecorObj(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	// a room's button, unless that room's part made it already
	static GameObject DecorDugmeSobe(string name, GameObject soba)
	{
		// Transform.Find with a plain name searches only the room's direct children.
		Transform t = soba.transform.Find(name);
		return t != null ? t.gameObject : DecorDugme(name, soba);
	}

	/// <summary>
	/// Has a box collider only, with no Animator as PocDugme adds.
	/// </summary>
	static GameObject DecorDugme(string name, GameObject parent)
	{
		GameObject g = DecorObj(name, parent);
		g.AddComponent<BoxCollider>();
		return g;
	}
}
