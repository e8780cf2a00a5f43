using UnityEngine;

public class zalepiLevo : MonoBehaviour
{
    public Camera GlavnaKamera;

    private float xPoz;
    // Start is called before the first frame update
    void Start()
    {
        // Sets x once at Start to the world x of the screen's left edge.
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
