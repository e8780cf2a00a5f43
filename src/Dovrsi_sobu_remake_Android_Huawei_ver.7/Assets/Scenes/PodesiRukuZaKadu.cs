/*
 * While enabled, runs every bathtub animation and moves this hand to the position paired with the
 * first active tub. kade must be at least as long as pozicije. With no active tub the position
 * stays; OnDisable stops the animations.
 */
using UnityEngine;

public class PodesiRukuZaKadu : MonoBehaviour {

	public Vector3[] pozicije;
	public GameObject[] kade;
	public GameObject[] kadeAnimacije;

	void OnEnable()
	{
		for (int i = 0; i < kadeAnimacije.Length; i++)
		{
			kadeAnimacije [i].SetActive (true);
		}
		for (int i = 0; i < pozicije.Length; i++)
		{
			if (kade [i].activeInHierarchy) 
			{
				transform.localPosition = pozicije [i];
				break;
			}
		}
	}
	void OnDisable()
	{
		for (int i = 0; i < kadeAnimacije.Length; i++)
		{
			kadeAnimacije [i].SetActive (false);
		}
	}
}
