using UnityEngine;

// Draw Lines: what the player has won in this run of games (coins, points, games in a row), kept in statics
// across the scene reloads; takes the rewarded video's answer (Komunikacija.OdgledaoVideoReklame, scene 9) for
// the revive screen (a new timer, winnings kept) and the double-coins screen (the end screen doubles them).
public class SelectLevelManualy : MonoBehaviour
{
	public static int brojOsvojenihNovcica;
	public static int brojOsvojenihPoena;
	public static int partijaPoRedu;
	public static bool odgledaoVideoDrawLines;

	public GameObject revievEkran;
	public GameObject missingBonus;
	public GameObject krajEkran;

	public void OdgledaoVideoDrawLines()
	{
		if (revievEkran.activeInHierarchy)
		{
			NoviTajmer.sekundeDoKraja = 13f;
			NoviTajmer.tajmerUpaljen = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (missingBonus.activeInHierarchy)
		{
			odgledaoVideoDrawLines = true;
			missingBonus.SetActive(false);
			krajEkran.SetActive(true);
		}
	}
}
