using UnityEngine;

//Draw Lines: sta je igrac osvojio u ovom nizu igara (koini, poeni, igre zaredom), u statikama kroz ponovna
//ucitavanja scene; prima odgovor video reklame (Komunikacija.OdgledaoVideoReklame, scena 9) za revive ekran
//(novi tajmer, osvojeno ostaje) i za ekran duplih koina (kraj igre ih duplira)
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
