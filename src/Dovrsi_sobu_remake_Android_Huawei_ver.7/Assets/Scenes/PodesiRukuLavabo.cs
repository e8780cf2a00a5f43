/*
 * While enabled, runs every sink animation and moves this hand to the position paired with the
 * first active sink. The loop runs over pozicije, so lavaboi must be at least as long. With no
 * active sink the position stays; OnDisable stops the animations.
 */
using UnityEngine;

public class PodesiRukuLavabo : MonoBehaviour {

	public Vector3[] pozicije;
	public GameObject[] lavaboi;
	public GameObject[] lavaboiAnimacije;

	void OnEnable()
	{
		for (int i = 0; i < lavaboiAnimacije.Length; i++)
		{
			lavaboiAnimacije [i].SetActive (true);
		}
		for (int i = 0; i < pozicije.Length; i++)
		{
			if (lavaboi [i].activeInHierarchy) 
			{
				transform.localPosition = pozicije [i];
				break;
			}
		}
	}
	void OnDisable()
	{
		for (int i = 0; i < lavaboiAnimacije.Length; i++)
		{
			lavaboiAnimacije [i].SetActive (false);
		}
	}
}
