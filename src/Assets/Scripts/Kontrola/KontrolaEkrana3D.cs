/*
 * Switches which 3D room is visible. Every sobe3D entry is turned off first, then one is turned
 * back on. The shared sve3D root is hidden for room numbers 4–7 and 13 and shown for all other
 * numbers.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour {

	
	public GameObject[] sobe3D;
	
	public GameObject sve3D;


	void  Start () 
	{
	}
		
	void UkljuciSobu(int soba)
	{
		// Clearing every room first means only the requested room stays active afterwards.
		UgasiSveSobe();
		if (soba==4)
		{
			sve3D.SetActive(false);
			
			// Rooms 4–7 map to slots 0–3, so room 5 turns on sobe3D[1].
			if (sobe3D[0] != null)
			{sobe3D[0].SetActive(true);}
			
		}
		else
			if (soba==5)
		{
			sve3D.SetActive(false);
			if (sobe3D[1] != null)
			{sobe3D[1].SetActive(true);}
			
		}
		else
			if (soba==6)
		{
			sve3D.SetActive(false);
			if (sobe3D[2] != null)
			{sobe3D[2].SetActive(true);}
			
		}
		else if (soba==7)
		{
			sve3D.SetActive(false);
			if (sobe3D[3] != null)
			{sobe3D[3].SetActive(true);}
		}
			else if (soba==13)
			{
				sve3D.SetActive(false);
				if (sobe3D[soba] != null)
				{sobe3D[soba].SetActive(true);}
			}
		else 
		{
			sve3D.SetActive(true);
			
			// Any other number is used directly as the index, so room 2 turns on sobe3D[2] with
			// sve3D shown.
			if (sobe3D[soba] != null)
			{sobe3D[soba].SetActive(true);}
			
		}
	}



	public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }



	void UgasiSveSobe()
	{
		for (int i = 0; i < sobe3D.Length ; i++)
		{
			if (sobe3D[i] != null){ sobe3D[i].SetActive(false); }
		}
	}


	// Da bi sakrio sve sobe u dressUpu
	public void UgasiSve()
	{
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
