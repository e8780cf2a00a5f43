using UnityEngine;
using System.Collections;

// Komadic hrane na zubima: sisaljka ga usisa (leti u vrh sisaljke i nestaje), pa pranje zuba proveri ima li jos komadica.
public class KomadiciHraneKretanje : MonoBehaviour {

	public Transform vrhSisaljke;
	public KontrolaPranjaZuba kontrolaPranjaZuba;
	Vector3 pocetnaPozicija;
	Vector3 pocetnaSkala;
	bool usisavaSe;

	void Awake () {
		pocetnaPozicija = transform.localPosition;
		pocetnaSkala = transform.localScale;
	}

	void OnEnable () {
		usisavaSe = false;
		transform.localPosition = pocetnaPozicija;
		transform.localScale = pocetnaSkala;
	}

	public void UsisajSe () {
		if (usisavaSe) {
			return;
		}
		usisavaSe = true;
		StartCoroutine ("Usisavanje");
	}

	IEnumerator Usisavanje () {
		Vector3 pocetak = transform.position;
		float t = 0f;
		while (t < 1f) {
			t += Time.deltaTime / 0.3f;
			transform.position = Vector3.Lerp (pocetak, vrhSisaljke.position, t);
			transform.localScale = Vector3.Lerp (pocetnaSkala, Vector3.zero, t);
			yield return null;
		}
		gameObject.SetActive (false);
		kontrolaPranjaZuba.ProveriKomadice ();
	}
}
