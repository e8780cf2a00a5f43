using UnityEngine;

//zvuk slajdera za godine, na sadrzaju slajdera: svaka godina (PozicijaGodine) zove ProveriSlider dok je u
//sredini, pa poziv posle frejma bez poziva znaci da je usla nova godina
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
