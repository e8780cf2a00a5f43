/*
 * PustiZvukAnimacija plays interface sound number zvuk through the shared KontrolaZvuka instance.
 */
using UnityEngine;

public class PustiZvukAnim : MonoBehaviour {

	public int zvuk;
	public void PustiZvukAnimacija()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (zvuk);
	}
}
