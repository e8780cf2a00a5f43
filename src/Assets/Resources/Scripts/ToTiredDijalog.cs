/*
 * Dialog with a close button and a PotionDugme button, both of which close all dialogs through
 * KontrolaProtokaKrozEkrane. PotionDugme then also calls UpaliSobuSpavacu. Enabling and disabling
 * set and clear Konstante.dialogActive. Escape closes all dialogs unless Konstante.Chartboost is
 * set. Clicks are press/release pairs over the same object, found by a HUD-camera raycast.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour
{

    public Camera HudCamera;
    private string rez2dKamera;

    public KontrolaZvuka kontrolaZvuka;
    public KontrolaEnergija energije;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    private Komunikacija kom;


    private string pom = string.Empty;
    // Use this for initialization
    void Start()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }
    void OnEnable()
    {
        Konstante.dialogActive = true;
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaProtoka.UgasiSveDijaloge();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {

            string rez2 = RaycastFunct2DCamera(Input.mousePosition);
            // Because the release is compared against the press name, dragging from one button to
            // another fires neither.
            if (rez2dKamera == rez2)
            {
                KlikNa2DObjekat(rez2);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {

        // Only the close button plays the interface sound. PotionDugme, an empty name or an
        // unmatched name play nothing.
        if (imeObjekta == "xDugmeToTired")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijaloge();
        }
        else if (imeObjekta == "PotionDugme")
        {
            kontrolaProtoka.UgasiSveDijaloge();
            kontrolaProtoka.UpaliSobuSpavacu();
        }

    }



    /// <summary>
    /// On press (on == 0), the name is stored in pom and dugmePritisnuto is set. On release, the
    /// bool is cleared on the stored pom, so the button still resets if the pointer left it.
    /// </summary>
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
    /// The hit test uses 3D colliders only, up to 30 units from HudCamera. A miss returns an empty
    /// string, never null.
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
