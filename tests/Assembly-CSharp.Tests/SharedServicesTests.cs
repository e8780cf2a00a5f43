using System.IO;
using UnityEngine;
using Xunit;

// Coins, missions, points and level-up, screenshots, in the main scene as the
// player builds it.
public class SharedServicesTests : GameTest
{
	static LevelKontroler Level => Find<LevelKontroler>("LevelKontroler");

	// scene 0, then the main scene past the fake loader, with a full-grown pet (no growing on a level-up)
	static void Glavna()
	{
		// Set before Load(0), so scene 0 already sees them.
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("velicinaModela", 5);
		Load(0);
		Host.LoadFirstScene(2);
		Host.Step(3);
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.2f);
	}

	// the new-level dialog is open; its close button works once the animation is over
	static void ZatvoriLevelUp()
	{
		Assert.True(Host.Find("NoviLevelUp").activeSelf);
		Host.Wait(4f);
		Host.Tap("xDugmeNoviDialogLevelUp");
		Host.Step(2);
		Assert.False(Host.Find("NoviLevelUp").activeSelf);
	}

	[Fact]
	public void LevelUpAt29OpensTheLevelUpDialogAndLevel30GoesOn()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 29);
		Glavna();
		// 1300 points are enough to go from 29 to 30, and 1600 more to go from 30 to 31.
		Level.PovecajPoene(1300);
		Host.Wait(6f);
		Assert.Equal(30, Konstante.level);
		Assert.Equal(30, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal("30", Level.levelNumberText.text);

		// ProveriPoene indexed its 29 thresholds at level 30 and threw, so no player got past 30.
		ZatvoriLevelUp();
		Level.PovecajPoene(1600);
		Host.Wait(6f);
		Assert.Equal(31, Konstante.level);
		Assert.Equal(31, PlayerPrefs.GetInt("TrenutniLevel"));
		AssertNoErrors();
	}

	[Fact]
	public void MissionsCountTheWayTheirNamesSay()
	{
		Glavna();
		var misije = MisijeGlavnaKontrola.kontrolaMisija;

		// Level up 3 / 5 times: each closing of the new-level dialog counts once.
		for (int i = 0; i < 3; i++)
		{
			Level.PovecajPoene(1300);
			Host.Wait(6f);
			ZatvoriLevelUp();
		}
		// Three level-ups finish the 3-times mission and leave the 5-times mission at 3 of 5.
		Assert.True(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission3_Level_up_3_times));
		Assert.False(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times));
		Assert.Equal(3, misije.VratiNapredak(MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times));

		// Petting the belly for 6 seconds, 5 times today: counts for 5 seconds, not for 10.
		GameObject stomak = Host.Find("StomakKol");
		for (int i = 0; i < 5; i++)
		{
			Host.PointAt(stomak); Host.MouseDown(); Host.Step();
			Vector3 mis = Input.mousePosition;
			// Twelve 3-pixel moves, 0.5 s apart, hold a moving stroke for 6 s. Each pass counts as
			// one cuddle.
			for (int k = 1; k <= 12; k++) { Host.PointAt(mis + new Vector3(k * 3, 0, 0), stomak); Host.Wait(0.5f); }
			Host.MouseUp(); Host.Wait(1f);
		}
		Assert.True(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission23_Cuddle_your_pet_for_5_seconds));
		Assert.False(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission6_Cuddle_with_your_pet_for_10_seconds));
		Assert.True(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission57_Pet_your_little_monster_5_times_today));
		Assert.Equal(5, misije.VratiNapredak(MisijeGlavnaKontrola.imeZadatka.Mission68_Cuddle_your_pet_10_times_today));

		// Kept in PlayerPrefs for the next session.
		Assert.Equal(1, PlayerPrefs.GetInt("Misija3Ispunjen"));
		AssertNoErrors();
	}

	// The fridge's food for diamonds (coins: PetRoomTests): the price is taken only when the balance covers it.
	[Fact]
	public void FridgeFoodForDiamondsIsBoughtOnlyWhenTheyCoverIt()
	{
		// Hrana6 costs 2 diamonds: 3 - 2 leaves 1, which cannot pay for a second one.
		PlayerPrefs.SetInt("brojDijamanata", 3);
		Glavna();
		Host.Tap("KuhinjaSobaDugme");
		Host.Tap("FriziderDugme");
		Host.Tap("Hrana6");
		Assert.Equal(1, PlayerPrefs.GetInt("brojDijamanata"));
		Host.Tap("Hrana6");
		Assert.Equal(1, PlayerPrefs.GetInt("brojDijamanata"));
		// Dialog 10 is the not-enough-currency dialog.
		Assert.True(Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane").dijalozi.dijaloziSvi[10].activeSelf);
		Host.Tap("xDugmeFoodShop");
		// Only the first purchase reached drinks slot 6.
		Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8)[6]);
		AssertNoErrors();
	}

	// The tooth-brushing room's screenshot button: its buttons are hidden for the shot and back after it, the photo
	// lands in persistentDataPath.
	[Fact]
	public void ScreenshotFromTheToothRoomSavesAPhoto()
	{
		Glavna();
		Host.Tap("KupatiloSobaDugme");
		Host.Tap("Lavaboi_Ogledala");
		GameObject dugme = Host.Find("ScreenshotDugme");
		Host.Tap(dugme);
		Assert.False(dugme.activeSelf);
		Host.Wait(1f);
		Assert.True(File.Exists(Path.Combine(dataPath, "MyBestFriendAnna", "Photo01.png")));
		// The first photo: the counter is 1 and the file is Photo01.
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(dugme.activeSelf);
		AssertNoErrors();
	}
}
