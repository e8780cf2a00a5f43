/*
 * On enable, moves this object's x to the world x of the screen's right edge, as seen by
 * `GlavnaKamera` at the object's own z. It keeps y and z, then stores `cetkica`'s position in the
 * static `pocPozCetkice`.
 */
using UnityEngine;

public class ZalepiDesnoCasa : MonoBehaviour {

    public Camera GlavnaKamera;
    float xPoz;
    public static Vector3 pocPozCetkice;
    public Transform cetkica;
    void OnEnable()
    {
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, transform.position.z)).x;
        Debug.Log("***********************************");
        Debug.Log("xPoz je "+xPoz+" za objekat : "+gameObject.name);
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);

        pocPozCetkice = cetkica.position;
    }
	
}
