using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The shop and chests, daily rewards, wheel of fortune, potions, share offers, codes and small dialogs,
// each opened in the main scene the way the game opens it.
public class EconomyTests : GameTest
{
	static KontrolaProtokaKrozEkrane Kpe => Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
	/// <summary>
	/// Null is checked first, because Find gives no object for a missing name. activeInHierarchy
	/// treats anything under a hidden parent as inactive.
	/// </summary>
	static bool Active(string name) => Host.Find(name) != null && Host.Find(name).activeInHierarchy;
	static int Coins => PlayerPrefs.GetInt("brojKoina");
	static int Diamonds => PlayerPrefs.GetInt("brojDijamanata");

	// scene 0 gives "Komunikacija" (kept through the scenes) and a first run's 2500 coins and 100 diamonds, then the
	// main scene past its loader
	static void MainScene()
	{
		Load(0);
		Load(2);
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.1f);
	}

	// the living room's chest button opens the shop on its chests; the shop's tabs switch
	static void Shop(string tab = null)
	{
		Host.Tap("DnevnaSobaHUD/PremiumShopDugme");
		if (tab != null) Host.Tap(tab);
	}

	/// <summary>
	/// Unlike a first-argument match, this matches arg at any position in the call's arguments.
	/// </summary>
	static bool AndroidCalled(string method, string arg) =>
		AndroidJavaObject.Calls.Any(c => c.Method == method && c.Args.Any(a => Equals(a, arg)));

	[Fact]
	public void CoinShopSellsCoinsForDiamondsAndSendsShortBuyersToTheDiamondTab()
	{
		MainScene();
		Shop("CoinsShopDugme");
		Host.Tap("DugmeShopItemHandfull");
		// The first run's 2500 coins and 100 diamonds become 6500 and 50: 4000 coins for 50
		// diamonds.
		Assert.Equal(6500, Coins);
		Assert.Equal(50, Diamonds);

		Host.Tap("DugmeShopItemPile");     // 125 diamonds: not enough
		Assert.Equal(6500, Coins);
		Assert.Equal(50, Diamonds);
		Assert.True(Active("DiamondsDeo") && !Active("CoinsDeo"));

		Host.Tap("DugmeShopItemHandfull"); // diamonds are sold by the store: unpaid until the store answers
		// Either the named method or any call carrying the product id is accepted, so the Android
		// method's name is not fixed by this test.
		Assert.True(AndroidCalled("KupiConsumableInApp", "PaketDijamanti1") || AndroidJavaObject.Calls.Any(c => c.Args.Contains("PaketDijamanti1")));
		Assert.Equal(50, Diamonds);
		Host.Send("Komunikacija", "KupioInApp", "PaketDijamanti1");
		// The purchase pays only on the store's callback: 50 + 100 = 150.
		Assert.Equal(150, Diamonds);
		AssertNoErrors();
	}

	[Fact]
	public void ChestsBoughtWithDiamondsOpenAndStayBought()
	{
		MainScene();
		Shop("DiamondsShopDugme");
		Host.Tap("DugmeShopItemChest");                          // 1500 diamonds from the store
		Host.Send("Komunikacija", "KupioInApp", "PaketDijamanti4");
		Host.Tap("OKDugme");
		Host.Tap("PremiumShopDugme");
		Host.Tap("DugmeKovceg2");
		// 100 + 1500 from the store makes 1600. After the chest's price, 400 are left.
		Assert.Equal(400, Diamonds);
		Assert.True(PlayerPrefs.HasKey("kovceg2kupljen"));
		Assert.True(Active("KovceziSoba") && !Active("6.ShopZaCoinsEkran"));
		Host.Wait(0.5f);
		// 2500 at the start plus the chest's 2500.
		Assert.Equal(5000, Coins);                                // the chest's 2500 coins, paid once as it opens
		// Taps through the chest's animation until its room closes. The cap of 13 makes a room
		// that never closes fail the next assert instead of hanging the test.
		for (int i = 0; i < 13 && Active("KovceziSoba"); i++) { Host.Tap("ChestAnimDugme"); Host.Wait(1.1f); }
		Assert.True(Active("6.ShopZaCoinsEkran") && Active("Kovceg2Otvoren") && !Active("Kovceg2noviZatvoren"));

		// 400 diamonds are under the chest's price, so the tap leads to the diamond tab instead.
		Host.Tap("DugmeKovceg2");                                // a second one without the diamonds
		Assert.Equal(400, Diamonds);
		Assert.True(Active("DiamondsDeo"));

		Host.Tap("PremiumShopDugme");
		Host.Tap("DugmeKovceg3");                                // the third chest is free (Konstante.ceneKovcezi[2] = 0)
		Host.Tap("CloseDuggme");
		Assert.True(Active("Kovceg3Otvoren") && !Active("Kovceg3Zatvoren"));
		AssertNoErrors();
	}

	// the device's clock: the last reward was taken that many hours ago
	static void HoursPass(double hours) =>
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-hours).ToBinary().ToString());

	/// <summary>
	/// Claims until the come-back screen shows. The cap of 10 taps stops a screen that never
	/// finishes from looping forever.
	/// </summary>
	static int ClaimAll()
	{
		int taps = 0;
		while (!Active("ComeBackTommorow") && taps++ < 10) { Host.Tap("ClaimDugme"); Host.Wait(0.6f); }
		Host.Wait(0.5f);
		return taps;
	}

	[Fact]
	public void DailyRewardsPayEachDayOfTheStreakAndTheItemDaysGetTheBigChest()
	{
		MainScene();
		for (int day = 0; day < 30; day++)
		{
			HoursPass(25);
			Host.PauseAndResume();                            // back in the game a day later
			Assert.Equal(day, PlayerPrefs.GetInt("kojiDanUsao"));
			// The chest shown follows the day: the big one on the last day (29), the middle one on
			// every fifth day (4, 9, …), otherwise the first. First throws if none is active.
			Assert.Equal(day == 29 ? 2 : day % 5 == 4 ? 1 : 0, Enumerable.Range(0, 3).First(i => Host.Find("KovcegDnevni" + (i + 1)).activeSelf));
			int coins = Coins;
			Host.Tap("DnevnaNagradaDugme");
			ClaimAll();
			// Day d pays 100 + 50·d in all, for example 300 on day 4.
			Assert.Equal(coins + 100 + 50 * day, Coins);
			Assert.True(PlayerPrefs.HasKey("PokupioDnevnuNagradu" + day));
			Host.Tap("ComeBackTommorow");
			Assert.False(Active("10.DnevneNagrade"));
		}
		Assert.True(PlayerPrefs.HasKey("ZavrsioSaNagradama"));

		Host.Tap("DnevnaNagradaDugme");                        // after the last day the screen still lets you out
		Host.Tap("ClaimDugme");
		Host.Tap("CloseDugmeDnevneNagrade");
		Assert.False(Active("10.DnevneNagrade"));
		AssertNoErrors();
	}

	[Fact]
	public void DailyRewardsOpenOnStartAndAMissedDayRestartsTheStreak()
	{
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");      // the last session took day 3's reward a day ago
		PlayerPrefs.SetInt("kojiDanUsao", 3);
		PlayerPrefs.SetString("PokupioDnevnuNagradu3", "sss");
		HoursPass(25);
		MainScene();
		Assert.True(Active("10.DnevneNagrade"));
		// The saved day 3 moves on to 4 when the session starts a day later.
		Assert.Equal(4, PlayerPrefs.GetInt("kojiDanUsao"));
		ClaimAll();
		Host.Tap("ComeBackTommorow");

		HoursPass(50);                                            // a day missed
		Host.PauseAndResume();
		// A missed day sets the streak to -1 and drops the claim mark of the day just taken.
		Assert.Equal(-1, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.False(PlayerPrefs.HasKey("PokupioDnevnuNagradu4"));
	}

	// the field under the pointer: the wheel turned by its clip as long as it spun
	static PodesavanjePoljaNaTocku FieldStoppedOn() =>
		Find<PodesavanjePoljaNaTocku>("Polje" + (int)Host.Find("PivotTocak").transform.localEulerAngles.z / 45);

	// the field's coins or diamonds are paid as the wheel stops
	static void AssertPaid(int coins, int diamonds)
	{
		PodesavanjePoljaNaTocku field = FieldStoppedOn();
		bool inDiamonds = field.VratiTipNagrade() == PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti;
		// The balances are compared as a pair, so the currency that did not win must stay
		// unchanged.
		Assert.Equal(inDiamonds ? (coins, diamonds + field.VratiKolicinuNagrade()) : (coins + field.VratiKolicinuNagrade(), diamonds), (Coins, Diamonds));
	}

	[Fact]
	public void WheelOpensAfterTheShopVideoPaysTheFieldItStopsOnAndSpinsAgainForAnotherVideo()
	{
		MainScene();
		int coins = Coins, diamonds = Diamonds;
		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");  // the Android side has a video ready
		Shop("CoinsShopDugme");
		Host.Tap("DugmeShopItemWatch");
		Assert.True(AndroidCalled("PustiVideoReklame", "shopCoins"));
		Assert.False(Active("13.TocakSreceEkran"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Wait(0.6f);
		Assert.True(Active("13.TocakSreceEkran") && Active("StopDugme"));
		Host.Tap("StopDugme");                                    // stopped by hand after 0.6 s
		// Three frames let the stopping wheel settle and pay before the field is read.
		Host.Step(3);
		AssertPaid(coins, diamonds);
		Host.Tap("CollectDugme");
		(coins, diamonds) = (Coins, Diamonds);

		Host.Wait(1.1f);
		Host.Tap("WatchDugme");
		Assert.True(AndroidCalled("PustiVideoReklame", "tocakSrece"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Wait(6f);                                            // stops by itself after 5 s
		AssertPaid(coins, diamonds);
		Host.Tap("CollectDugme");
		Host.Tap("CloseDugmeSaVideom");
		Assert.False(Active("13.TocakSreceEkran"));
		AssertNoErrors();
	}

	[Fact]
	public void PotionsCostDiamondsAndWithoutThemOpenTheDiamondShop()
	{
		MainScene();
		Host.Tap("KovcegPotionsKolider");
		Host.Tap("DugmePotionHungry");
		// 100 diamonds at the start, 98 after this potion.
		Assert.Equal(98, Diamonds);
		Host.Wait(3f);
		Assert.True(Active("EfekatPotion5"));

		Host.Tap("KovcegPotionsKolider");
		Host.Tap("DugmePotionBaby");                              // 250 diamonds: not enough
		Assert.Equal(98, Diamonds);
		Assert.True(Active("6.ShopZaCoinsEkran") && Active("DiamondsDeo"));

		Host.Tap("DugmeShopItemBag");                              // 580 from the store: the pet grows up, then back to a baby
		Host.Send("Komunikacija", "KupioInApp", "PaketDijamanti3");
		Host.Tap("OKDugme");
		Host.Tap("CloseDuggme");
		// Each tuple is a potion, the scene it ends in and the pet's size. Size 5 is the adult and
		// 1 the baby.
		foreach (var (potion, scene, size) in new[] { ("DugmePotionAdult", 18, 5), ("DugmePotionBaby", 2, 1) })
		{
			Host.Tap("KovcegPotionsKolider");
			Host.Tap(potion);
			Host.Wait(6f);                                        // through its loader scene (17, 16)
			Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
			// dnevnaPodesavanja is zero-based, so size 5 reads entry 4.
			Assert.Equal(Kpe.podModela.dnevnaPodesavanja[size - 1].Scale, Kpe.podModela.velicinaModela.localScale);
		}
		AssertNoErrors();
	}

	[Fact]
	public void ShareOfferPaysOnceWhenTheGameComesBack()
	{
		MainScene();
		Host.Send("Komunikacija", "PodesavamAkoImaInstalirane", "Facebook");  // the Android side finds Facebook installed
		int coins = Coins;
		Shop("CoinsShopDugme");
		Host.Tap("DugmeShopItemShare");
		Assert.True(Active("2.SharePonude"));
		Host.Tap("Polje2");
		Assert.True(AndroidCalled("RazneFunkcije", "ShareSlikeFBIzSharePonude") || AndroidJavaObject.Calls.Any(c => c.Args.Contains("ShareSlikeFBIzSharePonude")));
		// Leaving for the share and coming back. The offers screen is gone by the time the success
		// message arrives.
		Host.PauseAndResume();
		Host.Send("Komunikacija", "UspesanFacebookShareShop", "");  // the Android side reports the same share: the offers are closed by then
		Host.Step();
		// The offer pays 500 once, also shown as "+500" in the reward dialog.
		Assert.Equal(coins + 500, Coins);
		Assert.True(Active("4.RewardDijalog"));
		Assert.Equal("+500", Kpe.rewardText.text);
		Host.Tap("OKDugme");
		Assert.False(Active("4.RewardDijalog"));
	}

	[Fact]
	public void FriendCodeOpensTheFirstChestAndVouchersPayThroughFirebase()
	{
		// The code and the voucher go into the database before the scene starts, so the game's
		// lookups find them. The voucher's value holds its type and amount.
		Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("kodovi").Child("PRIJATELJ").SetValueAsync(0).Wait();
		Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("vauceri").Child("BONUS300").SetValueAsync("koin:300").Wait();
		MainScene();
		int coins = Coins;
		Shop();
		Host.Tap("DugmeKovceg1");
		Assert.True(Active("CodeShareIngDeo"));
		Host.Step(2);
		Assert.Equal(PlayerPrefs.GetString("MojKodZaDeljenje"), Find<Text>("MojKodText").text);   // the player's own code

		Host.Type("UnosKoda", "NEMA-TAKVOG");
		Host.Tap("EnterCodeDugme");
		Host.Step(2);
		Assert.True(Active("IncorrectCodeText"));
		Assert.False(PlayerPrefs.HasKey("kovceg1kupljen"));
		Host.Key(KeyCode.Escape);
		Assert.True(Active("ChestsDeo") && !Active("CodeShareIngDeo") && Active("6.ShopZaCoinsEkran"));

		Host.Tap("DugmeKovceg1");
		// Typed in lower case, the code still matches the upper-case key.
		Host.Type("UnosKoda", "prijatelj");
		Host.Tap("EnterCodeDugme");
		Host.Step(2);
		Assert.True(PlayerPrefs.HasKey("kovceg1kupljen") && Active("KovceziSoba"));
		Host.Wait(0.5f);
		// The first chest pays 1500 coins as it opens.
		Assert.Equal(coins + 1500, Coins);
		Host.Key(KeyCode.Escape);                                 // back to the shop: a code counts once
		Host.Tap("DugmeKovceg1");
		Host.Type("UnosKoda", "prijatelj");
		Host.Tap("EnterCodeDugme");
		Host.Step(2);
		Assert.True(Active("IncorrectCodeText"));

		Host.Key(KeyCode.Escape);
		Host.Tap("CloseDuggme");
		Host.Tap("SettingsDugme");                                // the settings drawer's promo-codes button
		Host.Wait(0.6f);
		Host.Tap("PromoCodesButton");
		Host.Type("PoljeZaUnos", "NEPOZNAT");
		Host.Tap("OkDugme");
		Host.Step(2);
		Assert.True(Active("GreskaPogresanKod"));
		Host.Type("PoljeZaUnos", "BONUS300");
		Host.Tap("OkDugme");
		Host.Step(2);
		// 1500 from the chest plus the voucher's 300.
		Assert.Equal(coins + 1800, Coins);
		Host.Tap("CollectDugme");
		Assert.False(Active("19.PromoCodesDijalog"));
		Host.Tap("PromoCodesButton");                             // a voucher pays once
		Host.Type("PoljeZaUnos", "BONUS300");
		Host.Tap("OkDugme");
		Host.Step(2);
		Assert.Equal(coins + 1800, Coins);
	}

	[Fact]
	public void SmallDialogsLeadToTheShopTheAlbumAndTheStore()
	{
		PlayerPrefs.SetString("PrviPut", "sad");                  // the last session left 100 coins and 10 diamonds
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("brojDijamanata", 10);
		MainScene();
		// 100 coins are short of the potion's 200, so Go leads to the coin shop.
		Host.Tap("FunnyPotionDugme");                             // 200 coins
		Host.Tap("GoDugme");
		Assert.True(Active("6.ShopZaCoinsEkran") && Konstante.coinsShop && !Active("10.NotEnoughCoinsDijalog"));
		Host.Tap("CloseDuggme");
		Assert.True(Active("DnevnaSobaHUD"));

		Host.Tap("DnevnaSobaHUD/DressUpDugme");
		Host.Tap("DressUpStrelicaDesno");
		Host.Tap("DressUpStrelicaDesno");                         // an item locked until a level: 30 diamonds to unlock now
		Host.Tap("10ChangeDressUp/SelectButtons");
		// 10 diamonds are short of the 30, so Buy opens the diamond shop.
		Assert.Equal("30", Find<Text>("31.UnlockNowDijalog/DiamondsText").text);
		Host.Tap("BuyDugme");
		Assert.True(Active("6.ShopZaCoinsEkran") && Konstante.diamondsShop);
		Host.Tap("CloseDuggme");                                  // back to the dress-up

		Host.Tap("DuggmeKategorijeKapeKose");                    // hats: a game-stones item, then an install-game one
		Host.Tap("DressUpStrelicaDesno");
		Host.Tap("DressUpStrelicaDesno");
		Host.Tap("10ChangeDressUp/SelectButtons");
		Host.Tap("InstallDugme1");
		Assert.Contains("https://play.google.com/store/apps/details?id=" + Konstante.paketiEksternihIgara[0], Application.OpenedUrls);
		Assert.False(Active("13.DijalogZaInstallGame"));

		Host.Tap("DressUpStrelicaLevo");
		Host.Tap("10ChangeDressUp/SelectButtons");
		Host.Tap("OpenGameStoneDugme");
		Host.Step(3);
		Assert.Equal(11, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	// Missions: the room's missions button opens the list; a six-second cuddle completes "cuddle for 5 seconds"
	// and counts once towards the petting missions; x goes back to the room. No mission pays.
	[Fact]
	public void MissionsScreenShowsProgressAndDoneMissionsAfterACuddle()
	{
		Load(0);
		Load(2);
		Host.Tap("LazniLoaderDugme");
		int coins = PlayerPrefs.GetInt("brojKoina");
		string Row(string mission) => "14.MisijeEkran/" + mission;
		string Progress(string mission) => Find<TextMesh>(Row(mission) + "/Napredak").text;
		const string cuddle5 = "Mission23_Cuddle_your_pet_for_5_seconds", pet5 = "Mission57_Pet_your_little_monster_5_times_today";
		Host.Tap("MisijeNotifikacija");
		Assert.True(Active("14.MisijeEkran") && !Active("DnevnaSobaHUD"));
		Assert.True(Active(Row(cuddle5) + "/Neaktivno") && !Active(Row(cuddle5) + "/Aktivno"));
		Assert.Equal("0/5", Progress(pet5));
		Host.Tap("xDugmeMisije");
		Assert.True(Active("DnevnaSobaHUD") && !Active("14.MisijeEkran"));

		Host.Wait(1.1f);
		GameObject stomak = Host.Find("StomakKol");
		// Twelve half-second moves of 3 units each, kept on the stomach, make a six-second cuddle.
		Host.PointAt(stomak); Host.MouseDown(); Host.Step();
		Vector3 mis = Input.mousePosition;
		for (int i = 1; i <= 12; i++) { Host.PointAt(mis + new Vector3(i * 3, 0, 0), stomak); Host.Wait(0.5f); }
		Host.MouseUp(); Host.Step();
		Host.Tap("MisijeNotifikacija");
		Assert.True(Active(Row(cuddle5) + "/Aktivno") && !Active(Row(cuddle5) + "/Neaktivno"));
		Assert.Equal("1/1", Progress(cuddle5));
		Assert.Equal("1/5", Progress(pet5));
		Assert.Equal("1/10", Progress("Mission68_Cuddle_your_pet_10_times_today"));
		// Six seconds is short of the 10-second mission, so that one stays inactive.
		Assert.True(Active(Row("Mission6_Cuddle_with_your_pet_for_10_seconds") + "/Neaktivno"));
		Assert.Equal(coins, PlayerPrefs.GetInt("brojKoina"));
		AssertNoErrors();
	}
}
