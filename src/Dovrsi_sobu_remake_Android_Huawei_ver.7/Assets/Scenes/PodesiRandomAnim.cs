/*
 * On each enable, picks animation 0 to 3 and passes it to the Animator as brojkaAnimacija. It then
 * plays the sound with the same index after that animation's delay from cekanja (index 2 waits 0.1
 * s). zvuciAnim needs at least four entries.
 */
using UnityEngine;
using System.Collections;

public class PodesiRandomAnim : MonoBehaviour {

	public AudioSource[] zvuciAnim;
	float[] cekanja = new float[] {0.2f,0.2f, 0.1f,0.2f};
	void OnEnable()
	{
		int brojRand = Random.Range (0,4);
		GetComponent<Animator> ().SetInteger ("brojkaAnimacija",brojRand);
		StartCoroutine (PustiZvukAnim (brojRand, cekanja[brojRand]));
	}
	IEnumerator PustiZvukAnim(int anim, float cekanje)
	{
		yield return new WaitForSeconds(cekanje);
		zvuciAnim [anim].Play();
	}

}
