// Main scene, economy part: the coin/diamond/chest shop with its code-share panel and chest opening,
// the daily rewards, the wheel of fortune, the potions shelf, the share/follow offers, the reward dialogs, the
// voucher (promo codes) dialog and the small dialogs (not enough coins, unlock now, game stones, install game).
// Full screens and dialogs take the slots KontrolaProtokaKrozEkrane opens them by (UkljuciEkran / PrikaziDijalog).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the main scene's economy screens and dialogs out of bare GameObjects when the scene
	/// starts, and adds each one's behaviour component. It links every component to the shared flow
	/// controller, sound, coins and items controllers and the HUD camera. Each root goes into a
	/// fixed slot of the controller's full-screen or dialog arrays. EconomyScreens reads the flow
	/// controller first, grows its two arrays, pads the room list, and then builds the parts one
	/// after another, leaving the chest room hidden and the other roots switched off at its end.
	/// The Eko helpers make named children, raycast buttons, price labels, the 30-day reward table
	/// and the card prefab. ekoKamera holds the HUD camera only while EconomyScreens runs.
	/// </summary>
	static Camera ekoKamera;

	/// <summary>
	/// Precondition: the flow controller object and its sound, coins, dialog, full-screen, HUD and
	/// 3D containers must already exist, because they are read here without checks. Every part
	/// below is wired to these same shared instances, so a dialog and the shop change the same coin
	/// state.
	/// </summary>
	static partial void EconomyScreens()
	{
		KontrolaProtokaKrozEkrane kpe = Host.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		KontrolaZvuka zvuk = kpe.kojiZvuk;
		CoinsKontroler koini = kpe.coinsKontroler;
		// An items controller found under this name is reused. Otherwise a new unparented object
		// gets one, so the decor and dress lists read later come from whichever instance this line
		// returns.
		ItemsControllScript itemi = Host.Find("ItemsContoller")?.GetComponent<ItemsControllScript>() ?? EkoObj("ItemsContoller", null).AddComponent<ItemsControllScript>();
		// Either spelling of the HUD camera's name is accepted, but one of them must exist or
		// GetComponent has no object to run on.
		ekoKamera = (Host.Find("HUDCamera") ?? Host.Find("HudCamera")).GetComponent<Camera>();
		Transform dijaloziRoditelj = kpe.dijalozi.transform, ekraniRoditelj = kpe.fullscreenEkrani.transform;
		// Array.Resize keeps the existing entries and only adds room, and Math.Max keeps a longer
		// array at its size. For example, 15 screens grow to 20 with slots 15 to 19 empty. A null
		// array becomes a new 20-slot array because the ?? 0 makes the wanted size 20.
		Array.Resize(ref kpe.fullscreenEkrani.ekraniFullScreen, Math.Max(kpe.fullscreenEkrani.ekraniFullScreen?.Length ?? 0, 20));
		Array.Resize(ref kpe.dijalozi.dijaloziSvi, Math.Max(kpe.dijalozi.dijaloziSvi?.Length ?? 0, 38));
		// These locals are read after the resizes, so they point at the controller's own arrays
		// and every slot written below lands there.
		GameObject[] ekrani = kpe.fullscreenEkrani.ekraniFullScreen, dijalozi = kpe.dijalozi.dijaloziSvi;
		// Eleven room slots are needed because indexes 0 to 7 and 10 are handed to the
		// not-enough-coins and unlock-now dialogs further down.
		GameObject[] sobe = new GameObject[11];
		for (int i = 0; i < sobe.Length; i++)
		{
			// Rooms come from the HUD's 2D room list by position. If that list has only 8 entries,
			// slots 8, 9 and 10 are filled by the next line.
			sobe[i] = i < (kpe.hudEkrani.sobe2D?.Length ?? 0) ? kpe.hudEkrani.sobe2D[i] : null;
			// An empty or missing slot gets an inactive placeholder, so no dialog is ever handed a
			// null room.
			if (sobe[i] == null) { sobe[i] = EkoObj("Soba" + i, null); sobe[i].SetActive(false); }
		}

		// ---- reward dialogs (4 and 32) ----
		GameObject nagrada = EkoObj("4.RewardDijalog", dijaloziRoditelj);
		// Dialog slot 4: the single reward dialog, with a coin and a diamond icon it can switch
		// between.
		RewardDijalogController nagradaDijalog = nagrada.AddComponent<RewardDijalogController>();
		nagradaDijalog.kontrolaZvuka = zvuk; nagradaDijalog.kontrolaProtoka = kpe; nagradaDijalog.HudCamera = ekoKamera;
		nagradaDijalog.icoCoin = EkoObj("icoCoin", nagrada.transform);
		nagradaDijalog.icoDiam = EkoObj("icoDiam", nagrada.transform);
		// The reward text is stored on the flow controller, not on the dialog, so code that fills
		// in the amount goes through the controller.
		kpe.rewardText = EkoObj("RewardText", nagrada.transform).AddComponent<Text>();
		// The close and OK buttons are not stored anywhere; they are only found by their names
		// when raycast.
		EkoDugme("xDugmeRewardDijalog", nagrada.transform); EkoDugme("OKDugme", nagrada.transform);
		dijalozi[4] = nagrada;

		GameObject dupla = EkoObj("32.RewardDoubledDijalog", dijaloziRoditelj);
		// Dialog slot 32: the doubled reward, with separate coin and diamond texts.
		RewardDijalogDoubleReward duplaDijalog = dupla.AddComponent<RewardDijalogDoubleReward>();
		duplaDijalog.kontrolaZvuka = zvuk; duplaDijalog.kontrolaProtoka = kpe; duplaDijalog.HudCamera = ekoKamera;
		duplaDijalog.coinsReward = EkoObj("CoinsReward", dupla.transform).AddComponent<Text>();
		duplaDijalog.diamondsReward = EkoObj("DiamondsReward", dupla.transform).AddComponent<Text>();
		EkoDugme("xDugmeRewardDijalog", dupla.transform); EkoDugme("OKDugme", dupla.transform);
		dijalozi[32] = dupla;

		// ---- the shop (full screen 6) ----
		GameObject shopGO = EkoObj("6.ShopZaCoinsEkran", ekraniRoditelj);
		// Full screen 6: the shop. It shares the coins and items controllers with the chest room
		// built below, so a purchase and a chest opening act on the same totals.
		ShopZaCoinsEkran shop = shopGO.AddComponent<ShopZaCoinsEkran>();
		shop.kontrolaProtoka = kpe; shop.kontrolaZvuka = zvuk; shop.coinsKontroler = koini; shop.itemsControl = itemi; shop.HudCamera = ekoKamera;
		// The close button and the three tab buttons are made by name only; the parts they switch
		// are stored just after.
		foreach (string tab in new[] { "CloseDuggme", "CoinsShopDugme", "DiamondsShopDugme", "PremiumShopDugme" }) EkoDugme(tab, shopGO.transform);
		shop.coinsDeo = EkoObj("CoinsDeo", shopGO.transform);
		shop.diamondsDeo = EkoObj("DiamondsDeo", shopGO.transform);
		shop.chestsDeo = EkoObj("ChestsDeo", shopGO.transform);
		// Each of the two scroll areas gets its own Canvas under its own part, so the coin and
		// diamond lists are drawn separately.
		shop.canvasScrollCoins = EkoObj("CanvasScrollCoins", shop.coinsDeo.transform); shop.canvasScrollCoins.AddComponent<Canvas>();
		shop.canvasScrollDiamonds = EkoObj("CanvasScrollDiamonds", shop.diamondsDeo.transform); shop.canvasScrollDiamonds.AddComponent<Canvas>();
		// The six packages are built twice, once under the coin scroll and once under the diamond
		// scroll. The same names therefore repeat under two different parents.
		string[] paketi = { "DugmeShopItemSpecial", "DugmeShopItemHandfull", "DugmeShopItemPile", "DugmeShopItemBag", "DugmeShopItemChest", "DugmeShopItemSafe" };
		shop.ceneInapovaTXT = new Text[6]; shop.ceneInapovaDiamondsTXT = new Text[6];
		for (int i = 0; i < 6; i++)
		{
			// EkoCena puts a "Cena" child under the button, so both price arrays follow the order
			// of paketi. For example, index 3 is the bag package in both.
			shop.ceneInapovaTXT[i] = EkoCena(EkoDugme(paketi[i], shop.canvasScrollCoins.transform));
			shop.ceneInapovaDiamondsTXT[i] = EkoCena(EkoDugme(paketi[i], shop.canvasScrollDiamonds.transform));
		}
		// The price label's parent is the button EkoDugme made, so the special offer button is the
		// package at index 0 of each scroll.
		shop.specialOfferDugme = shop.ceneInapovaTXT[0].transform.parent.gameObject;
		shop.specialOfferDugmeD = shop.ceneInapovaDiamondsTXT[0].transform.parent.gameObject;
		shop.specialOfferDugme2 = EkoObj("SpecialOfferBaner", shop.canvasScrollCoins.transform);
		shop.specialOfferDugmeD2 = EkoObj("SpecialOfferBaner", shop.canvasScrollDiamonds.transform);
		// Each scroll has an active watch button with a collider, and a plain object for when no
		// video is available. EkoObj adds no collider, so a raycast cannot hit that plain object.
		shop.videoAktivanDugme = EkoDugme("DugmeShopItemWatch", shop.canvasScrollCoins.transform);
		shop.videoNeaktivanDugme = EkoObj("DugmeShopItemWatchNema", shop.canvasScrollCoins.transform);
		shop.videoAktivanDugme2 = EkoDugme("DugmeShopItemWatch", shop.canvasScrollDiamonds.transform);
		shop.videoNeaktivanDugme2 = EkoObj("DugmeShopItemWatchNema", shop.canvasScrollDiamonds.transform);
		shop.shareGO = EkoDugme("DugmeShopItemShare", shop.canvasScrollCoins.transform);
		shop.followGO = EkoDugme("DugmeShopItemFollow", shop.canvasScrollCoins.transform);
		shop.shareGOdijamanti = EkoDugme("DugmeShopItemShare", shop.canvasScrollDiamonds.transform);
		shop.followGOdijamanti = EkoDugme("DugmeShopItemFollow", shop.canvasScrollDiamonds.transform);
		// The amount labels sit under the share and follow buttons of each scroll, so the coin and
		// diamond versions can show different numbers.
		shop.brojKoinaShare = EkoObj("BrojKoinaShare", shop.shareGO.transform).AddComponent<Text>();
		shop.brojKoinaFollow = EkoObj("BrojKoinaFollow", shop.followGO.transform).AddComponent<Text>();
		shop.brojDiamondsShare = EkoObj("BrojDiamondsShare", shop.shareGOdijamanti.transform).AddComponent<Text>();
		shop.brojDiamondsFollow = EkoObj("BrojDiamondsFollow", shop.followGOdijamanti.transform).AddComponent<Text>();
		shop.ceneKovceziTXT = new Text[3];
		shop.rewards = new GameObject[3];
		// Three chests numbered from 1 in their names. For example, i = 0 makes "DugmeKovceg1" and
		// "RewardsKovceg1" in slots 0 of the two arrays.
		for (int i = 0; i < 3; i++)
		{
			shop.ceneKovceziTXT[i] = EkoCena(EkoDugme("DugmeKovceg" + (i + 1), shop.chestsDeo.transform));
			shop.rewards[i] = EkoObj("RewardsKovceg" + (i + 1), shop.chestsDeo.transform);
		}
		shop.kovceg1Otvoren = EkoObj("Kovceg1Otvoren", shop.chestsDeo.transform);
		// The closed chests 1 and 2 are buttons with colliders, while closed chest 3 is a plain
		// object. Chest 2's closed object uses the name "Kovceg2noviZatvoren".
		shop.kovceg1Zatvoren = EkoDugme("Kovceg1Zatvoren", shop.chestsDeo.transform);
		shop.kovceg2Otvoren = EkoObj("Kovceg2Otvoren", shop.chestsDeo.transform);
		shop.kovceg2Zatvoren = EkoDugme("Kovceg2noviZatvoren", shop.chestsDeo.transform);
		shop.kovceg3Otvoren = EkoObj("Kovceg3Otvoren", shop.chestsDeo.transform);
		shop.kovceg3Zatvoren = EkoObj("Kovceg3Zatvoren", shop.chestsDeo.transform);
		EkoDugme("DugmeCodeShareIng", shop.chestsDeo.transform);
		// An empty array is set here, not left null.
		shop.rewardTexts = new Transform[0];

		// the code-share panel of chest 1 (uGUI: its buttons are wired as their onClick)
		shop.CodeShareIngDeo = EkoObj("CodeShareIngDeo", shopGO.transform);
		// The code-share panel hangs from the shop root, not from the chests part, and knows the
		// shop through shopEkran.
		CodeShareIng kodovi = shop.CodeShareIngDeo.AddComponent<CodeShareIng>();
		kodovi.shopEkran = shop;
		kodovi.CodeShareingCMyCode = EkoObj("CodeShareIngMyCode", shop.CodeShareIngDeo.transform);
		CodeShareIngCMyCode mojKod = kodovi.CodeShareingCMyCode.AddComponent<CodeShareIngCMyCode>();
		mojKod.mojKodText = EkoObj("MojKodText", kodovi.CodeShareingCMyCode.transform).AddComponent<Text>();
		// These buttons are uGUI-style: Host.OnClick binds each one to a lambda that captures the
		// component built just above, so a click calls that same instance.
		Host.OnClick(EkoObj("ShareMyCodeDugme", kodovi.CodeShareingCMyCode.transform), () => mojKod.PodeliKod());
		Host.OnClick(EkoObj("AskForCodeDugme", kodovi.CodeShareingCMyCode.transform), () => mojKod.TraziKodOdPrijatelja());
		kodovi.CodeShareIngEntercode = EkoObj("CodeShareIngEnterCode", shop.CodeShareIngDeo.transform);
		CodeShareIngEnterCode unos = kodovi.CodeShareIngEntercode.AddComponent<CodeShareIngEnterCode>();
		unos.unosKoda = EkoObj("UnosKoda", kodovi.CodeShareIngEntercode.transform).AddComponent<InputField>();
		unos.greska = EkoObj("IncorrectCodeText", kodovi.CodeShareIngEntercode.transform).AddComponent<Text>();
		Host.OnClick(EkoObj("EnterCodeDugme", kodovi.CodeShareIngEntercode.transform), () => unos.ProveriKod());
		// The back button belongs to the whole panel and closes it through CodeShareIng, not
		// through either sub-panel.
		Host.OnClick(EkoObj("CodeShareIngBackDugme", shop.CodeShareIngDeo.transform), () => kodovi.Zatvori());
		ekrani[6] = shopGO;

		// ---- chest opening (the shop hides itself and shows these) ----
		GameObject kovcezi3D = EkoObj("Kovcezi3D", kpe.ekrani3d.transform);
		GameObject kovceziGO = EkoObj("KovceziSoba", ekraniRoditelj);
		KovceziSoba kovcezi = kovceziGO.AddComponent<KovceziSoba>();
		kovcezi.kontrolaProtoka = kpe; kovcezi.kontrolaZvuka = zvuk; kovcezi.HudCamera = ekoKamera;
		kovcezi.itemsControl = itemi; kovcezi.coinsKontroler = koini; kovcezi.kovcezi3D = kovcezi3D;
		kovcezi.kartaAnim = EkoObj("Karta", kovceziGO.transform).AddComponent<Animator>();
		// Each of the three chests gets its own Animator, stored next to the chest object.
		kovcezi.kovceg1 = EkoObj("Kovceg1", kovcezi3D.transform); kovcezi.kovceg1Anim = kovcezi.kovceg1.AddComponent<Animator>();
		kovcezi.kovceg2 = EkoObj("Kovceg2", kovcezi3D.transform); kovcezi.kovceg2Anim = kovcezi.kovceg2.AddComponent<Animator>();
		kovcezi.kovceg3 = EkoObj("Kovceg3", kovcezi3D.transform); kovcezi.kovceg3Anim = kovcezi.kovceg3.AddComponent<Animator>();
		kovcezi.chestAnimator = EkoObj("ChestAnimDugme", kovcezi3D.transform).AddComponent<Animator>();
		// The chest animator object gets a collider so that taps on it can be raycast.
		kovcezi.chestAnimator.gameObject.AddComponent<BoxCollider>();
		kovcezi.modelHolder = EkoObj("ModelHolder", kovceziGO.transform);
		kovcezi.modelAnim = kovcezi.modelHolder.AddComponent<Animator>();
		kovcezi.animatorModela = EkoObj("Rucica", kovceziGO.transform).AddComponent<Animator>();
		kovcezi.otherItemsHolder = EkoObj("OtherItemsHolder", kovceziGO.transform);
		// Three children for the other items, matching the idexZaOstalo values 0 to 2 that
		// EkoSlicice hands out.
		for (int i = 0; i < 3; i++) EkoObj("OstaloItem" + i, kovcezi.otherItemsHolder.transform);
		kovcezi.ostaloKarataText1 = EkoObj("OstaloKarata1", kovceziGO.transform).AddComponent<TextMesh>();
		kovcezi.ostaloKarataText2 = EkoObj("OstaloKarata2", kovceziGO.transform).AddComponent<TextMesh>();
		kovcezi.ostaloKarataText3 = EkoObj("OstaloKarata3", kovceziGO.transform).AddComponent<TextMesh>();
		kovcezi.imeElementa = EkoObj("ImeElementa", kovceziGO.transform).AddComponent<Text>();
		// The dress list is the items controller's own reference, shared with the daily rewards
		// below.
		kovcezi.dressCharacterSlicice = itemi.dressCharacter;
		// The three chests get 5, 13 and 40 entries, named "Item0" onwards.
		kovcezi.sliciceKovceg1 = EkoSlicice(5); kovcezi.sliciceKovceg2 = EkoSlicice(13); kovcezi.sliciceKovceg3 = EkoSlicice(40);
		EkoDugme("CloseDuggme", kovceziGO.transform);
		// Both halves start hidden; the shop shows them when a chest is opened.
		kovcezi3D.SetActive(false); kovceziGO.SetActive(false);
		shop.dodelaNagradaEkran = kovceziGO; shop.dodelaNagradaEkran3D = kovcezi3D;

		// ---- share offers (2) and follow offers (3) ----
		GameObject shareGO = EkoObj("2.SharePonude", dijaloziRoditelj);
		// Dialog slot 2: the share offers. It knows the shop, and the shop is given it back after
		// the loop.
		SharePonudeDijalog share = shareGO.AddComponent<SharePonudeDijalog>();
		share.kontrolaProtoka = kpe; share.kontrolaZvuka = zvuk; share.coinsKontroler = koini; share.HudCamera = ekoKamera; share.shopZaCoins = shop;
		EkoVelicina(shareGO); EkoDugme("xDugmeSharePonude", shareGO.transform);
		// Each row holds an element name and a key. Row i describes field "Polje" + (i + 1), so
		// the order of rows is the order of fields.
		string[,] sharePonude = { { "InviteDugme", "ImaGoogleInvite" }, { "FBShare", "ImaFacebook" }, { "INSTAShare", "ImaInstagram" }, { "TwitterShare", "ImaTwitter" }, { "DefaultShare", "DefaultShare" } };
		share.sorter = new SharePonudeDijalog.SorterFinal();
		// holderiZaPonude starts empty, while sveponude gets one transform per offer.
		share.sveponude = new Transform[5]; share.holderiZaPonude = new Transform[0];
		for (int i = 0; i < 5; i++)
		{
			GameObject polje = EkoDugme("Polje" + (i + 1), shareGO.transform);
			share.sveponude[i] = polje.transform;
			// Every share offer is worth 500 coins or 5 diamonds. RedniBroj keeps the row index,
			// so offer 0 is field "Polje1".
			SharePonudeDijalog.Sorter s = new SharePonudeDijalog.Sorter { ime_Elementa = sharePonude[i, 0], RedniBroj = i, vrednostNovcici = 500, vrednostDijmanti = 5, kljucZaApp = sharePonude[i, 1] };
			s.vrednostTXT = EkoObj("Vrednost", polje.transform).AddComponent<TextMesh>();
			s.icoCoin = EkoObj("icoCoin", polje.transform);
			// The diamond icon's value Text is its second child, as built by EkoIkonicaDijamanta.
			s.icoDijamant = EkoIkonicaDijamanta(polje.transform);
			share.sorter.Add(s);
		}
		shop.sharePonude = share;
		dijalozi[2] = shareGO;

		GameObject followGO = EkoObj("3.FollowPonude", dijaloziRoditelj);
		// Dialog slot 3: the follow offers, built the same way as the share offers but with nine
		// fields.
		ShareFollowPonude follow = followGO.AddComponent<ShareFollowPonude>();
		follow.kontrolaProtoka = kpe; follow.kontrolaZvuka = zvuk; follow.coinsKontroler = koini; follow.HudCamera = ekoKamera; follow.shopZaCoins = shop;
		EkoVelicina(followGO); EkoDugme("xDugmeSharePonude", followGO.transform);
		// Several offers share one key, as the first two rows show, so one key can cover more than
		// one field.
		string[,] followPonude = { { "LikeTaldevo", "ImaFacebook" }, { "LikePets", "ImaFacebook" }, { "YTSubscribe", "Subscribe" }, { "TWFollow", "ImaTwitter" }, { "ViberFollow", "ImaViber" },
			{ "VKFollow", "ImaVK" }, { "LineFollow", "ImaLine" }, { "InstagramFollow", "ImaInstagram" }, { "TelegramFollow", "ImaTelegram" } };
		follow.sorter = new ShareFollowPonude.SorterFinal();
		follow.sveponude = new Transform[9]; follow.holderiZaPonude = new Transform[0];
		for (int i = 0; i < 9; i++)
		{
			GameObject polje = EkoDugme("Polje" + (i + 1), followGO.transform);
			follow.sveponude[i] = polje.transform;
			// Every follow offer is worth 300 coins or 3 diamonds.
			ShareFollowPonude.Sorter s = new ShareFollowPonude.Sorter { ime_Elementa = followPonude[i, 0], RedniBroj = i, vrednostNovcici = 300, vrednostDijmanti = 3, kljucZaApp = followPonude[i, 1] };
			s.vrednostTXT = EkoObj("Vrednost", polje.transform).AddComponent<TextMesh>();
			s.icoCoin = EkoObj("icoCoin", polje.transform);
			s.icoDiamonds = EkoIkonicaDijamanta(polje.transform);
			follow.sorter.Add(s);
		}
		shop.followPonude = follow;
		dijalozi[3] = followGO;

		// ---- daily rewards (full screen 10) ----
		GameObject dnevneGO = EkoObj("10.DnevneNagrade", ekraniRoditelj);
		// Full screen 10: the daily rewards. The screen and its controller point at each other,
		// and the controller is also stored on the flow controller.
		DialyRewardEkran dnevne = dnevneGO.AddComponent<DialyRewardEkran>();
		KontrolaDnevnihNagrada kontrolaDnevnih = EkoObj("KontrolaDnevnihNagrada", kpe.transform).AddComponent<KontrolaDnevnihNagrada>();
		kpe.kontrolaDnagrada = kontrolaDnevnih;
		dnevne.HudCamera = ekoKamera; dnevne.kontrolaZvuka = zvuk; dnevne.kontrolaProtoka = kpe; dnevne.kontroladnevnihnagrada = kontrolaDnevnih;
		dnevne.rectScroll = EkoObj("Scroll", dnevneGO.transform).AddComponent<ScrollRect>();
		dnevne.rectScroll.content = (RectTransform)EkoObj("Content", dnevne.rectScroll.transform).transform;
		Transform slajder = dnevne.rectScroll.content;
		// Thirty day objects named "Dan1" to "Dan30", the same names the reward table gives in
		// kojiDan.
		for (int i = 0; i < 30; i++)
		{
			GameObject dan = EkoObj("Dan" + (i + 1), slajder);
			dan.AddComponent<DugmeZadatak>();
			// The four state children are made in this order, because the label on the next line
			// is taken by child index 2, which is "Okvir".
			foreach (string stanje in new[] { "Aktivno", "Pokupljeno", "Okvir", "Neaktivno" }) EkoObj(stanje, dan.transform);
			dan.transform.GetChild(2).gameObject.AddComponent<Text>();   // "Day N", written by LokalizujDane
		}
		// LokalizujDane goes on the slider, the parent of all 30 days, and starts with an empty
		// text list.
		slajder.gameObject.AddComponent<LokalizujDane>().texts = new LokalizujDane.TextElementList();
		dnevne.animatorHolder = EkoObj("AnimatorHolder", dnevneGO.transform).transform;
		// Three daily chests, each holding one animated "Kovceg" child. Only the first starts
		// active.
		GameObject[] kovceziDnevni = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			kovceziDnevni[i] = EkoObj("KovcegDnevni" + (i + 1), dnevne.animatorHolder);
			EkoObj("Kovceg", kovceziDnevni[i].transform).AddComponent<Animator>();
			kovceziDnevni[i].SetActive(i == 0);
		}
		dnevne.holderKarte = EkoObj("HolderKarte", dnevneGO.transform).transform;
		// The card count and the card boxes are one-element arrays.
		dnevne.brojKarata = new[] { EkoObj("BrojKarata", dnevneGO.transform).AddComponent<TextMesh>() };
		dnevne.holderKartoniKarte = new[] { EkoObj("KartoniKarte", dnevneGO.transform) };
		dnevne.ComeBackTomorow = EkoDugme("ComeBackTommorow", dnevneGO.transform);
		dnevne.rukaHolder = EkoObj("RukaHolder", dnevneGO.transform);
		dnevne.strelicaAnim = EkoObj("Strelica", dnevneGO.transform).AddComponent<Animator>();
		EkoDugme("ClaimDugme", dnevneGO.transform); EkoDugme("CloseDugmeDnevneNagrade", dnevneGO.transform);
		kontrolaDnevnih.kontrolaNovcica = koini; kontrolaDnevnih.kontrolaProtoka = kpe; kontrolaDnevnih.dilayRewardEkran = dnevne;
		kontrolaDnevnih.kovcezi = kovceziDnevni; kontrolaDnevnih.holderKarte = dnevne.holderKarte; kontrolaDnevnih.slajder = slajder;
		// Six food keys, in the same order as the six food icons in the card prefab.
		kontrolaDnevnih.KljuceviZaHrane = new[] { "kolicinaNamirnicaDrinks", "kolicinaNamirnicaFastFood", "kolicinaNamirnicaFruits", "kolicinaNamirnicaMeals", "kolicinaNamirnicaSweets", "kolicinaNamirnicaVeggies" };
		// The daily reward controller gets the items controller's decor lists for the four rooms
		// and its dress list.
		kontrolaDnevnih.dnevnaKontrola = itemi.decorDnevna; kontrolaDnevnih.kuhinjaKontrola = itemi.decorKuhinja;
		kontrolaDnevnih.kupatiloKontrola = itemi.decorKupatilo; kontrolaDnevnih.spavacaKontrola = itemi.decorSpavaca;
		kontrolaDnevnih.dressKontrola = itemi.dressCharacter;
		// The 30-day table comes from EkoDnevneNagrade below.
		kontrolaDnevnih.spisakNagrada = EkoDnevneNagrade();
		// The card object from EkoKarta is registered under this path, so later loads of
		// "Karte/CardsWrap" get it.
		Resources.SetPrefab("Karte/CardsWrap", EkoKarta());
		ekrani[10] = dnevneGO;

		// ---- wheel of fortune (full screen 13); the wheel spins anew each time its pivot is switched on ----
		GameObject tocakGO = EkoObj("13.TocakSreceEkran", ekraniRoditelj);
		// Full screen 13: the wheel of fortune. Note the field is spelled kotrolaProtoka on this
		// component.
		tocakSrece tocak = tocakGO.AddComponent<tocakSrece>();
		tocak.kotrolaProtoka = kpe; tocak.kontrolaNovcica = koini;
		tocak.pivotTocak = EkoObj("PivotTocak", tocakGO.transform).transform;
		// wheeloffortune and WheelClip sit on the pivot and share one Animator, so the animator
		// state set by the wheel is what WheelClip reads to turn it.
		wheeloffortune kolo = tocak.pivotTocak.gameObject.AddComponent<wheeloffortune>();
		kolo.HudCamera = ekoKamera; kolo.tocak = tocak;
		kolo.animTocka = tocak.pivotTocak.gameObject.AddComponent<Animator>();
		tocak.pivotTocak.gameObject.AddComponent<WheelClip>().animator = kolo.animTocka;
		kolo.strelica = EkoObj("Strelica", tocakGO.transform).transform;
		kolo.lampiceGore = EkoObj("LampiceGore", tocakGO.transform).AddComponent<Animation>();
		kolo.lampiceDole = EkoObj("LampiceDole", tocakGO.transform).AddComponent<Animation>();
		tocak.polja = new Transform[8];
		// The eight fields are children of the pivot, so they turn with it. Each field has a coin
		// and a diamond TextMesh.
		for (int i = 0; i < 8; i++)
		{
			GameObject polje = EkoObj("Polje" + i, tocak.pivotTocak);
			PodesavanjePoljaNaTocku p = polje.AddComponent<PodesavanjePoljaNaTocku>();
			p.nagradeKoini = EkoObj("Koini", polje.transform).AddComponent<TextMesh>();
			p.nagradeDijamanti = EkoObj("Dijamanti", polje.transform).AddComponent<TextMesh>();
			tocak.polja[i] = polje.transform;
		}
		tocak.nagrade = EkoObj("Nagrade", tocakGO.transform);
		tocak.animReward = tocak.nagrade.AddComponent<Animator>();
		tocak.holderNagrada = new Transform[2];
		// Two reward holders: index 0 for coins and index 1 for diamonds, each with an icon and an
		// amount TextMesh in that order.
		for (int i = 0; i < 2; i++)
		{
			tocak.holderNagrada[i] = EkoObj(i == 0 ? "NagradaKoini" : "NagradaDijamanti", tocak.nagrade.transform).transform;
			EkoObj("Ikonica", tocak.holderNagrada[i]);
			EkoObj("Kolicina", tocak.holderNagrada[i]).AddComponent<TextMesh>();
		}
		tocak.nagradJackPot = EkoObj("NagradaJackPot", tocakGO.transform);
		GameObject bezVidea = EkoObj("DugmiciBezVidea", tocakGO.transform);
		EkoDugme("CloseDugmeBezVidea", bezVidea.transform);
		GameObject saVideom = EkoObj("DugmiciSaVideom", tocakGO.transform);
		EkoDugme("WatchDugme", saVideom.transform); EkoDugme("CloseDugmeSaVideom", saVideom.transform);
		// The order of this array fixes each button's index: 0 stop, 1 "Zaustavlja", 2 collect, 3
		// the with-video group, 4 the without-video group.
		tocak.sviDugmici = new[] { EkoDugme("StopDugme", tocakGO.transform), EkoObj("Zaustavlja", tocakGO.transform),
			EkoDugme("CollectDugme", tocakGO.transform), saVideom, bezVidea };
		ekrani[13] = tocakGO;

		// ---- potions on the living room's shelf (always on, shown by its Animator bool; the living room may have made it) ----
		PotionsDijalog napici = Host.Find("PotionsDijalog")?.GetComponent<PotionsDijalog>() ?? EkoObj("PotionsDijalog", null).AddComponent<PotionsDijalog>();
		GameObject napiciGO = napici.gameObject;
		// An Animator is added only when none exists, so one the living room already set up is
		// kept.
		if (napiciGO.GetComponent<Animator>() == null) napiciGO.AddComponent<Animator>();
		napici.HudCamera = ekoKamera; napici.kontrolaProtoka = kpe; napici.coinsKontroler = koini;
		// FindObjectOfType returns the first loaded KontrolaEnergija or null, so the energies link
		// depends on one being present now.
		napici.energije = UnityEngine.Object.FindObjectOfType<KontrolaEnergija>();
		napici.animacije = kpe.animacije;
		// Five potion kinds, each with a button named "DugmePotion" plus the kind and an icon
		// named "ico" plus the kind plus "Potion".
		string[] vrste = { "Bubble", "Truth", "Baby", "Adult", "Hungry" };
		napici.potioniSlicice = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			EkoDugme("DugmePotion" + vrste[i], napiciGO.transform);
			napici.potioniSlicice[i] = EkoObj("ico" + vrste[i] + "Potion", napiciGO.transform);
			napici.potioniSlicice[i].AddComponent<SpriteRenderer>();
			// The icons are spread along x from -1 to 1 in steps of 0.5. For example, i = 0 sits
			// at -1 and i = 4 at 1, all at height 1.
			napici.potioniSlicice[i].transform.position = new Vector3(-1f + 0.5f * i, 1f, 0f);
		}
		EkoDugme("boxIza", napiciGO.transform);
		napici.efekti = new GameObject[6];
		// Six effect objects, one more than there are potions, all hidden until used.
		for (int i = 0; i < 6; i++) { napici.efekti[i] = EkoObj("EfekatPotion" + i, napiciGO.transform); napici.efekti[i].SetActive(false); }
		DnevnaSoba dnevna = UnityEngine.Object.FindObjectOfType<DnevnaSoba>();
		// The living room is linked only when one is loaded; without it, the dialog is still built
		// but nothing in the room points to it.
		if (dnevna != null) dnevna.potionsDialog = napici;

		// ---- vouchers: the promo-codes dialog (19) ----
		GameObject vaucerGO = EkoObj("19.PromoCodesDijalog", dijaloziRoditelj);
		// Dialog slot 19: the promo codes. It has two error objects, an input field, a prize field
		// with coin and diamond icons, OK and collect buttons, and a loader.
		vaucerDijalog vaucer = vaucerGO.AddComponent<vaucerDijalog>();
		vaucer.HudCamera = ekoKamera; vaucer.kontrolaProtoka = kpe; vaucer.kontrolaNovcica = koini;
		vaucer.greskaFirebase = EkoObj("GreskaFirebase", vaucerGO.transform);
		vaucer.greskaPogresanKod = EkoObj("GreskaPogresanKod", vaucerGO.transform);
		vaucer.poljeZaUnos = EkoObj("PoljeZaUnos", vaucerGO.transform);
		// The InputField goes on the entry object itself, and the dialog keeps both the object and
		// the field.
		vaucer.inputField = vaucer.poljeZaUnos.AddComponent<InputField>();
		vaucer.dobitnoPolje = EkoObj("DobitnoPolje", vaucerGO.transform);
		vaucer.ikonicaNovcic = EkoObj("IkonicaNovcic", vaucer.dobitnoPolje.transform);
		vaucer.ikonicaDijamant = EkoObj("IkonicaDijamant", vaucer.dobitnoPolje.transform);
		vaucer.vrednostTxt = EkoObj("Vrednost", vaucer.dobitnoPolje.transform).AddComponent<TextMesh>();
		vaucer.okDugme = EkoDugme("OkDugme", vaucerGO.transform);
		vaucer.collectDugme = EkoDugme("CollectDugme", vaucerGO.transform);
		vaucer.loaderFirebase = EkoObj("LoaderFirebase", vaucerGO.transform);
		EkoDugme("xDugme", vaucerGO.transform);
		dijalozi[19] = vaucerGO;

		// ---- not enough coins (10), install game (13), game stones (14), unlock now (31) ----
		GameObject nemaGO = EkoObj("10.NotEnoughCoinsDijalog", dijaloziRoditelj);
		// Dialog slot 10: not enough coins. It gets rooms 4 to 7 and 10 of the padded list.
		NotEnoughCoinsDijalog nema = nemaGO.AddComponent<NotEnoughCoinsDijalog>();
		nema.HudCamera = ekoKamera; nema.kontrolaZvuka = zvuk; nema.kontrolaProtoka = kpe;
		nema.dnevnaSoba = sobe[4]; nema.kuhinjaSoba = sobe[5]; nema.kupatiloSoba = sobe[6]; nema.spavacaSoba = sobe[7]; nema.dressUpSoba = sobe[10];   // the decor screens the shop goes back to
		EkoDugme("xDugmeNotEnough", nemaGO.transform); EkoDugme("GoDugme", nemaGO.transform);
		dijalozi[10] = nemaGO;

		GameObject instalGO = EkoObj("13.DijalogZaInstallGame", dijaloziRoditelj);
		DijalogZaInstallGame instal = instalGO.AddComponent<DijalogZaInstallGame>();
		instal.HudCamera = ekoKamera; instal.kojiZvuk = zvuk; instal.kontrolaProtoka = kpe;
		// The install dialog's game text and install button are stored on the flow controller, not
		// on the dialog.
		kpe.textIgre = EkoObj("TextIgre", instalGO.transform).AddComponent<Text>();
		kpe.dugmeZaInstallGame = EkoDugme("InstallDugme1", instalGO.transform);
		EkoDugme("xDugme", instalGO.transform);
		dijalozi[13] = instalGO;

		GameObject kamenGO = EkoObj("14.DijalogZaGameStone", dijaloziRoditelj);
		DijalogZaGameStone kamen = kamenGO.AddComponent<DijalogZaGameStone>();
		kamen.HudCamera = ekoKamera; kamen.kojiZvuk = zvuk; kamen.kontrolaProtoka = kpe;
		// The game-stone text is stored on the flow controller as well.
		kpe.textStikeri = EkoObj("TextStikeri", kamenGO.transform).AddComponent<Text>();
		EkoDugme("OpenGameStoneDugme", kamenGO.transform); EkoDugme("xDugme", kamenGO.transform);
		dijalozi[14] = kamenGO;

		GameObject otkljucajGO = EkoObj("31.UnlockNowDijalog", dijaloziRoditelj);
		// Dialog slot 31: unlock now. It gets rooms 0 to 3 and 10, unlike slot 10, which uses
		// rooms 4 to 7.
		UnlockNowDijalog otkljucaj = otkljucajGO.AddComponent<UnlockNowDijalog>();
		otkljucaj.HudCamera = ekoKamera; otkljucaj.kontrolaProtoka = kpe;
		// The flow controller's xmlParser object must carry an xmlParserKojiVracaTekst component.
		otkljucaj.xmlParser = kpe.xmlParser.GetComponent<xmlParserKojiVracaTekst>();
		otkljucaj.tradeText = EkoObj("TradeText", otkljucajGO.transform).AddComponent<Text>();
		otkljucaj.diamondsText = EkoObj("DiamondsText", otkljucajGO.transform).AddComponent<Text>();
		otkljucaj.lockedText = EkoObj("LockedText", otkljucajGO.transform).AddComponent<Text>();
		otkljucaj.dnevnaSoba = sobe[0]; otkljucaj.kuhinjaSoba = sobe[1]; otkljucaj.kupatiloSoba = sobe[2]; otkljucaj.spavacaSoba = sobe[3]; otkljucaj.dressUpSoba = sobe[10];
		EkoDugme("xDugmeMenjacnica", otkljucajGO.transform); EkoDugme("BuyDugme", otkljucajGO.transform);
		dijalozi[31] = otkljucajGO;

		// The roots start switched off so each appears only when the flow controller opens its
		// slot. The chest room was hidden earlier and the potions dialog is left on.
		foreach (GameObject g in new[] { nagrada, dupla, shopGO, shareGO, followGO, dnevneGO, tocakGO, vaucerGO, nemaGO, instalGO, kamenGO, otkljucajGO })
			g.SetActive(false);
		// The built components already hold their own camera references, so clearing the static
		// field drops only this part's temporary hold on it.
		ekoKamera = null;
	}

	// ---- small builders of this part ----

	static GameObject EkoObj(string name, Transform parent)
	{
		// SetParent with false keeps the new object's local position, rotation and scale. A null
		// parent leaves it at the scene root.
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent, false);
		return g;
	}

	// a button the scripts raycast by name
	static GameObject EkoDugme(string name, Transform parent)
	{
		GameObject g = EkoObj(name, parent);
		// The BoxCollider is what lets a raycast hit the button; the Animator is added for its
		// press state.
		g.AddComponent<BoxCollider>();
		g.AddComponent<Animator>();
		return g;
	}

	// a price label under a button, with the outline effect the shop colours
	static Text EkoCena(GameObject dugme)
	{
		// Every price label is a child named "Cena", so a label's parent is always its button.
		GameObject g = EkoObj("Cena", dugme.transform);
		g.AddComponent<NicerOutline>();
		return g.AddComponent<Text>();
	}

	// the diamond icon of an offer: its second child holds the value Text with an outline
	static GameObject EkoIkonicaDijamanta(Transform polje)
	{
		// "Slika" is made first so that "Text" becomes the second child.
		GameObject ikonica = EkoObj("icoDijamant", polje);
		EkoObj("Slika", ikonica.transform);
		GameObject tekst = EkoObj("Text", ikonica.transform);
		tekst.AddComponent<Text>(); tekst.AddComponent<NicerOutline>();
		return ikonica;
	}

	static void EkoVelicina(GameObject dijalog)
	{
		// The size adjuster gets four named child transforms for the top, bottom, red middle and
		// middle frame.
		PodesiVelicinuDijaloga v = dijalog.AddComponent<PodesiVelicinuDijaloga>();
		v.gore = EkoObj("Gore", dijalog.transform).transform;
		v.dole = EkoObj("Dole", dijalog.transform).transform;
		v.sredinaCrveno = EkoObj("SredinaCrveno", dijalog.transform).transform;
		v.sredinaOkvir = EkoObj("SredinaOkvir", dijalog.transform).transform;
	}

	static KovceziSoba.JednaSlicicaUKarti[] EkoSlicice(int broj)
	{
		var slicice = new KovceziSoba.JednaSlicicaUKarti[broj];
		// All entries are non-clothing, and idexZaOstalo cycles 0, 1, 2. For example, broj = 5
		// gives 0, 1, 2, 0, 1.
		for (int i = 0; i < broj; i++) slicice[i] = new KovceziSoba.JednaSlicicaUKarti { ime = "Item" + i, deoOdece = false, idexZaOstalo = i % 3 };
		return slicice;
	}

	// The 30 days: coins every day, diamonds every third day, room items on days 5, 10, 15, 20, 25 and 30 (indexes
	// 4, 9, ... 29), food every seventh day.
	static KontrolaDnevnihNagrada.NagradeFinalno EkoDnevneNagrade()
	{
		// Each day always has a coin card first, followed by the optional cards in the order
		// diamonds, item, food.
		var dani = new KontrolaDnevnihNagrada.NagradeFinalno();
		for (int d = 0; d < 30; d++)
		{
			// Coins grow by 50 a day: day 1 (d = 0) gives 100 and day 30 (d = 29) gives 1550.
			var karte = new System.Collections.Generic.List<KontrolaDnevnihNagrada.Karta>
			{
				new KontrolaDnevnihNagrada.Karta { imeKarte = "Koini", tipKarte = KontrolaDnevnihNagrada.TipKarte.Novcic, brojNovcica = 100 + 50 * d }
			};
			// Diamonds come on days 3, 6 and onwards (d = 2, 5, ...), worth 2 + d / 3 with integer
			// division. Day 3 gives 2 and day 30 gives 11.
			if (d % 3 == 2)
				karte.Add(new KontrolaDnevnihNagrada.Karta { imeKarte = "Dijamanti", tipKarte = KontrolaDnevnihNagrada.TipKarte.Dijmanat, brojDijamanta = 2 + d / 3 });
			// Item cards are all for the living room, and their icon is d / 5. Day 5 gives icon 0
			// and day 30 gives icon 5.
			if (d % 5 == 4)
				karte.Add(new KontrolaDnevnihNagrada.Karta { imeKarte = "Item", tipKarte = KontrolaDnevnihNagrada.TipKarte.Item,
					itemi = new[] { new KontrolaDnevnihNagrada.Items { kojaSoba = KontrolaDnevnihNagrada.Soba.dnevna, ikonicaItemi = d / 5 } } });
			// Food comes on d = 6, 13, 20 and 27. d / 7 % 6 then gives 0, 1, 2 and 3, used as both
			// the food type and its icon, with 3 of each.
			if (d % 7 == 6)
				karte.Add(new KontrolaDnevnihNagrada.Karta { imeKarte = "Hrana", tipKarte = KontrolaDnevnihNagrada.TipKarte.Hrana,
					hrane = new KontrolaDnevnihNagrada.TipoviHrane { kojaHrana = (KontrolaDnevnihNagrada.TipHrane)(d / 7 % 6), redBrojHrane = 0, kolicinaHrane = 3, ikonicaHrana = d / 7 % 6 } });
			// Day 30 (d = 29) gets three cards: 1550 coins, 11 diamonds and item icon 5.
			dani.Add(new KontrolaDnevnihNagrada.Nagrade { kojiDan = "Dan" + (d + 1), sveKarte = karte.ToArray() });
		}
		return dani;
	}

	// the card prefab Resources.Load("Karte/CardsWrap") gives: PodesiKartu on the root, the "show" Animator three levels down
	static GameObject EkoKarta()
	{
		GameObject karta = new GameObject("CardsWrap");
		Transform t = karta.transform;
		// Each loop step nests the next object under the last one, giving
		// CardsWrap/Karta0/Karta1/Karta2. The Animator goes on Karta2.
		for (int i = 0; i < 3; i++) { GameObject g = new GameObject("Karta" + i); g.transform.SetParent(t, false); t = g.transform; }
		t.gameObject.AddComponent<Animator>().SetBool("show", true);
		PodesiKartu podesi = karta.AddComponent<PodesiKartu>();
		// The coin, diamond, prize text and the six food and six item icons are all direct
		// children of the root, not of the nested chain.
		podesi.novcicIco = EkoDete("Novcic", karta); podesi.dijamantIco = EkoDete("Dijamant", karta);
		podesi.dobitak = EkoDete("Dobitak", karta).AddComponent<TextMesh>();
		podesi.ikoniceHrane = new GameObject[6]; podesi.ikoniceItemi = new GameObject[6];
		for (int i = 0; i < 6; i++) { podesi.ikoniceHrane[i] = EkoDete("Hrana" + i, karta); podesi.ikoniceItemi[i] = EkoDete("Item" + i, karta); }
		return karta;
	}

	/// <summary>
	/// Same as EkoObj, but it takes the parent as a GameObject.
	/// </summary>
	static GameObject EkoDete(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}
}

// Stands in for the wheel of fortune's spinning clip (the Animator plays no clips here): while the wheel's animator
// runs its spinning state (bool "pokreniTocak"), the clip turns the pivot one turn in 1.2 s at speed 1, faster at the
// animator's speed, so the field the wheel stops on comes from how long and how fast it turned.
public class WheelClip : MonoBehaviour
{
	/// <summary>
	/// Must be set before the first Update; EconomyScreens sets it to the wheel's Animator on the
	/// same pivot.
	/// </summary>
	public Animator animator;

	void Update()
	{
		// The pivot turns only while the animator is enabled and "pokreniTocak" is true, about its
		// local z axis, at 300 degrees a second times animator.speed. At 60 frames a second and
		// speed 1 that is 5 degrees a frame; at speed 2 it is 10.
		if (animator.enabled && animator.GetBool("pokreniTocak")) transform.Rotate(0f, 0f, animator.speed * Time.deltaTime * 360f / 1.2f);
	}
}
