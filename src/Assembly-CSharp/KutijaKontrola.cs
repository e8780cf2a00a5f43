/*
 * Runs the box Animator through an Invoke-driven loop: landing (state 1) after 1 s, idle (0) 1.33
 * s later, then every 2 s a random shake followed by idle. A click plays state 5 and restarts from
 * idle. Disabling cancels all pending calls.
 */
using System;
using UnityEngine;

public class KutijaKontrola : MonoBehaviour
{
	private void OnEnable()
	{
		base.Invoke("PoklonPaoNaZemlju", 1f);
	}

	private void OnDisable()
	{
		base.CancelInvoke();
	}

	public void PoklonPaoNaZemlju()
	{
		base.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 1);
		base.Invoke("VratiSeUIdle", 1.33f);
	}

	public void VratiSeUIdle()
	{
		base.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 0);
		base.Invoke("Shake", 2f);
	}

	public void Shake()
	{
		// The integer Range excludes its top, so shakes are states 2 to 4.
		int integer = UnityEngine.Random.Range(2, 5);
		base.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", integer);
		base.Invoke("VratiSeUIdle", 1.33f);
	}

	public void KliknuoNaKutiju()
	{
		base.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 5);
		base.CancelInvoke();
		base.Invoke("VratiSeUIdle", 1.33f);
	}
}
