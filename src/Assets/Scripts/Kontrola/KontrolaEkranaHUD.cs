using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour {
	
	public GameObject[] sobe2D;	//0-DNEVNA, 1-KUPATILO, 2-KUHINJA,3- SPAVACA

	void UkljuciSobu(int soba)
	{
		UgasiSveSobe();

			// The index must be in range and the slot assigned; unlike UgasiSveSobe, there is no
			// null check here.
			sobe2D[soba].SetActive(true);
		
	}
		


	//poziva se iz bubbla kad se promeni objekat pa je u pitanju ostali
	public void PromeniSobu(int soba)//funkcija zbog OnClick i dnevne sobe
    {
        UkljuciSobu(soba);

    }
		

	


	void UgasiSveSobe()
	{
		for (int i = 0; i < sobe2D.Length ; i++)
		{
			if (sobe2D[i] != null){ sobe2D[i].SetActive(false); }
		}
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
	}
}
