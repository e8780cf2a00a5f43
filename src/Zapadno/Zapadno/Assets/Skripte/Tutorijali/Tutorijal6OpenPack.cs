/*
 * Flashes the tutorial hand. One second after Start and every five seconds after that, the hand
 * shows for two seconds, and disabling cancels both timers.
 */
using UnityEngine;

public class Tutorijal6OpenPack : MonoBehaviour {

	public GameObject rukaTut;

	void Start () {
		InvokeRepeating("PaliRuku", 1.0f, 5);
	}

	private void PaliRuku()
	{
		rukaTut.SetActive(true);
		Invoke("GasiRuku", 2.0f);
	}
	private void GasiRuku()
	{
		rukaTut.SetActive(false);
	}

	void OnDisable()
	{
		CancelInvoke("PaliRuku");
		CancelInvoke("GasiRuku");
	}
}
