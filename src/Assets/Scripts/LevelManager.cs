using UnityEngine;

//Connect (Juicy Splash, scena 4): poeni i koini igre koja traje; na kraju se koini cuvaju, a ekran za kraj
//ih prikazuje sa poenima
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
