/*
 * Shows one full-screen panel at a time and keeps Konstante.fullscreenActive in step. UkljuciEkran
 * sets the flag, shows the chosen panel, plays interface sound 20 and hides the rest.
 * UgasiSveEkrane clears the flag and hides every panel.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour {

	public GameObject[] ekraniFullScreen;

	void Start () {
	
	}

	public void UkljuciEkran(int ekran)
    {
		Konstante.fullscreenActive = true;

		ekraniFullScreen[ekran].SetActive(true);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(20);
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            // Skipping the chosen index keeps the panel that was just activated visible.
            if (i != ekran && ekraniFullScreen[i] != null)
            {
                ekraniFullScreen[i].SetActive(false);
            }
        }
    }

	public void UgasiSveEkrane()
	{
		Konstante.fullscreenActive=false;
		for (int i = 0; i < ekraniFullScreen.Length; i++)
		{
			if (ekraniFullScreen[i] != null)
			{
				ekraniFullScreen[i].SetActive(false);
			}
		}
	}
}
