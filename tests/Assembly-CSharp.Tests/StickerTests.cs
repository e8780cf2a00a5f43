/*
 * Exercises the sticker album in scene 11: opening bags, placing stickers, paging, selling and
 * trading duplicates, buying bags, page rewards, the video bag and leaving back to scene 2. Tests
 * seed PlayerPrefs first, through Album and the PlayerPrefsX arrays, then load the album directly
 * or reach it through the main scene's stickers button. Sticker state is read back from the
 * activeStickers, placedStickers and duplicateStickers arrays, whose index is the sticker number.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The sticker album, scene 11.
public class StickerTests : GameTest
{
	/// <summary>
	/// Sets the intro and tutorial keys so the album opens on its pages; without them, as in
	/// FirstVisitsTutorialOpensItsOneBag, the tutorial comes first, with one bag.
	/// </summary>
	static void Album(int bags, int diamonds)
	{
		PlayerPrefs.SetString("OdgledaoIntroIGodine", "aaa");
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetString("StickersTutorialCompleted", "aa");
		PlayerPrefs.SetInt("NeotvoreniStikeri", bags);
		PlayerPrefs.SetInt("brojDijamanata", diamonds);
	}

	/// <summary>
	/// Unlike the room tests' Aktivan this throws when no object of that name exists.
	/// </summary>
	static bool Active(string name) { return Host.Find(name).activeInHierarchy; }
	/// <summary>
	/// Arrays are read with one slot per sticker name and 0 as default, so unset stickers read as
	/// none.
	/// </summary>
	static int[] Prefs(string key) { return PlayerPrefsX.GetIntArray(key, 0, StickersRes.StickersNames.Length); }

	// the main scene; its stickers button opens the album
	static void IzGlavne()
	{
		Load(0);
		Host.LoadFirstScene(2);
		Host.Step(3);
	}

	[Fact]
	public void ChestsBagsOpenPlaceStickersPageSellBuyBagsAndLeave()
	{
		Album(0, 1230);
		// Sticker 1 has two duplicates and sticker 0 none, so only MultiSticker (1) should appear
		// in the multiples list.
		PlayerPrefsX.SetIntArray("duplicateStickers", new[] { 0, 2 });
		IzGlavne();
		Host.Tap("PremiumShopDugme");                   // the second chest brings 10 bags
		Host.Step();
		Host.Tap("DugmeKovceg2");
		Host.Tap("KovceziSoba/CloseDuggme");
		Host.Tap("StikeriSobaDugme");
		Host.Step(2);
		Assert.Equal("10", Find<TextMesh>("NumberOfBags").text);

		Host.Tap("OpenBagButton");
		Host.Step(2);
		Assert.Equal(9, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		Assert.True(Active("OpenBagOfStickers"));
		int[] owned = Prefs("activeStickers");
		// No sticker is owned before the bag is opened, so the owned indices are exactly the bag's
		// four stickers.
		int[] pack = Enumerable.Range(0, owned.Length).Where(i => owned[i] > 0).ToArray();
		Assert.Equal(4, pack.Length);
		Assert.True(Active("OpenBagOfStickers/Position (3)"));
		Host.Tap("CloseOpenedBagButton");

		// Twelve stickers per page: for sticker 17, page = 17 / 12 = 1, so one RightArrow tap.
		int s = pack[0], page = s / 12;
		for (int p = 0; p < page; p++) Host.Tap("RightArrow");
		Assert.True(Active("Page (" + page + ")"));
		Assert.Equal(page, PageInfoDialog.pageInfoNumber);
		Host.Tap("Sticker (" + s + ")");
		Assert.Equal(1, Prefs("placedStickers")[s]);
		Assert.False(Active("Slot (" + s + ")/whiteSquare"));
		if (page > 0)
		{
			Host.Tap("LeftArrow");
			Assert.True(Active("Page (" + (page - 1) + ")"));
		}

		Host.Tap("OpenMultiplesButton");
		Assert.True(Active("MultiSticker (1)"));
		Assert.False(Active("MultiSticker (2)"));
		int coins = Konstante.brojKoina;
		Host.Tap("MultiSticker (1)");
		Assert.True(Active("SellDialog"));
		// Shown as duplicates / 5; selling one leaves 1 and pays 80 coins.
		Assert.Equal("2/5", Host.Find("SellDialog/Count").GetComponent<TextMesh>().text);
		Host.Tap("SellOneForCoinsButton");
		Assert.Equal(1, Prefs("duplicateStickers")[1]);
		Assert.Equal(coins + 80, PlayerPrefs.GetInt("brojKoina"));
		Host.Tap("CloseMultiplesButton");

		Host.Tap("ShopButton");
		Host.Tap("ShopBags1");
		// After ShopBags1, 10 diamonds and 10 bags are left; ShopBags2 then changes neither and
		// opens the coin and diamond shop with diamondsShop set.
		Assert.Equal(10, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(10, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		Host.Tap("CloseShopButton");
		Host.Tap("ShopButton");
		Host.Tap("ShopBags2");
		Assert.Equal(10, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(10, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		Assert.True(Active("ShopZaKoineIDijamante"));
		Assert.True(Konstante.diamondsShop);
		AssertNoErrors();
	}

	[Fact]
	public void FirstVisitsTutorialOpensItsOneBag()
	{
		Load(11);
		Assert.Equal("1", Find<TextMesh>("NumberOfBags").text);
		Host.Tap("CloseTutorial1");
		Host.Tap("CloseTutorial2");
		Assert.True(Active("OpenBagOfStickers"));
		Assert.Equal(0, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		AssertNoErrors();
	}

	[Fact]
	public void FiveDuplicatesTradeForAPackFewerShowTheInfoEscapeGoesBack()
	{
		Album(0, 0);
		// Sticker 0 has 5 duplicates and sticker 1 has 4; a trade needs 5, so sticker 1 gets the
		// info dialog and keeps its 4.
		PlayerPrefsX.SetIntArray("duplicateStickers", new[] { 5, 4 });
		Load(11);
		Host.Tap("OpenMultiplesButton");
		Host.Tap("MultiSticker (1)");
		Host.Tap("TradeAPackButton");
		Assert.True(Active("DuplicatesInfoDialog"));
		Assert.Equal(4, Prefs("duplicateStickers")[1]);
		Host.Tap("CloseDuplicatesInfoButton");
		Host.Tap("CloseSellDialogButton");

		Host.Tap("MultiSticker (0)");
		Host.Tap("TradeAPackButton");
		Assert.True(Active("GotInATrade"));
		Assert.Equal(0, Prefs("duplicateStickers")[0]);
		Host.Tap("ShowTradedForButton");
		Host.Wait(3f);
		Assert.Equal(4, Prefs("activeStickers").Count(n => n > 0));
		Assert.True(Active("GotInATrade/Position (0)"));
		// All four traded stickers are new, since none was owned before.
		Assert.Equal(4, Enumerable.Range(0, 4).Count(k => Active("GotInATrade/Position (" + k + ")/New")));

		// Each Escape closes one layer: the trade result, then the multiples, then the album
		// itself, which leaves through the Loader.
		Host.Key(KeyCode.Escape);
		Assert.False(Active("GotInATrade"));
		Host.Key(KeyCode.Escape);
		Assert.True(Active("MainPages") && !Active("Multiples"));
		Host.Key(KeyCode.Escape);
		Assert.True(Active("Loader"));
		AssertNoErrors();
	}

	[Fact]
	public void LastStickerCompletesThePageNoBagShowsTheEmptyScreenCloseLeaves()
	{
		Album(0, 0);
		int[] owned = new int[12], placed = new int[12];
		// All twelve stickers of page 0 are owned; stickers 0 to 10 are placed and sticker 11 is
		// not.
		for (int i = 0; i < 12; i++) { owned[i] = 1; placed[i] = i < 11 ? 1 : 0; }
		PlayerPrefsX.SetIntArray("activeStickers", owned);
		PlayerPrefsX.SetIntArray("placedStickers", placed);
		Load(11);

		// With no bags and no video announced, the empty-bag screen opens.
		Host.Tap("OpenBagButton");
		Assert.True(Active("OpenBagEmpty"));
		Assert.False(Active("OpenBagOfStickers"));
		Host.Tap("CloseOpenedBagEmptyButton");

		Host.Tap("Paketic");
		Assert.True(Active("PageInfoDialog/Info (0)"));
		Host.Tap("ClosePageInfoButton");

		Host.Tap("Sticker (11)");
		// Placing the twelfth sticker marks page 0 complete and gives one bag as its reward.
		Assert.True(PlayerPrefs.HasKey("PageCompleted0"));
		Assert.Equal(1, PlayerPrefs.GetInt("NeotvoreniStikeri"));
		Assert.True(Active("SpecialRewardsDialog"));
		Host.Tap("OkSpecialRewardButton");
		Assert.False(Active("SpecialRewardsDialog"));
		Assert.True(Active("PageCompletedDialog"));
		Host.Tap("ClaimRewardButton");
		Assert.False(Active("PageCompletedDialog"));

		Host.Tap("Paketic");
		// Once the page is complete, Paketic no longer opens the page info dialog.
		Assert.False(Active("PageInfoDialog"));

		Host.Tap("CloseButton");
		Host.Wait(1f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		AssertNoErrors();
	}

	[Fact]
	public void StickersButtonOpensTheAlbumAVideoBagIsPaidOnlyOnTheCallbackCloseGoesBack()
	{
		Album(0, 0);
		IzGlavne();
		Host.Tap("StikeriSobaDugme");
		Host.Step(2);
		Assert.Equal(11, SceneManager.GetActiveScene().buildIndex);

		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");
		Host.Tap("OpenBagButton");
		Assert.True(Active("OpenBagWatchVideo"));
		Host.Tap("WatchVideoButton");
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "PustiVideoReklame" && (string)c.Args[0] == "surprise_egg");
		// Five frames without the callback must not open the bag or give any stickers.
		Host.Step(5);
		Assert.False(Active("OpenBagOfStickers"));
		Assert.Equal(0, Prefs("activeStickers").Count(n => n > 0));

		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Step(2);
		Assert.True(Active("OpenBagOfStickers"));
		Assert.Equal(4, Prefs("activeStickers").Count(n => n > 0));
		// The video bag gives four stickers without touching the unopened-bag count, which stays
		// 0.
		Assert.Equal(0, PlayerPrefs.GetInt("NeotvoreniStikeri"));

		Host.Tap("CloseOpenedBagButton");
		Host.Tap("CloseButton");
		Host.Wait(1f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		AssertNoErrors();
	}
}
