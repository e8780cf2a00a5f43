using UnityEngine;

// Connect (Juicy Splash, scene 4): the score and coins of the game being played; at its end the coins are kept
// and the end screen shows them with the score.
public class LevelManager : MonoBehaviour
{
	public static LevelManager THIS;
	public static int GlobalScore;

	public int CoinsWon;
	public GameObject krajEkran;

	void Awake()
	{
		THIS = this;
		GlobalScore = 0;
	}

	public void KrajIgre()
	{
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + CoinsWon);
		krajEkran.SetActive(true);
	}
}
