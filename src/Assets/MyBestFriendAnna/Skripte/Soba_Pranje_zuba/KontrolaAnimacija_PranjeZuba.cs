using UnityEngine;

// Stanja animatora u sobi za pranje zuba: kad animacija odigra vraca ljubimca u idle, a u idle stanju ukljucuje slusanje.
public class KontrolaAnimacija_PranjeZuba : MonoBehaviour {

	public KontrolaAnimacija animacije;

	public void PustiIdle () {
		if (!Konstante.uPranjeZubaJe) {
			return;
		}
		Konstante.zabranaKlika = false;
		animacije.PustiIdle ("pranjeZubaStanje");
	}

	public void UkljuciSlusanje (string odakle) {
		if (!Konstante.uPranjeZubaJe || Konstante.spavaAvatar || Konstante.blokirajPaljenjeKamereZbogSnimanja) {
			return;
		}
		if (animacije.objekatZaSlushanje.activeSelf || !Komunikacija.CheckMicPermision ()) {
			return;
		}
		Debug.Log ("UkljuciSlusanje: " + odakle);
		animacije.objekatZaSlushanje.SetActive (true);
	}
}
