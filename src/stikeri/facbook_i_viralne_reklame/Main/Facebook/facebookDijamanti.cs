/*
 * Shows dijamanti on enable only while the logovaoSeNekadNaFacebook preference key is absent.
 */
using UnityEngine;

public class facebookDijamanti : MonoBehaviour {
	
	public GameObject dijamanti;
	


	void OnEnable()
	{
			if(PlayerPrefs.HasKey("logovaoSeNekadNaFacebook"))
			{
				dijamanti.SetActive(false);
			}
			else
			{
				dijamanti.SetActive(true);
			}
		
	}
}
