// Scene 11, the sticker album: SwitchScene's screens and buttons, the album pages (StickersMain on
// "MainScriptHolder"), the bag screens, the duplicates screen (StickersMultiples), the bag shop, the page and
// tutorial dialogs, and the loader back to the main scene (LoaderUlaz: scene 1, then 2 or 18). One page holds 12
// of the 120 stickers of StickersRes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Registers scene 11 under the name "Stickers". When the scene is asked for, Host.Build runs
	/// StickersScene, which creates every object of the album in code.
	/// </summary>
	static partial void RegisterStickers()
	{
		Host.RegisterScene(11, "Stickers", () => Host.Build(StickersScene));
	}

	/// <summary>
	/// Creates the objects in dependency order. The album and its sticker list come first, because
	/// the page count, the slot array and every per-sticker loop below are sized from them.
	/// SwitchScene, StickersMain and StickersMultiples then get direct references to the objects
	/// they switch on and off.
	/// </summary>
	static void StickersScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject zvukGO = new GameObject("KontrolaZvuka");
		KontrolaZvuka zvuk = zvukGO.AddComponent<KontrolaZvuka>();
		// Thirteen sound entries, each with its own AudioSource added to the same KontrolaZvuka
		// object.
		zvuk.sviZvuci = new KontrolaZvuka.Zvuci[13];
		for (int i = 0; i < zvuk.sviZvuci.Length; i++) zvuk.sviZvuci[i] = new KontrolaZvuka.Zvuci { clip = zvukGO.AddComponent<AudioSource>() };
		CoinsKontroler koini = new GameObject("CoinsControler").AddComponent<CoinsKontroler>();
		xmlParserStickers xml = new GameObject("xmlParserStickers").AddComponent<xmlParserStickers>();
		xml.texts = new xmlParserStickers.TextElementList();

		SwitchScene ss = new GameObject("TempSwitchScene").AddComponent<SwitchScene>();
		ss.kontrolaNovcica = koini;
		GameObject holder = new GameObject("MainScriptHolder");
		StickersMain album = holder.AddComponent<StickersMain>();
		ss.MainScriptHolder = holder;
		album.switchScene = ss;
		// The number of names in StickersRes.StickersNames sizes every per-sticker structure
		// below: the album slots, the children of the opened pack, the children of the traded pack
		// and the duplicate tiles.
		int broj = StickersRes.StickersNames.Length;
		for (int i = 0; i < broj; i++)
		{
			string ime = StickersRes.StickersNames[i];
			// Upper-cases the name and checks "EPIC" before "RARE", so a name holding both becomes
			// Epic. A name holding neither is Common. The sprite is loaded from Resources at
			// "Stickers/" plus the sticker's index in the names array, not its name.
			album.StickersList.Add(new StickersMain.Sticker
			{
				StickerName = ime,
				Type = ime.ToUpper().Contains("EPIC") ? StickersMain.StickerType.Epic : ime.ToUpper().Contains("RARE") ? StickersMain.StickerType.Rare : StickersMain.StickerType.Common,
				stickerImage = Resources.Load<Sprite>("Stickers/" + i),
			});
		}

		// ---- the album pages ----
		ss.MainPagesParent = StkObj("MainPages", null);
		// Ceiling division, so a partly filled last page still gets a page: 120 stickers at 12 per
		// page give (120 + 11) / 12 = 10 pages, and 121 give 11. This assumes stickersPerPage is
		// above zero.
		int strana = (broj + album.stickersPerPage - 1) / album.stickersPerPage;
		album.pages = new GameObject[strana];
		album.pageAnimators = new Animator[strana];
		album.stickerSlots = new Transform[broj];
		for (int p = 0; p < strana; p++)
		{
			GameObject page = StkObj("Page (" + p + ")", ss.MainPagesParent.transform);
			album.pages[p] = page;
			album.pageAnimators[p] = page.AddComponent<Animator>();
			StkDugme("Paketic", page.transform);
			// Page p holds the global sticker indices from p times stickersPerPage up to the
			// smaller of broj and the next page's start. With 120 stickers at 12 per page, page 9
			// holds 108 to 119. Slots are stored by global index, not by their place on the page.
			for (int i = p * album.stickersPerPage; i < Math.Min(broj, (p + 1) * album.stickersPerPage); i++)
			{
				GameObject slot = StkObj("Slot (" + i + ")", page.transform);
				StkObj("whiteSquare", slot.transform);
				StkDugme("Sticker (" + i + ")", slot.transform).AddComponent<SpriteRenderer>();
				album.stickerSlots[i] = slot.transform;
			}
		}
		// SwitchScene gets the same array instance as the album, so both see one set of page
		// Animators.
		ss.pageAnimators = album.pageAnimators;
		ss.ButtonLeftArrow = StkDugme("LeftArrow", ss.MainPagesParent.transform).transform;
		ss.ButtonRightArrow = StkDugme("RightArrow", ss.MainPagesParent.transform).transform;

		// ---- the main interface ----
		ss.MainInterface = StkObj("MainInterface", null);
		MainPageInterface mpi = ss.MainInterface.AddComponent<MainPageInterface>();
		Transform mi = ss.MainInterface.transform;
		GameObject otvori = StkDugme("OpenBagButton", mi);
		ss.ButtonOpenBag = otvori.transform;
		// This button carries both the collider from StkDugme and an Animator that
		// MainPageInterface drives.
		mpi.otvoriKesicu = otvori.AddComponent<Animator>();
		ss.numberOfBagsText = StkObj("NumberOfBags", StkObj("BagsCount", otvori.transform).transform).AddComponent<TextMesh>();
		ss.videoNotif = StkObj("VideoNotif", otvori.transform);
		GameObject shopDugme = StkDugme("ShopButton", mi);
		ss.ButtonOpenShop = shopDugme.transform;
		mpi.otvoriShop = shopDugme.AddComponent<Animator>();
		ss.ButtonOpenAlbum = StkDugme("OpenAlbumButton", mi).transform;
		ss.ButtonOpenMultiples = StkDugme("OpenMultiplesButton", mi).transform;
		ss.ButtonCloseMain = StkDugme("CloseButton", mi).transform;
		// No field keeps these four buttons. They are created only as hittable objects under the
		// main interface.
		foreach (string igra in new[] { "MashaDugme", "EmmaDugme", "MVPDugme", "LadyDogDugme" }) StkDugme(igra, mi);

		// Created inactive, like every other screen here that passes false. It stays hidden until
		// a script switches it on.
		ss.AlbumParent = StkObj("Album", null, false);
		ss.ButtonCloseAlbum = StkDugme("CloseAlbumButton", ss.AlbumParent.transform).transform;

		// ---- bag screens ----
		ss.OpenBagOfStickersObj = StkObj("OpenBagOfStickers", null, false);
		album.OpenBagOfStickersObj = ss.OpenBagOfStickersObj;
		ss.ButtonCloseOpenedBagScreen = StkDugme("CloseOpenedBagButton", ss.OpenBagOfStickersObj.transform).transform;
		// One inactive child per sticker, so child i of OpenedStickers stands for sticker i.
		album.OpenedBagStickersParent = StkNalepnice("OpenedStickers", ss.OpenBagOfStickersObj.transform, broj);
		album.OpenedBagPositions = StkPozicije(ss.OpenBagOfStickersObj.transform);
		ss.OpenBagOfStickersIsEmptyObj = StkObj("OpenBagEmpty", null, false);
		ss.ButtonCloseOpenedBagEmptyScreen = StkDugme("CloseOpenedBagEmptyButton", ss.OpenBagOfStickersIsEmptyObj.transform).transform;
		ss.OpenBagOfStickersWatchVideo = StkObj("OpenBagWatchVideo", null, false);
		ss.ButtonCloseOpenedBagVideoScreen = StkDugme("CloseOpenedBagVideoButton", ss.OpenBagOfStickersWatchVideo.transform).transform;
		ss.ButtonWatchVideo = StkDugme("WatchVideoButton", ss.OpenBagOfStickersWatchVideo.transform).transform;

		// ---- duplicates: sell one for coins, trade five for a new pack ----
		ss.MultiplesParent = StkObj("Multiples", null, false);
		Transform mul = ss.MultiplesParent.transform;
		StickersMultiples dupli = ss.MultiplesParent.AddComponent<StickersMultiples>();
		dupli.StickersMain = holder.transform;
		dupli.switchScene = ss;
		dupli.mainInterface = ss.MainInterface;
		dupli.kontrolaNovcica = koini;
		dupli.xmlStickers = xml;
		ss.ButtonCloseMultiples = StkDugme("CloseMultiplesButton", mul).transform;
		dupli.noMultiples = StkObj("NoMultiples", mul);
		dupli.DuplicatesParent = StkObj("Duplicates", mul).transform;
		// One duplicate tile per sticker, each with an image holder and a bar whose parts
		// PodesiBarMultiple gets as references.
		for (int i = 0; i < broj; i++)
		{
			Transform plocica = StkDugme("MultiSticker (" + i + ")", dupli.DuplicatesParent).transform;
			StkObj("Image", plocica);
			PodesiBarMultiple bar = StkObj("Bar", plocica).AddComponent<PodesiBarMultiple>();
			bar.loaderAktivan = StkObj("LoaderAktivan", bar.transform);
			bar.loaderIspunjen = StkObj("LoaderIspunjen", bar.transform);
			bar.progressScale = StkObj("Progress", bar.transform).AddComponent<Image>();
			bar.progressDesno = StkObj("ProgressDesno", bar.transform).transform;
			bar.numberOfDuplicatesText = StkObj("Number", bar.transform).AddComponent<Text>();
		}
		GameObject prodaja = StkObj("SellDialog", mul, false);
		// The chained assignment hands SwitchScene and StickersMultiples the same dialog object.
		ss.SellDialog = dupli.SellDialog = prodaja;
		dupli.clickedDuplicateSprite = StkObj("StickerImage", prodaja.transform).AddComponent<SpriteRenderer>();
		// Sets the renderer's bounds to a 1.7 by 1.7 box centred on its origin.
		dupli.clickedDuplicateSprite.bounds = new Bounds(Vector3.zero, new Vector3(1.7f, 1.7f, 0f));
		StkObj("Count", prodaja.transform).AddComponent<TextMesh>();
		dupli.nameOfDuplicateSticker = StkObj("StickerName", prodaja.transform).AddComponent<TextMesh>();
		// The type markers are in the order Common, Epic, Rare, the same order StkPozicije uses
		// for each position's types.
		dupli.typesOfDuplicate = new[] { StkObj("Common", prodaja.transform), StkObj("Epic", prodaja.transform), StkObj("Rare", prodaja.transform) };
		dupli.sellText = StkObj("SellText", prodaja.transform).AddComponent<Text>();
		dupli.SellOneForCoinsButton = StkDugme("SellOneForCoinsButton", prodaja.transform).transform;
		dupli.TradeAPackButton = StkDugme("TradeAPackButton", prodaja.transform).transform;
		dupli.tradeActiveGame = StkObj("TradeActive", prodaja.transform);
		dupli.tradeInactiveGame = StkObj("TradeInactive", prodaja.transform);
		ss.ButtonCloseSellDialog = StkDugme("CloseSellDialogButton", prodaja.transform).transform;
		ss.duplicatesInfoDialog = dupli.duplicatesInfoDialog = StkObj("DuplicatesInfoDialog", mul, false);
		ss.ButtonCloseDuplicatesInfo = StkDugme("CloseDuplicatesInfoButton", ss.duplicatesInfoDialog.transform).transform;
		GameObject trade = StkObj("GotInATrade", mul, false);
		ss.TradedStickersParent = dupli.GotInATrade = trade;
		dupli.GotInATradeStickersParent = StkNalepnice("TradedStickers", trade.transform, broj);
		// StkDeca walks all broj children that StkNalepnice just made, giving each traded sticker
		// an Animator.
		foreach (Transform t in StkDeca(dupli.GotInATradeStickersParent)) t.gameObject.AddComponent<Animator>();
		OpenedStickerPositions[] pozicije = StkPozicije(trade.transform);
		// StickersMultiples keeps plain GameObjects, so each OpenedStickerPositions component is
		// converted to the object it sits on.
		dupli.stickerPositions = Array.ConvertAll(pozicije, p => p.gameObject);
		dupli.chestAnimator = StkObj("Chest", trade.transform).AddComponent<Animator>();
		dupli.kartaCelaAnim = StkObj("KartaCela", trade.transform).AddComponent<Animator>();
		dupli.kartaSaMakazeAnim = StkObj("KartaSaMakaze", trade.transform).AddComponent<Animator>();
		dupli.efekatPar = StkObj("Efekat", trade.transform);
		GameObject pokazi = StkDugme("ShowTradedForButton", trade.transform);
		ss.ButtonShowTradedFor = pokazi.transform;
		dupli.clickDugme = pokazi;
		ss.ButtonCloseTradedFor = StkDugme("CloseTradedForButton", trade.transform).transform;

		// ---- bag shop (diamonds) ----
		ss.ShopParent = StkObj("Shop", null, false);
		Transform sh = ss.ShopParent.transform;
		StickersShopMain shopTekstovi = ss.ShopParent.AddComponent<StickersShopMain>();
		shopTekstovi.xmlStickers = xml;
		shopTekstovi.shopTexts = new Text[9];
		// Nine UI Texts under the shop, handed to StickersShopMain by index.
		for (int i = 0; i < 9; i++) shopTekstovi.shopTexts[i] = StkObj("ShopText" + i, sh).AddComponent<Text>();
		ss.ButtonShopBags1 = StkDugme("ShopBags1", sh).transform;
		ss.ButtonShopBags2 = StkDugme("ShopBags2", sh).transform;
		ss.ButtonShopBags3 = StkDugme("ShopBags3", sh).transform;
		ss.ButtonCloseShop = StkDugme("CloseShopButton", sh).transform;
		ss.ButtonOpenDiamondsShop = StkDugme("OpenDiamondsShopButton", sh).transform;
		ss.kupljenoNesto = StkObj("KupljenoNesto", sh).AddComponent<Animator>();
		ss.nagrade = new GameObject[3];
		ss.holderiKesice = new Transform[3];
		ss.kesiceInstance = new GameObject[3];
		// Bag instances are parented under this inactive root, which keeps all three hidden
		// whatever their own state.
		GameObject kesice = StkObj("KesicePrefabi", null, false);
		for (int i = 0; i < 3; i++)
		{
			// For each of the three bag offers: a hidden reward object under the purchase
			// animator, a holder inside that reward, and a bag instance under KesicePrefabi.
			ss.nagrade[i] = StkObj("Nagrada" + i, ss.kupljenoNesto.transform, false);
			ss.holderiKesice[i] = StkObj("HolderKesice" + i, ss.nagrade[i].transform).transform;
			ss.kesiceInstance[i] = StkObj("Kesica" + i, kesice.transform);
		}
		ss.shopZaKoineIDijamante = StkObj("ShopZaKoineIDijamante", null, false);

		// ---- page dialogs, rewards, tutorials ----
		ss.pageCompletedDialog = album.pageCompletedDialog = StkObj("PageCompletedDialog", null, false);
		ss.ClaimRewardButton = StkDugme("ClaimRewardButton", ss.pageCompletedDialog.transform).transform;
		ss.ClaimRewardButton2 = StkDugme("ClaimRewardButton2", ss.pageCompletedDialog.transform).transform;
		ss.ClaimRewardButton3 = StkDugme("ClaimRewardButton3", ss.pageCompletedDialog.transform).transform;
		ss.SpecialRewardsDialog = album.SpecialRewardsDialog = StkObj("SpecialRewardsDialog", null, false);
		ss.ButtonCloseSpecialRewardDialog = StkDugme("CloseSpecialRewardButton", ss.SpecialRewardsDialog.transform).transform;
		ss.ButtonOkSpecialRewardDialog = StkDugme("OkSpecialRewardButton", ss.SpecialRewardsDialog.transform).transform;
		ss.pageInfoDialog = StkObj("PageInfoDialog", null, false);
		PageInfoDialog info = ss.pageInfoDialog.AddComponent<PageInfoDialog>();
		info.infoStrane = new GameObject[strana];
		for (int p = 0; p < strana; p++) info.infoStrane[p] = StkObj("Info (" + p + ")", ss.pageInfoDialog.transform);
		ss.ButtonClosePageInfo = StkDugme("ClosePageInfoButton", ss.pageInfoDialog.transform).transform;
		ss.ButtonClosePageInfo2 = StkDugme("ClosePageInfoButton2", ss.pageInfoDialog.transform).transform;
		ss.ButtonClosePageInfo3 = StkDugme("ClosePageInfoButton3", ss.pageInfoDialog.transform).transform;
		// There are six tutorial screens but only five close buttons. The i < 5 check leaves
		// Tutorial6 without one, and nothing is assigned for a sixth close button.
		GameObject[] tutorijali = new GameObject[6];
		Transform[] zatvori = new Transform[5];
		for (int i = 0; i < 6; i++)
		{
			tutorijali[i] = StkObj("Tutorial" + (i + 1), null, false);
			if (i < 5) zatvori[i] = StkDugme("CloseTutorial" + (i + 1), tutorijali[i].transform).transform;
		}
		ss.tutorial1Parent = tutorijali[0]; ss.tutorial2Parent = tutorijali[1]; ss.tutorial3Parent = tutorijali[2];
		ss.tutorial4Parent = tutorijali[3]; ss.tutorial5Parent = tutorijali[4]; ss.tutorial6Parent = tutorijali[5];
		ss.ButtonCloseTutorial1 = zatvori[0]; ss.ButtonCloseTutorial2 = zatvori[1]; ss.ButtonCloseTutorial3 = zatvori[2];
		ss.ButtonCloseTutorial4 = zatvori[3]; ss.ButtonCloseTutorial5 = zatvori[4];

		// ---- back to the main scene ----
		ss.Loader = StkObj("Loader", null, false);
		// The loader object is inactive, so its LoaderUlaz does not start until something switches
		// ss.Loader on.
		ss.Loader.AddComponent<LoaderUlaz>();
	}

	/// <summary>
	/// With a null parent the object stays at the scene root. SetParent with false keeps the new
	/// object's default local position, rotation and scale relative to the parent. Objects are
	/// switched off only when asked.
	/// </summary>
	static GameObject StkObj(string name, Transform parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent, false);
		if (!active) g.SetActive(false);
		return g;
	}

	// An object the scripts hit with a raycast.
	static GameObject StkDugme(string name, Transform parent)
	{
		// Buttons are always created active, with a BoxCollider at its default size.
		GameObject g = StkObj(name, parent);
		g.AddComponent<BoxCollider>();
		return g;
	}

	// One child a sticker, shown when that sticker is in the pack.
	static Transform StkNalepnice(string name, Transform parent, int broj)
	{
		Transform t = StkObj(name, parent).transform;
		// The children are inactive, so no sticker of a pack shows until its child is switched on.
		for (int i = 0; i < broj; i++) StkObj("Nalepnica (" + i + ")", t, false);
		return t;
	}

	static IEnumerable<Transform> StkDeca(Transform t)
	{
		// Yields the children lazily, in index order.
		for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
	}

	// The four places where the stickers of a pack show their name, type and "new" badge.
	static OpenedStickerPositions[] StkPozicije(Transform parent)
	{
		// Each position starts inactive. It holds a TextMesh for the name, type markers ordered
		// Common, Epic, Rare, and a "New" badge object.
		OpenedStickerPositions[] pozicije = new OpenedStickerPositions[4];
		for (int k = 0; k < 4; k++)
		{
			GameObject g = StkObj("Position (" + k + ")", parent, false);
			pozicije[k] = g.AddComponent<OpenedStickerPositions>();
			pozicije[k].stickerName = StkObj("Name", g.transform).AddComponent<TextMesh>();
			pozicije[k].types = new[] { StkObj("Common", g.transform), StkObj("Epic", g.transform), StkObj("Rare", g.transform) };
			pozicije[k].newSticker = StkObj("New", g.transform);
		}
		return pozicije;
	}
}
