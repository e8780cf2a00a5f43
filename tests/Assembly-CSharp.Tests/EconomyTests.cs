using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 7: the shop and chests, daily rewards, wheel of fortune, potions, share offers, codes and small dialogs,
// each opened in the main scene the way the game opens it.
public class EconomyTests : GameTest
{
	static KontrolaProtokaKrozEkrane Kpe => Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
	static bool Active(string name) => Host.Find(name) != null && Host.Find(name).activeInHierarchy;

	static void Balance(int coins, int diamonds)
	{
		PlayerPrefs.SetInt("brojKoina", coins);
		PlayerPrefs.SetInt("brojDijamanata", diamonds);
		Konstante.brojKoina = coins;
		Konstante.brojDijamanata = diamonds;
	}

	// scene 0 gives "Komunikacija" (kept through the scenes), then the main scene
	static void Main(int coins = 1000, int diamonds = 100)
	{
		Load(0);
		Load(2);
		Balance(coins, diamonds);
		Kpe.UgasiSveDijalogeBezPustanjeAnimcije();
	}

	static bool AndroidCalled(string method, string arg) =>
		AndroidJavaObject.Calls.Any(c => c.Method == method && c.Args.Any(a => Equals(a, arg)));

	[Fact]
	public void CoinShopSellsCoinsForDiamondsAndSendsShortBuyersToTheDiamondTab()
	{
		Main(coins: 1000, diamonds: 100);
		Kpe.UpaliShopZaCoins();
		Host.Step();
		Host.Tap("DugmeShopItemHandfull");
		Assert.Equal(5000, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(50, PlayerPrefs.GetInt("brojDijamanata"));

		Host.Tap("DugmeShopItemPile");     // 125 diamonds: not enough
		Assert.Equal(5000, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(50, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Active("DiamondsDeo") && !Active("CoinsDeo"));

		Host.Tap("DugmeShopItemHandfull"); // diamonds are sold by the store: unpaid until the store answers
		Assert.True(AndroidCalled("KupiConsumableInApp", "PaketDijamanti1") || AndroidJavaObject.Calls.Any(c => c.Args.Contains("PaketDijamanti1")));
		Assert.Equal(50, PlayerPrefs.GetInt("brojDijamanata"));
		Host.Send("Komunikacija", "KupioInApp", "PaketDijamanti1");
		Assert.True(PlayerPrefs.GetInt("brojDijamanata") > 50);
		AssertNoErrors();
	}

	[Fact]
	public void ChestsBoughtWithDiamondsOpenAndStayBought()
	{
		Main(coins: 0, diamonds: 1300);
		Kpe.UpaliShopZaPremium();
		Host.Step();
		Host.Tap("DugmeKovceg2");
		Assert.Equal(100, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(PlayerPrefs.HasKey("kovceg2kupljen"));
		Assert.True(Active("KovceziSoba") && !Active("6.ShopZaCoinsEkran"));
		Host.Wait(0.5f);
		Assert.Equal(2500, PlayerPrefs.GetInt("brojKoina"));   // the chest's coins, paid once as it opens
		for (int i = 0; i < 13 && Active("KovceziSoba"); i++) { Host.Tap("ChestAnimDugme"); Host.Wait(1.1f); }
		Assert.True(Active("6.ShopZaCoinsEkran") && Active("Kovceg2Otvoren") && !Active("Kovceg2noviZatvoren"));

		Host.Tap("DugmeKovceg2");                                // a second one without the diamonds
		Assert.Equal(100, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Active("DiamondsDeo"));

		Host.Tap("PremiumShopDugme");
		Host.Tap("DugmeKovceg3");                                // the third chest is free (Konstante.ceneKovcezi[2] = 0)
		Host.Tap("CloseDuggme");
		Assert.True(Active("Kovceg3Otvoren") && !Active("Kovceg3Zatvoren"));
		AssertNoErrors();
	}

	static void DailyClock(double hoursAgo, int day, bool collected)
	{
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-hoursAgo).ToBinary().ToString());
		PlayerPrefs.SetInt("kojiDanUsao", day);
		if (collected) PlayerPrefs.SetString("PokupioDnevnuNagradu" + day, "sss");
	}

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
		Main();
		for (int day = 0; day < 30; day++)
		{
			DailyClock(25, day - 1, true);
			Host.PauseAndResume();                            // back in the game a day later
			Assert.Equal(day, PlayerPrefs.GetInt("kojiDanUsao"));
			Assert.Equal(day == 29 ? 2 : day % 5 == 4 ? 1 : 0, Enumerable.Range(0, 3).First(i => Host.Find("KovcegDnevni" + (i + 1)).activeSelf));
			int coins = PlayerPrefs.GetInt("brojKoina");
			Kpe.UpaliDnevneNagradeEkran();
			Host.Step();
			ClaimAll();
			Assert.Equal(coins + 100 + 50 * day, PlayerPrefs.GetInt("brojKoina"));
			Assert.True(PlayerPrefs.HasKey("PokupioDnevnuNagradu" + day));
			Host.Tap("ComeBackTommorow");
			Assert.False(Active("10.DnevneNagrade"));
		}
		Assert.True(PlayerPrefs.HasKey("ZavrsioSaNagradama"));

		Kpe.UpaliDnevneNagradeEkran();                         // after the last day the screen still lets you out
		Host.Step();
		Host.Tap("ClaimDugme");
		Host.Tap("CloseDugmeDnevneNagrade");
		Assert.False(Active("10.DnevneNagrade"));
		AssertNoErrors();
	}

	[Fact]
	public void DailyRewardsOpenOnStartAndAMissedDayRestartsTheStreak()
	{
		DailyClock(25, 3, true);
		Main();
		Assert.True(Active("10.DnevneNagrade"));
		Assert.Equal(4, PlayerPrefs.GetInt("kojiDanUsao"));

		DailyClock(50, 4, true);
		Host.PauseAndResume();
		Assert.Equal(-1, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.False(PlayerPrefs.HasKey("PokupioDnevnuNagradu4"));
	}

	// the field under the pointer: the wheel turned by its clip as long as it spun
	static PodesavanjePoljaNaTocku FieldStoppedOn() =>
		Find<PodesavanjePoljaNaTocku>("Polje" + (int)Host.Find("PivotTocak").transform.localEulerAngles.z / 45);

	[Fact]
	public void WheelOpensAfterTheShopVideoPaysTheFieldItStopsOnAndSpinsAgainForAnotherVideo()
	{
		Main(coins: 0, diamonds: 0);
		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");  // the Android side has a video ready
		Kpe.UpaliShopZaCoins();
		Host.Step();
		Host.Tap("DugmeShopItemWatch");
		Assert.True(AndroidCalled("PustiVideoReklame", "shopCoins"));
		Assert.False(Active("13.TocakSreceEkran"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Wait(0.6f);
		Assert.True(Active("13.TocakSreceEkran") && Active("StopDugme"));
		Host.Tap("StopDugme");                                    // stopped by hand after 0.6 s: a diamond field
		Host.Step(3);
		PodesavanjePoljaNaTocku first = FieldStoppedOn();
		Assert.Equal(PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti, first.VratiTipNagrade());
		Assert.Equal(first.VratiKolicinuNagrade(), PlayerPrefs.GetInt("brojDijamanata"));
		Host.Tap("CollectDugme");

		Host.Wait(1.1f);
		Host.Tap("WatchDugme");
		Assert.True(AndroidCalled("PustiVideoReklame", "tocakSrece"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Wait(6f);                                            // stops by itself after 5 s, on another field
		PodesavanjePoljaNaTocku second = FieldStoppedOn();
		Assert.Equal(PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini, second.VratiTipNagrade());
		Assert.Equal(second.VratiKolicinuNagrade(), PlayerPrefs.GetInt("brojKoina"));
		Host.Tap("CollectDugme");
		Host.Tap("CloseDugmeSaVideom");
		Assert.False(Active("13.TocakSreceEkran"));
		AssertNoErrors();
	}

	[Fact]
	public void PotionsCostDiamondsAndWithoutThemOpenTheDiamondShop()
	{
		Main(diamonds: 10);
		Find<PotionsDijalog>("PotionsDijalog").PrikaziEkran();
		Host.Tap("DugmePotionHungry");
		Assert.Equal(8, PlayerPrefs.GetInt("brojDijamanata"));
		Host.Wait(3f);
		Assert.True(Active("EfekatPotion5"));

		Find<PotionsDijalog>("PotionsDijalog").PrikaziEkran();
		Host.Tap("DugmePotionBaby");
		Assert.Equal(8, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Active("6.ShopZaCoinsEkran") && Konstante.diamondsShop);

		Host.Send("Komunikacija", "KupioInApp", "PaketDijamanti3");  // the store pays: the pet grows up, then back to a baby
		foreach (var (potion, scene, size) in new[] { ("DugmePotionAdult", 18, 5), ("DugmePotionBaby", 2, 1) })
		{
			Find<PotionsDijalog>("PotionsDijalog").PrikaziEkran();
			Host.Tap(potion);
			Host.Wait(6f);                                        // through its loader scene (17, 16)
			Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
			Assert.Equal(Kpe.podModela.dnevnaPodesavanja[size - 1].Scale, Kpe.podModela.velicinaModela.localScale);
		}
		AssertNoErrors();
	}

	[Fact]
	public void ShareOfferPaysOnceWhenTheGameComesBack()
	{
		PlayerPrefs.SetString("ImaFacebook", "sss");
		Main(coins: 0);
		Kpe.UpaliShopZaCoins();
		Host.Step();
		Host.Tap("DugmeShopItemShare");
		Assert.True(Active("2.SharePonude"));
		Host.Tap("Polje2");
		Assert.True(AndroidCalled("RazneFunkcije", "ShareSlikeFBIzSharePonude") || AndroidJavaObject.Calls.Any(c => c.Args.Contains("ShareSlikeFBIzSharePonude")));
		Host.PauseAndResume();
		Host.Send("Komunikacija", "UspesanFacebookShareShop", "");  // the Android side reports the same share: the offers are closed by then
		Host.Step();
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Active("4.RewardDijalog"));
		Assert.Equal("+500", Kpe.rewardText.text);
		Host.Tap("OKDugme");
		Assert.False(Active("4.RewardDijalog"));
	}

	[Fact]
	public void FriendCodeOpensTheFirstChestAndVouchersPayThroughFirebase()
	{
		Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("kodovi").Child("PRIJATELJ").SetValueAsync(0).Wait();
		Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("vauceri").Child("BONUS300").SetValueAsync("koin:300").Wait();
		Main(coins: 0, diamonds: 0);
		Kpe.UpaliShopZaPremium();
		Host.Step();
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
		Host.Type("UnosKoda", "prijatelj");
		Host.Tap("EnterCodeDugme");
		Host.Step(2);
		Assert.True(PlayerPrefs.HasKey("kovceg1kupljen") && Active("KovceziSoba"));
		Host.Wait(0.5f);
		Assert.Equal(1500, PlayerPrefs.GetInt("brojKoina"));
		Host.Key(KeyCode.Escape);                                 // back to the shop: a code counts once
		Host.Tap("DugmeKovceg1");
		Host.Type("UnosKoda", "prijatelj");
		Host.Tap("EnterCodeDugme");
		Host.Step(2);
		Assert.True(Active("IncorrectCodeText"));

		Kpe.UpaliPromoCodesDijalog();                             // Settings' promo-codes button
		Host.Step();
		Host.Type("PoljeZaUnos", "NEPOZNAT");
		Host.Tap("OkDugme");
		Host.Step(2);
		Assert.True(Active("GreskaPogresanKod"));
		Host.Type("PoljeZaUnos", "BONUS300");
		Host.Tap("OkDugme");
		Host.Step(2);
		Assert.Equal(1800, PlayerPrefs.GetInt("brojKoina"));
		Host.Tap("CollectDugme");
		Assert.False(Active("19.PromoCodesDijalog"));
		Kpe.UpaliPromoCodesDijalog();                             // a voucher pays once
		Host.Step();
		Host.Type("PoljeZaUnos", "BONUS300");
		Host.Tap("OkDugme");
		Host.Step(2);
		Assert.Equal(1800, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void SmallDialogsLeadToTheShopTheAlbumAndTheStore()
	{
		Main(diamonds: 10);
		Kpe.UpaliNotEnoughCoinsDijalog();
		Host.Step();
		Host.Tap("GoDugme");
		Assert.True(Active("6.ShopZaCoinsEkran") && Konstante.coinsShop && !Active("10.NotEnoughCoinsDijalog"));
		Host.Tap("CloseDuggme");

		Konstante.brojDijamanataZaUnlockNow = 50;
		Kpe.UpaliUnlockNowDijalog();
		Host.Step();
		Assert.Equal("50", Find<Text>("DiamondsText").text);
		Host.Tap("BuyDugme");
		Assert.True(Active("6.ShopZaCoinsEkran") && Konstante.diamondsShop && Konstante.shopIzDressUp);
		Host.Tap("CloseDuggme");

		Kpe.DijalogZaInstallGame(2);
		Host.Step();
		Host.Tap("InstallDugme2");
		Assert.Contains("https://play.google.com/store/apps/details?id=" + Konstante.paketiEksternihIgara[1], Application.OpenedUrls);
		Assert.False(Active("13.DijalogZaInstallGame"));

		Kpe.PrikaziDijalogZaGameStone(1);
		Host.Step();
		Host.Tap("OpenGameStoneDugme");
		Assert.Equal(2, Konstante.kojiEkranOtvoritiGameStone);
		Host.Step(3);
		Assert.Equal(11, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	// Missions (J26): the room's missions button opens the list; a six-second cuddle completes "cuddle for 5 seconds"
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
		Host.PointAt(stomak); Host.MouseDown(); Host.Step();
		Vector3 mis = Input.mousePosition;
		for (int i = 1; i <= 12; i++) { Host.PointAt(mis + new Vector3(i * 3, 0, 0), stomak); Host.Wait(0.5f); }
		Host.MouseUp(); Host.Step();
		Host.Tap("MisijeNotifikacija");
		Assert.True(Active(Row(cuddle5) + "/Aktivno") && !Active(Row(cuddle5) + "/Neaktivno"));
		Assert.Equal("1/1", Progress(cuddle5));
		Assert.Equal("1/5", Progress(pet5));
		Assert.Equal("1/10", Progress("Mission68_Cuddle_your_pet_10_times_today"));
		Assert.True(Active(Row("Mission6_Cuddle_with_your_pet_for_10_seconds") + "/Neaktivno"));
		Assert.Equal(coins, PlayerPrefs.GetInt("brojKoina"));
		AssertNoErrors();
	}
}
