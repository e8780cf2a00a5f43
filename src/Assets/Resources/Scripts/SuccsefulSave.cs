/*
 * A dialog that plays sound 68 when enabled. When its X or OK button is clicked, it closes every
 * dialog through KontrolaProtokaKrozEkrane. Unlike the other dialogs here, it neither sets
 * Konstante.dialogActive nor handles Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SuccsefulSave : MonoBehaviour
{


    public Camera HudCamera;
    private string rez2dKamera;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kojiZvuk;

    private string pom = string.Empty;
    // Use this for initialization
    void Start()
    {

    }
    void OnEnable()
    {

        kojiZvuk.PustiZvuk(68);
    }

    // Update is called once per frame
    void Update()
    {



        if (Input.GetMouseButtonDown(0))
        {
            // The name hit on press is kept so the release can be compared against it. A click
            // needs both raycasts to hit the same name.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {

            string rez2 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2)
            {
                KlikNa2DObjekat(rez2);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // This calls PustiZvuk rather than PustiZvukInterface. It plays for any matched release,
        // including a release on no button.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaProtoka.UgasiSveDijaloge();
        }
        else if (imeObjekta == "OKDugme")
        {
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }

        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }


    }
    /// <summary>
    /// Returns the name of the transform hit by a 3D ray from HudCamera within 30 units, or an
    /// empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit rh;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out rh, 30f))
        {

            return rh.transform.name;

        }

        return string.Empty;
    }



}
