/*
 * Each frame feeds this object's world y to the Animator's Blend float. While y lies strictly
 * between -1.60 and -1.38, it asks the parent's SliderZvuk to check the slider.
 */
using UnityEngine;

public class PozicijaGodine : MonoBehaviour {

	public bool logujPoziciju;

	// Use this for initialization
	void Start () {
	}

	void Update () {

		if (logujPoziciju) {
			Debug.Log (transform.position.y);
		}

		if (transform.position.y > -1.60f) {
			if (transform.position.y < -1.38f) {
				DosaoNaSredinu();
			}
		}

		GetComponent<Animator> ().SetFloat ("Blend", transform.position.y);
	}

	public void DosaoNaSredinu(){
		transform.parent.GetComponent<SliderZvuk> ().ProveriSlider ();
	}
}
