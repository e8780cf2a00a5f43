using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Prefs = UnityEngine.PlayerPrefs;

// Issue 9: the mini-games Draw Lines (9), Catch the Cake (7) and Connect (4) with their HUD, pause, revive and
// end screens. The games' cores aren't in src/, so a test sets what was won as the core would.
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

	// J31: pause stops the timer, resume runs it on.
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

		Host.Tap("ResumeDugme");
		Assert.False(Aktivan("PauseEkran"));
		Assert.True(Aktivan("HUD"));
		Assert.True(GameManager.isRunning);
		Host.Wait(1f);
		Assert.True(NoviTajmer.sekundeDoKraja < sekunde - 0.5f);
	}

	// Throws a cake at the named target's place.
	static void Baci(string cilj, float sekunde = 1.5f)
	{
		Host.Tap(cilj);
		Host.Wait(sekunde);
	}

	// J32: after the tutorial a cake thrown at a monkey is caught (a point, a coin); pause stops the monkeys,
	// resume goes on; a cake thrown aside misses and, with no video, ends the game.
	[Fact]
	public void CatchTheCake_Catch_PauseResume_MissEnds()
	{
		Udji(7);
		Assert.True(Aktivan("TutorijalEkran"));
		Host.Tap("xDugmeTutEkran");
		Assert.True(Aktivan("IgraEkran"));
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
		Assert.False(kontrolaMajmuni.pauza);

		Baci("GranicaDesno");
		Assert.True(Aktivan("KrajIgreEkran"));
		Assert.False(Aktivan("IgraEkran"));
	}

	// J33: the shared pause screen in Connect turns the sound off and resumes.
	[Fact]
	public void Connect_PauseTogglesSound_Resumes()
	{
		Udji(4);
		Host.Tap("PauseDugme");
		Assert.True(Aktivan("PauseEkran"));
		Host.Tap("SoundOnOffDugme");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(2, Prefs.GetInt("MuzikaOn"));
		Host.Tap("ResumeDugme");
		Assert.True(Aktivan("HUD"));
		Assert.False(Aktivan("PauseEkran"));
	}
}
