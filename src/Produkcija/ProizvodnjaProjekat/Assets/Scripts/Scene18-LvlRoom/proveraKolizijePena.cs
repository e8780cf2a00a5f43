/*
 * Removes a foam blob after particles hit it three times: it plays the PenaReverse clip and
 * destroys the object 0.1 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class proveraKolizijePena : MonoBehaviour
{
	private int brojKolizija = 0;

	private void Start()
	{
	}

	private void OnParticleCollision(GameObject other)
	{
		brojKolizija++;
		if (brojKolizija >= 3)
		{
			base.gameObject.GetComponent<Animation>().Play("PenaReverse");
			StartCoroutine("UnistiObjekat");
		}
	}

	private IEnumerator UnistiObjekat()
	{
		yield return new WaitForSeconds(0.1f);
		Object.Destroy(base.gameObject);
	}
}
