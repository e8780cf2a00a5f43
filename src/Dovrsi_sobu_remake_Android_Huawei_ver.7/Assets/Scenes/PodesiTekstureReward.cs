/*
 * On enable, shows only the icon at index ikonica; an index outside the array hides all of them.
 */
using UnityEngine;

public class PodesiTekstureReward : MonoBehaviour {

	public Material mat11;
	public GameObject[] ikonice;
	public int ikonica;

	void OnEnable()
	{
		for (int i = 0; i < ikonice.Length; i++) 
		{
			if (i == ikonica) 
			{
				ikonice [i].SetActive (true);
			} else 
			{
				ikonice [i].SetActive (false);
			}
		}


	}
}
