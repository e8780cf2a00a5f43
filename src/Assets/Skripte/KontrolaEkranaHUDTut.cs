/*
 * Shows one sobe2D panel by setting the matching index active and every other index inactive. An
 * unmatched index hides them all, as UgasiSve does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaEkranaHUDTut : MonoBehaviour {
	public GameObject[] sobe2D;

	void UkljuciSobu(int soba)
	{
		for (int i = 0; i < sobe2D.Length; i++)
		{
			if(soba == i)
			{
				sobe2D[i].SetActive(true);
			}
			else 
			{
				sobe2D[i].SetActive(false);
			}
		}
	}

	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}


	void UgasiSveSobe()
	{
		for (int i = 0; i < sobe2D.Length; i++)
		{
			sobe2D[i].SetActive(false);
		}
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
	}
}
