// The mini-games' end screens (scenes 4, 7 and 9), declared in SceneMiniGames.cs: the buttons they hit, the
// texts they fill and the parts their native-ad and store checks move.
using UnityEngine;

public static partial class Scenes
{
	static void MgKrajEkran(GameObject ekran, out GameObject leaderBoard, out GameObject restart, out GameObject okvir, out GameObject restartOkvir)
	{
		leaderBoard = MgDugme("LeaderboardDugme", ekran);
		restart = MgDugme("RestartDugme", ekran);
		MgDugme("QuitDugme", ekran);
		MgDugme("DoubleCoinsDugme", ekran);
		okvir = MgObj("LeaderboardOkvir", ekran);
		restartOkvir = MgObj("RestartOkvir", ekran);
	}

	static partial void MgKrajDrawLines(GameObject kraj, Camera kamera, AudioSource klik, AudioSource muzika, GameObject loader, GameObject pauseDugme)
	{
		KrajIgriceDrawLines k = kraj.AddComponent<KrajIgriceDrawLines>();
		k.hudCamera = kamera;
		k.KlikZvuk = klik;
		k.pozadinskiZvuk = muzika;
		k.KojaIgrica = 1;
		k.loader = loader;
		k.novcicTxt = MgTekst("NovcicTxt", kraj);
		k.scoreTxt = MgTekst("ScoreTxt", kraj);
		k.highscoreTxt = MgTekst("HighscoreTxt", kraj);
		k.pauseDugme = pauseDugme;
		MgKrajEkran(kraj, out k.leaderBoardDugme, out k.restartDugme, out k.leaderBoardOkvir, out k.restartOkvir);
	}

	static partial void MgKrajMajmuni(GameObject kraj, Camera kamera, kontrolaZvukaMajmuni zvuci, GameObject loader)
	{
		KrajIgreEkran k = kraj.AddComponent<KrajIgreEkran>();
		k.HudCamera = kamera;
		k.KojaIgrica = 3;
		k.lastScoreTXT = MgTekst("LastScoreTXT", kraj);
		k.highScoreTXT = MgTekst("HighScoreTXT", kraj);
		k.CoinsScoreTXT = MgTekst("CoinsScoreTXT", kraj);
		k.pustiZvuk = zvuci;
		k.loader = loader;
		MgKrajEkran(kraj, out k.leaderBoardDugme, out k.restartDugme, out k.leaderBoardOkvir, out k.restartOkvir);
	}

	static partial void MgKrajConnect(GameObject kraj, Camera kamera, AudioSource klik, AudioSource muzika, GameObject loader)
	{
		KrajIgriceConnect k = kraj.AddComponent<KrajIgriceConnect>();
		k.KlikZvuk = klik;
		k.pozadinskiZvuk = muzika;
		k.KojaIgrica = 0;
		k.loader = loader;
		k.brojKoina = MgTekst("BrojKoina", kraj);
		k.score = MgTekst("Score", kraj);
		k.highScore = MgTekst("HighScore", kraj);
		k.smashCamera = kamera;
		MgKrajEkran(kraj, out k.leaderBoardDugme, out k.restartDugme, out k.leaderBoardOkvir, out k.restartOkvir);
	}
}
