using UnityEngine;

//traka kategorija oblacenja: klizi po x izmedju prve pozicije i zadnje (zadnju joj javlja DressCharacter)
public class Slajder_i_Kliker : MonoBehaviour {

	public float prvaPozicija = 1.5f;
	float zadnjaPozicija = 1.5f;

	public void Zadnja_pozicija (float pozicija) {
		zadnjaPozicija = pozicija;
		Vector3 p = transform.localPosition;
		p.x = Mathf.Clamp (p.x, Mathf.Min (zadnjaPozicija, prvaPozicija), Mathf.Max (zadnjaPozicija, prvaPozicija));
		transform.localPosition = p;
	}
}
