using UnityEngine;

public class zalepiDesno : MonoBehaviour
{
    public Camera GlavnaKameran;

    private float xPoz;
    // Start is called before the first frame update
    void Start()
    {
        // Sets x once at Start to the world x of the screen's right edge.
        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
