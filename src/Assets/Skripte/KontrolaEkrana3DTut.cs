/*
 * Switches 3D rooms: hides every sobe3D entry, enables the sve3D root, then enables the chosen
 * room, skipping nulls. UgasiSve hides both the rooms and the root.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaEkrana3DTut : MonoBehaviour {
	public GameObject[] sobe3D;

	public GameObject sve3D;


	void Start () {
	}

	void UkljuciSobu(int soba)
	{
		UgasiSveSobe();
		sve3D.SetActive(true);
		if (sobe3D[soba] != null)
		{
			sobe3D[soba].SetActive(true);
		}
	}

	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}


	void UgasiSveSobe()
	{
		for (int i = 0; i < sobe3D.Length; i++)
		{
			if (sobe3D[i] != null)
			{
				sobe3D[i].SetActive(false);
			}
		}
	}

	public void UgasiSve()
	{
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
