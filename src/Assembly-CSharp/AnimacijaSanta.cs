/*
 * Passes a call on to the linked box controller, which starts its landing animation.
 */
using UnityEngine;

public class AnimacijaSanta : MonoBehaviour
{
	public void PaoPoklon()
	{
		this.kutija.PoklonPaoNaZemlju();
	}

	public KutijaKontrola kutija;
}
