/*
 * Wraps Unity's Social API for sign-in, score reporting and the leaderboard screen, and sends the
 * results the UI needs to the Komunikacija object by method name.
 */
using UnityEngine;

// Objekat "GooglePlay": prijava na Google Play Games (Social), rang liste mini igrica i snimanje progresa.
// Table: 0 Connect, 1 DrawLines, 2 WatchOut, 3 Majmuni, 4 TapTheColor.
public class GPlaySkripta : MonoBehaviour {

	/// <summary>
	/// PublishScore uses the board number as an index into this array, so the order must match the
	/// numbers in the header.
	/// </summary>
	public string[] idTabela = new string[] { "Connect", "DrawLines", "WatchOut", "Majmuni", "TapTheColor" };

	void PosaljiKomunikaciji(string metoda)
	{
		GameObject komunikacija = GameObject.Find("Komunikacija");
		if (komunikacija != null)
		{
			komunikacija.SendMessage(metoda, "sss", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void LogujSe(bool rucno)
	{
		Social.localUser.Authenticate(uspeh =>
		{
			Debug.Log("GooglePlay prijava: " + uspeh);
			// Only a sign-in the player asked for reports a failure; a silent attempt only logs.
			if (!uspeh && rucno)
			{
				PosaljiKomunikaciji("NijeDostupanClaud");
			}
		});
	}

	public void _SaveToCloud()
	{
		if (!Social.localUser.authenticated)
		{
			PosaljiKomunikaciji("NijeDostupanClaud");
			return;
		}
		// The save goes through SaveLoadControll, and success is reported as soon as that call
		// returns.
		AutoSave();
		PosaljiKomunikaciji("UspesnoSnimljenoNaClaud");
	}

	public void _LoadFromCloud()
	{
		if (!Social.localUser.authenticated)
		{
			PosaljiKomunikaciji("NijeDostupanClaud");
			return;
		}
		PosaljiKomunikaciji("SnimljeniSuFajloviSaClauda");
	}

	public void AutoSave()
	{
		GameObject komunikacija = GameObject.Find("Komunikacija");
		if (komunikacija != null && komunikacija.GetComponent<SaveLoadControll>() != null)
		{
			komunikacija.GetComponent<SaveLoadControll>().AutoSave();
		}
	}

	public void PublishScore(int tabla, int rezultat)
	{
		if (!Social.localUser.authenticated)
		{
			Debug.Log("GooglePlay: nije prijavljen, rezultat " + rezultat + " nije poslat");
			return;
		}
		Social.ReportScore(rezultat, idTabela[tabla], uspeh => Debug.Log("GooglePlay rezultat poslat: " + uspeh));
	}

	public void ShowLeaderBoard(int tabla)
	{
		if (!Social.localUser.authenticated)
		{
			// When the player is not signed in, a manual sign-in starts instead, and the board is
			// not opened in this call.
			LogujSe(true);
			return;
		}
		Social.ShowLeaderboardUI();
	}
}
