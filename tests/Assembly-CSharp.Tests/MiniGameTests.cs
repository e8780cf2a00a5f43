using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Prefs = UnityEngine.PlayerPrefs;

// The mini-games Draw Lines (9), Catch the Cake (7) and Connect (4) with their HUD, pause, revive and
// end screens. Draw Lines and Connect are played on the player's stand-in boards.
public class MiniGameTests : GameTest
{
	// Enters a mini-game with scene 0's persistent Komunikacija alive.
	static void Udji(int scena)
	{
		Load(0);
		Host.LoadFirstScene(scena);
		Host.Step(3);
	}

	static bool Aktivan(string ime) { return Host.Find(ime) != null && Host.Find(ime).activeInHierarchy; }
	static string Tekst(string ime) { return Find<TextMesh>(ime).text; }
	static bool Android(string metod, string arg)
	{
		return AndroidJavaObject.Calls.Any(c => c.Method == metod && c.Args.Length > 0 && (string)c.Args[0] == arg);
	}

	// Joins both pairs of Draw Lines' dots, level after level.
	static void Spoji(int nivoa)
	{
		for (int i = 0; i < nivoa; i++)
			foreach (int t in new[] { 1, 3 })
				Host.Drag("Tacka" + t, "Tacka" + (t + 1));
	}

	// a tile of the main scene's menu loads its game, and leaving the game brings the menu back; a tired pet
	// gets the too-tired dialog instead of a game and stays in the main scene.
	[Fact]
	public void Menu_TileLoadsGame_BackToMenu_TiredPetGetsDialog()
	{
		Prefs.SetFloat("EnergijaSpavacaSoba", 11f);              // the last session left the pet nearly tired
		Load(0);
		Host.LoadFirstScene(2);
		Host.Step(3);
		Host.Tap("MiniGamesDugme");
		Assert.True(Aktivan("4MiniGamesScreenController"));
		Host.Tap("MiniGamesDugme3");
		Host.Wait(0.5f);
		Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);

		Host.Tap("PocetniObjekat");
		Host.Wait(16f);
		Host.Tap("QuitDugme");
		Host.Wait(1f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Aktivan("4MiniGamesScreenController"));

		Host.Wait(41f);                                           // a point of sleep energy each 20 s: under 10 it is tired
		Host.Tap("MiniGamesDugme1");
		Host.Wait(0.5f);
		Assert.True(Aktivan("9.ToTiredDijalog"));
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Host.Tap("xDugmeToTired");
		Assert.False(Aktivan("9.ToTiredDijalog"));
	}

	// a drag joins a dot to its pair only (the first drag starts the timer); both pairs joined win the level
	// (points and coins on the HUD) and the next one starts. The time runs out without a video to offer: the end
	// screen keeps the coins and the high score and counts the game for the Draw Lines missions; Quit leaves for the
	// main scene with the winnings cleared.
	[Fact]
	public void DrawLines_LevelsWon_TimeRunsOut_CoinsAndHighScoreKept_QuitToMainScene()
	{
		Udji(9);
		int koina = Prefs.GetInt("brojKoina");
		Host.Drag("Tacka1", "Tacka3");
		Host.Drag("Tacka3", "Tacka4");
		Assert.False(Aktivan("PocetniObjekat"));
		Assert.Equal("0", Tekst("PoeniTxt"));
		Host.Drag("Tacka1", "Tacka2");
		Assert.Equal("10", Tekst("PoeniTxt"));
		Assert.Equal("5", Tekst("NovciciTxt"));
		Host.Drag("Tacka1", "Tacka2");
		Assert.Equal("10", Tekst("PoeniTxt"));
		Spoji(1);
		Host.Wait(13f);
		Assert.False(Aktivan("KrajIgriceDrawLines"));
		Host.Wait(2f);
		Assert.True(Aktivan("KrajIgriceDrawLines"));
		Assert.False(Aktivan("HUD"));
		Assert.Equal(koina + 10, Prefs.GetInt("brojKoina"));
		Assert.Equal(20, Prefs.GetInt("scoreDrawLines"));
		Assert.Equal("10", Tekst("NovcicTxt"));
		Assert.Equal(1, Prefs.GetInt("Misija28"));

		Host.Tap("QuitDugme");
		Host.Wait(1f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(0, SelectLevelManualy.brojOsvojenihNovcica);
	}

	// pause stops the timer and the board, resume runs them on.
	[Fact]
	public void DrawLines_PauseStopsTimer_ResumeRunsIt()
	{
		Udji(9);
		Host.Tap("PocetniObjekat");
		Host.Wait(1f);
		Host.Tap("PauseDugme");
		Assert.True(Aktivan("PauseEkran"));
		Assert.False(GameManager.isRunning);
		float sekunde = NoviTajmer.sekundeDoKraja;
		Host.Wait(3f);
		Assert.Equal(sekunde, NoviTajmer.sekundeDoKraja);
		Spoji(1);
		Assert.Equal("0", Tekst("PoeniTxt"));

		Host.Tap("ResumeDugme");
		Assert.False(Aktivan("PauseEkran"));
		Assert.True(Aktivan("HUD"));
		Assert.True(GameManager.isRunning);
		Host.Wait(1f);
		Assert.True(NoviTajmer.sekundeDoKraja < sekunde - 0.5f);

		Host.Tap("PauseDugme");                                   // a restart from the pause waits for the first tap again
		Host.Tap("RestartDugme");
		Host.Step(3);
		Assert.True(Aktivan("PocetniObjekat"));
		sekunde = NoviTajmer.sekundeDoKraja;
		Host.Wait(1f);
		Assert.Equal(sekunde, NoviTajmer.sekundeDoKraja);
	}

	// with coins won and a video to offer, the revive screen asks for it; nothing is given until the game's own
	// callback, which starts a new round with the winnings kept; that round's end screen pays them all.
	[Fact]
	public void DrawLines_ReviveForVideo_PaidOnlyOnCallback_SecondRoundPays()
	{
		Udji(9);
		int koina = Prefs.GetInt("brojKoina");
		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");
		Host.Tap("PocetniObjekat");
		Host.Wait(16f);
		Assert.True(Aktivan("KrajIgriceDrawLines"));
		Host.Tap("RestartDugme");
		Host.Step(3);
		Spoji(1);
		Host.Wait(16f);
		Assert.True(Aktivan("RevievEkranPrvi"));
		Host.Tap("YesDugme");
		Assert.True(Android("PustiVideoReklame", "minigames"));
		Assert.True(Aktivan("RevievEkranPrvi"));

		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Step(3);
		Assert.True(Aktivan("PocetniObjekat"));
		Assert.False(Aktivan("RevievEkranPrvi"));
		Assert.Equal("5", Tekst("NovciciTxt"));
		Assert.True(NoviTajmer.sekundeDoKraja > 13f);

		Spoji(1);
		Host.Wait(16f);
		Host.Tap("NoDugme");
		Host.Step();
		Assert.True(Aktivan("KrajIgriceDrawLines"));
		Assert.Equal(koina + 10, Prefs.GetInt("brojKoina"));
		Assert.Equal(20, Prefs.GetInt("scoreDrawLines"));
	}

	// declining the revive with 50 coins or more offers double coins for a video; the video doubles them.
	[Fact]
	public void DrawLines_DoubleCoinsScreen_VideoDoublesCoins()
	{
		Udji(9);
		int koina = Prefs.GetInt("brojKoina");
		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");
		Spoji(10);
		Host.Wait(16f);
		Host.Tap("NoDugme");
		Assert.True(Aktivan("RevievEkranDrugi"));
		Assert.Equal("100", Tekst("CoinsText"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Host.Step(2);
		Assert.True(Aktivan("KrajIgriceDrawLines"));
		Assert.Equal(koina + 100, Prefs.GetInt("brojKoina"));
	}

	// Throws a cake at the named target's place.
	static void Baci(string cilj, float sekunde = 1.5f)
	{
		Host.Tap(cilj);
		Host.Wait(sekunde);
	}

	// after the tutorial a cake thrown at a monkey is caught (a point, a coin); pause stops the monkeys;
	// a cake thrown aside misses and, with no video, ends the game: the coins and the high score are kept; a
	// restart skips the tutorial.
	[Fact]
	public void CatchTheCake_CatchPauseMiss_EndKeepsCoinsAndHighScore_Restart()
	{
		Udji(7);
		int koina = Prefs.GetInt("brojKoina");
		Assert.True(Aktivan("TutorijalEkran"));
		Host.Tap("xDugmeTutEkran");
		Baci("MajmunDole");
		Assert.Equal(1, kontrolaMajmuni.scoreBroj);
		Assert.Equal("1", Tekst("CoinsTxt"));

		Host.Tap("PauseDugme");
		Assert.True(Aktivan("PauzaEkran"));
		Vector3 majmun = Host.Find("MajmunGore").transform.position;
		Host.Wait(1f);
		Assert.Equal(majmun, Host.Find("MajmunGore").transform.position);
		Host.Tap("ResumeDugme");
		Assert.True(Aktivan("IgraEkran"));

		Baci("GranicaDesno");
		Assert.True(Aktivan("KrajIgreEkran"));
		Assert.Equal(koina + 1, Prefs.GetInt("brojKoina"));
		Assert.Equal(1, Prefs.GetInt("ScoreMajmuni"));
		Assert.Equal("1 PT", Tekst("HighScoreTXT"));
		Host.Wait(0.5f);
		Host.Tap("RestartDugme");
		Host.Step(3);
		Assert.True(Aktivan("IgraEkran"));
		Assert.Equal(0, kontrolaMajmuni.scoreBroj);
	}

	// Mission 7 counts the cakes caught in a row across the cakes (its counter was on each cake); bombs let
	// past don't break the row. A miss does, and missions 49 and 60 keep the longest row, not all catches.
	[Fact]
	public void CatchTheCake_Mission7_ThirtyCakesInARow()
	{
		Udji(7);
		Host.Tap("xDugmeTutEkran");
		for (int i = 0; i < 60 && KretanjeBanana.brojPogodjenih < 29; i++)
			Baci(kontrolaMajmuni.aktivnaBomba ? "GranicaDesno" : "MajmunDole");
		Assert.Equal(29, KretanjeBanana.brojPogodjenih);
		Assert.Equal(0, Prefs.GetInt("Misija7Ispunjen"));
		if (kontrolaMajmuni.aktivnaBomba) Baci("GranicaDesno");
		Baci("MajmunDole");
		Assert.Equal(1, Prefs.GetInt("Misija7Ispunjen"));
		Assert.True(Aktivan("IgraEkran"));
		if (kontrolaMajmuni.aktivnaBomba) Baci("GranicaDesno");
		Baci("GranicaDesno");
		Host.Wait(0.5f);
		Host.Tap("RestartDugme");
		Host.Step(3);
		Baci("MajmunDole");
		Assert.Equal(30, Prefs.GetInt("Misija49"));
	}

	// a miss with a video to offer brings the revive screen, paid only on the game's own callback.
	[Fact]
	public void CatchTheCake_ReviveForVideo_PaidOnlyOnCallback()
	{
		Udji(7);
		Host.Tap("xDugmeTutEkran");
		Baci("MajmunDole");
		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");
		Baci("GranicaDesno");
		Assert.True(Aktivan("ReviveEkranPrvi"));
		Host.Tap("YesDugme");
		Assert.True(Android("PustiVideoReklame", "minigames"));
		Assert.True(Aktivan("ReviveEkranPrvi"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "");
		Assert.True(Aktivan("IgraEkran"));
		Assert.Equal(1, kontrolaMajmuni.scoreBroj);
	}

	// the shared pause screen turns the sound off, resumes and restarts the round from 0; a tap on a square, then
	// on another of its type, scores and wins a coin, one of another type doesn't; after 3 moves the round ends by
	// itself: Connect's end keeps the coins and the high score; the double-coins purchase stays unpaid until the
	// store's own callback, which pays the coins once more.
	[Fact]
	public void Connect_PauseSound_EndKeepsCoins_DoubleCoinsPaidOnPurchase()
	{
		Udji(4);
		Host.Tap("Kvadrat1");
		Host.Tap("Kvadrat2");
		Host.Tap("PauseDugme");
		Host.Tap("SoundOnOffDugme");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(2, Prefs.GetInt("MuzikaOn"));
		Host.Tap("ResumeDugme");
		Assert.True(Aktivan("HUD"));
		Assert.False(Aktivan("PauseEkran"));
		Host.Tap("PauseDugme");
		Host.Tap("RestartDugme");
		Host.Step(3);

		int koina = Prefs.GetInt("brojKoina");
		foreach (string kvadrat in new[] { "Kvadrat1", "Kvadrat2", "Kvadrat1", "Kvadrat3", "Kvadrat3" })
			Host.Tap(kvadrat);
		Assert.False(Aktivan("KrajIgriceConnect"));
		Host.Tap("Kvadrat4");
		Assert.True(Aktivan("KrajIgriceConnect"));
		Assert.Equal(koina + 2, Prefs.GetInt("brojKoina"));
		Assert.Equal(20, Prefs.GetInt("ConnectHighScore"));
		Assert.Equal("2", Tekst("BrojKoina"));

		Host.Tap("DoubleCoinsDugme");
		Assert.True(Android("KupiConsumableInApp", "DoubleCoins"));
		Assert.Equal(koina + 2, Prefs.GetInt("brojKoina"));
		Host.Send("Komunikacija", "KupioInApp", "DoubleCoins");
		Assert.Equal(koina + 4, Prefs.GetInt("brojKoina"));
	}
}
