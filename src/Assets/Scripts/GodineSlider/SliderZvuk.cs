using UnityEngine;

// The age slider's tick. Sits on the slider's content; each year label (PozicijaGodine) calls ProveriSlider
// every frame it is in the middle band, so a call after a frame without one means a new label came in.
public class SliderZvuk : MonoBehaviour {

	public AudioSource zvuk;
	private int zadnjiFrejm;

	void Start () {
		zadnjiFrejm = Time.frameCount;
	}

	public void ProveriSlider(){
		if (Time.frameCount > zadnjiFrejm + 1) {
			zvuk.Play ();
		}
		zadnjiFrejm = Time.frameCount;
	}
}
