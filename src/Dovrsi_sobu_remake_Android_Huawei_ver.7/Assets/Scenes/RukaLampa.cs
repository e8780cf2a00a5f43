/*
 * Switches every assigned lamp animation on while this object is enabled and off when it is
 * disabled; empty slots in lampeAnimacije are skipped.
 */
using UnityEngine;

public class RukaLampa : MonoBehaviour {
    
    public GameObject[] lampeAnimacije;

	void OnEnable()
	{
		for (int i = 0; i < lampeAnimacije.Length; i++)
		{
			if (lampeAnimacije [i] != null)
			{
				lampeAnimacije [i].SetActive (true);
			}
		}
	}
	void OnDisable()
	{
		for (int i = 0; i < lampeAnimacije.Length; i++)
		{
			if (lampeAnimacije [i] != null)
			{
				lampeAnimacije [i].SetActive (false);
			}
		}
	}
}
