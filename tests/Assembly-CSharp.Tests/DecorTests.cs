/*
 * Drives the main scene through the shared test host by tapping named objects, and checks the
 * results through which objects are active, the texts shown and the saved PlayerPrefs keys for
 * coins, diamonds, purchase times, selections and bought items. Each test seeds those prefs before
 * loading, and steps or waits game time where timers or animations must run. Each test ends with
 * AssertNoErrors. The tests cover the decor screens of four rooms, dress-up with its currency
 * exchange and special-item dialogs, and the level-up reward with its video bonus.
 */
using System;
using UnityEngine;
using Xunit;

// Decorating the rooms, and the level-up dialog with its rewards, in the main scene.
public class DecorTests : GameTest
{
	/// <summary>
	/// Seeds a saved game, then opens the main scene and its living-room decor screen with the
	/// first item selected. The assert makes a failure to open show up here rather than in a later
	/// lookup.
	/// </summary>
	static void OpenLivingRoomDecor(int coins, int diamonds)
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("brojKoina", coins);
		PlayerPrefs.SetInt("brojDijamanata", diamonds);
		Load(2);
		Host.Tap("DecorDugme");
		Assert.True(Host.Find("4DecorDnevna").activeInHierarchy);
	}

	/// <summary>
	/// Reads activeSelf of the named child under the living room's SelectButtons; activeSelf
	/// ignores the parents, so the state can still be read while the screen is hidden.
	/// </summary>
	static bool State(string state) { return Host.Find("4DecorDnevna/SelectButtons/" + state).activeSelf; }

	[Fact]
	public void LivingRoomDecor_BrowseBuyForCoinsSkipTimerWithDiamondsSelect_LockedStaysLocked()
	{
		OpenLivingRoomDecor(350, 20);
		Assert.True(State("Selected"));

		// Item 1 is for sale at 300 coins.
		Host.Tap("DnevnaStrelicaDesno");
		Assert.True(State("Buy"));
		Assert.Equal("300", Host.Find("SelectButtons/Buy/Cena").GetComponent<TextMesh>().text);
		Assert.Equal("Items 101", Host.Find("DnevnaImeElementa").GetComponent<TextMesh>().text);

		// The tap goes to SelectButtons itself, so the same object buys, skips or selects
		// depending on which state child is active. Here 350 − 300 leaves 50 coins, the purchase
		// time is stored, and skipping the timer is offered for 10 diamonds.
		Host.Tap("SelectButtons");
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(State("Timer"));
		Assert.True(PlayerPrefs.HasKey("TimeOfPurchaseDnevna1"));
		Assert.Equal("10", Host.Find("SelectButtons/Timer/Dijamanti").GetComponent<UnityEngine.UI.Text>().text);

		// Skipping the timer takes 20 − 10, leaving 10 diamonds. The item is selected at once, so
		// furniture object 1 shows and object 0 hides.
		Host.Tap("SelectButtons");
		Assert.Equal(10, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(State("Selected"));
		Assert.True(Host.Find("DnevnaNamestaj1").activeSelf);
		Assert.False(Host.Find("DnevnaNamestaj0").activeSelf);

		// Item 2 needs level 5; tapping it changes neither the state nor the 50 coins.
		Host.Tap("DnevnaStrelicaDesno");
		Assert.True(State("LockedUntilLevel"));
		Assert.Equal("5", Host.Find("SelectButtons/LockedUntilLevel/Level").GetComponent<TextMesh>().text);
		Host.Tap("SelectButtons");
		Assert.True(State("LockedUntilLevel"));
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));

		// Leaving the screen saves the choice: dnevnaActive0 holds the selected index 1, and of
		// the three bought flags only item 1's is set.
		Host.Tap("DnevnaExitDugme");
		Assert.False(Host.Find("4DecorDnevna").activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("dnevnaActive0"));
		Assert.Equal(new[] { false, true, false }, PlayerPrefsX.GetBoolArray("boughtDnevna0", false, 3));
		AssertNoErrors();
	}

	[Fact]
	public void LivingRoomDecor_NotEnoughCoinsOrDiamonds_OpensNotEnoughCoinsAndTakesNothing()
	{
		// 100 coins is 200 short of the 300 price. At the rate the exchange tests show (2 diamonds
		// for 100 coins) that would take 4 diamonds, more than the 2 held. So the not-enough
		// dialog opens, and neither the counts nor the purchase time change.
		OpenLivingRoomDecor(100, 2);
		Host.Tap("DnevnaStrelicaDesno");
		Host.Tap("SelectButtons");
		Assert.True(State("Buy"));
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.False(PlayerPrefs.HasKey("TimeOfPurchaseDnevna1"));
		Assert.True(Host.Find("10.NotEnoughCoinsDijalog").activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void LivingRoomDecor_TimerRunsOut_ItemBecomesSelectableForFree()
	{
		// With no diamonds the timer can't be skipped, so it has to run out.
		OpenLivingRoomDecor(350, 0);
		Host.Tap("DnevnaStrelicaDesno");
		Host.Tap("SelectButtons");
		Assert.True(State("Timer"));

		// the hour of the timer has passed on the device's clock
		PlayerPrefs.SetString("TimeOfPurchaseDnevna1", DateTime.Now.AddHours(-2).ToBinary().ToString());
		// Waiting just over a second of game time lets the open screen pick up the backdated
		// purchase time before its state is read.
		Host.Wait(1.1f);
		Assert.True(State("Select"));
		// Selecting after the timer costs nothing: the diamonds stay at 0 and the coins stay at
		// the 50 left after the purchase.
		Host.Tap("SelectButtons");
		Assert.True(State("Selected"));
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		AssertNoErrors();
	}

	/// <summary>
	/// Kitchen is screen 5 and bathroom screen 6. The screen's object name is built from the screen
	/// number, "Decor" and the room, and each room keeps its own purchase-time key.
	/// </summary>
	[Theory]
	[InlineData(5, "Kuhinja", "TimeOfPurchaseKuhinja1")]
	[InlineData(6, "Kupatilo", "TimeOfPurchaseKupatilo1")]
	public void KitchenAndBathroomDecor_BuyThroughTheExchangeStartsTheRoomsOwnTimer(int screen, string room, string timerKey)
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("brojKoina", 200);
		PlayerPrefs.SetInt("brojDijamanata", 5);
		Load(2);
		Host.Tap(room + "SobaDugme");
		Host.Tap("DecorDugme");                    // the room's own decor button
		Host.Step(2);
		string ekran = screen + "Decor" + room;
		Assert.True(Host.Find(ekran + "/SelectButtons/Selected").activeInHierarchy);
		Host.Tap(room + "StrelicaDesno");
		Assert.True(Host.Find(ekran + "/SelectButtons/Buy").activeSelf);
		Host.Tap(ekran + "/SelectButtons");        // 100 coins short: 2 diamonds make them up
		Assert.Equal("2", Host.Find("30.MenjacnicaDijalog/DiamondsText").GetComponent<UnityEngine.UI.Text>().text);
		// Accepting the exchange pays the 300 price with the 200 coins plus 2 diamonds, leaving 0
		// coins and 5 − 2 = 3 diamonds. The purchase then starts the room's timer.
		Host.Tap("BuyDugme");
		Assert.False(Host.Find("30.MenjacnicaDijalog").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(3, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(Host.Find(ekran + "/SelectButtons/Timer").activeSelf);
		Assert.True(PlayerPrefs.HasKey(timerKey));
		Host.Tap(room + "ExitDugme");
		Assert.False(Host.Find(ekran).activeInHierarchy);
		AssertNoErrors();
	}

	[Fact]
	public void BedroomDecor_KeepsItsOwnTimer_AndItsBannerOpensTheBedroom()
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("brojKoina", 350);
		Load(2);
		Host.Tap("SpavacaSobaDugme");
		Host.Tap("DecorDugme");
		Host.Step(2);
		Host.Tap("SpavacaStrelicaDesno");
		// 350 coins pay for bedroom item 1 outright. Only the bedroom's purchase-time key is
		// written, not the living room's.
		Host.Tap("7DecorSpavaca/SelectButtons");
		Assert.True(Host.Find("7DecorSpavaca/SelectButtons/Timer").activeSelf);
		Assert.True(PlayerPrefs.HasKey("TimeOfPurchaseSpavaca1"));
		Assert.False(PlayerPrefs.HasKey("TimeOfPurchaseDnevna1"));

		// two seconds of the hour are left when the player leaves: the banner comes down a few seconds later
		PlayerPrefs.SetString("TimeOfPurchaseSpavaca1", DateTime.Now.AddSeconds(2 - 3600).ToBinary().ToString());
		// AddSeconds(2 − 3600) makes the purchase 3598 s old, and the screen is closed before
		// those 2 s run out.
		Host.Tap("SpavacaExitDugme");
		Assert.False(Host.Find("7DecorSpavaca").activeInHierarchy);
		// Six seconds cover the 2 s left with margin. By then the banner's Animator has last
		// received spustiAnim, and tapping the banner reopens the bedroom's decor screen.
		Host.Wait(6f);
		Assert.Equal("spustiAnim", Find<Animator>("SobaNotifikacija").LastTrigger);
		Host.Tap("SobaNotifikacija");
		Assert.True(Host.Find("7DecorSpavaca").activeInHierarchy);
		AssertNoErrors();
	}

	[Fact]
	public void DressUp_BrowseBuyWear_ShortCoinsExchanged_LockedEyesStayLocked_OutfitSavedOnExit()
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("brojKoina", 500);
		PlayerPrefs.SetInt("brojDijamanata", 5);
		Load(2);
		Host.Tap("DressUpDugme");
		Assert.True(Host.Find("10ChangeDressUp").activeInHierarchy);
		Assert.True(Host.Find("10ChangeDressUp/SelectButtons/Selected").activeSelf);

		Host.Tap("DressUpStrelicaDesno");
		Assert.True(Host.Find("10ChangeDressUp/SelectButtons/Buy").activeSelf);
		// The first dress item costs 200, so 500 − 200 leaves 300. The item is worn at once and
		// saved as characterActive0 = 1.
		Host.Tap("10ChangeDressUp/SelectButtons");
		Assert.Equal(300, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Host.Find("10ChangeDressUp/SelectButtons/Selected").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive0"));

		Host.Tap("DressUpStrelicaDesno");
		Assert.True(Host.Find("10ChangeDressUp/SelectButtons/LockedUntilLevel").activeSelf);
		// Item 2 is locked by level; tapping it leaves the coins at 300 and the worn item at 1.
		Host.Tap("10ChangeDressUp/SelectButtons");
		Assert.Equal(300, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive0"));

		Host.Tap("DuggmeKategorijeNaocare");
		Assert.True(Host.Find("10ChangeDressUp/SelectButtons/Buy").activeSelf);
		// The glasses also cost 200, taking the coins from 300 to 100, and their part shows at
		// once.
		Host.Tap("10ChangeDressUp/SelectButtons");
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Host.Find("GlassesDeo1").activeSelf);

		Host.Tap("DuggmeKategorijeKrzna");          // 100 coins short: the exchange takes them all and 2 diamonds
		Host.Tap("10ChangeDressUp/SelectButtons");
		// The exchange pays for the fur with the last 100 coins and 2 diamonds, leaving 0 coins
		// and 3 diamonds. It also sets characterActive1 to 1.
		Host.Tap("BuyDugme");
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(3, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive1"));

		// Exit saves the outfit string and the bought flags of the first category: items 0 and 1
		// are owned, and the locked item 2 is not.
		Host.Tap("DressUpExitDugme");
		Assert.False(Host.Find("10ChangeDressUp").activeInHierarchy);
		Assert.Equal("1#1#0#0#1#0#0#1", PlayerPrefs.GetString("PoslatoNaFirebase"));
		Assert.Equal(new[] { true, true, false }, PlayerPrefsX.GetBoolArray("boughtCharacter0", false, 3));
		AssertNoErrors();
	}

	[Fact]
	public void DressUp_GameStoneAndInstallGameItemsOpenTheirDialogs_TheChestUnlocksItsItem()
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		// The diamonds are enough to pay for the premium chest later in the test.
		PlayerPrefs.SetInt("brojDijamanata", 1500);
		Load(2);
		Host.Tap("DressUpDugme");
		Host.Tap("DuggmeKategorijeKapeKose");                    // hats: one to buy, then one of each kind
		foreach (string dijalog in new[] { "14.DijalogZaGameStone", "13.DijalogZaInstallGame" })
		{
			Host.Tap("DressUpStrelicaDesno");
			Host.Tap("10ChangeDressUp/SelectButtons");
			Assert.True(Host.Find(dijalog).activeSelf);
			Host.Tap(dijalog + "/xDugme");
		}
		Host.Tap("DressUpStrelicaDesno");
		Assert.True(Host.Find("10ChangeDressUp/SelectButtons/Premium").activeSelf);
		Host.Tap("10ChangeDressUp/SelectButtons");               // the premium shop: its chest for diamonds
		Host.Tap("DugmeKovceg2");
		Host.Tap("KovceziSoba/CloseDuggme");
		// The chest's item is recorded at index 4 of boughtCharacter5, while the items passed over
		// stay unbought; only index 0 is set besides it.
		Assert.Equal(new[] { true, false, false, false, true }, PlayerPrefsX.GetBoolArray("boughtCharacter5", false, 5));
		AssertNoErrors();
	}

	[Fact]
	public void LevelUp_RewardOnce_AndOnceMoreAfterTheVideo()
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("brojKoina", 0);
		PlayerPrefs.SetInt("brojDijamanata", 2);
		PlayerPrefs.SetInt("TrenutniPoeni", 99);                 // the last session's points: one short of level 2
		PlayerPrefs.SetInt("velicinaModela", 5);
		Load(0);
		Host.Send("Komunikacija", "PodesiJezik", "Engleski");
		Host.LoadFirstScene(2);
		Host.Step(3);
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.2f);
		Host.Tap("KovcegPotionsKolider");                        // the hungry potion's points for 2 diamonds
		Host.Tap("DugmePotionHungry");
		Host.Wait(6f);
		// 99 saved points plus the potion's points reach level 2 within the six seconds. The first
		// reward takes the coins from 0 to 100, and its 2 diamonds replace the 2 spent on the
		// potion.
		Assert.Equal(2, Konstante.level);
		Assert.True(Host.Find("NoviLevelUp").activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, PlayerPrefs.GetInt("brojDijamanata"));

		Host.Tap("DoubleCoinsAndDiamondsVideoDugme");
		// Tapping the video button alone pays nothing. The reward is given again only when the
		// OdgledaoVideoReklame message arrives through Komunikacija: coins go from 100 to 200 and
		// diamonds from 2 to 4, and the dialog closes.
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(4, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.False(Host.Find("NoviLevelUp").activeSelf);
		AssertNoErrors();
	}
}
