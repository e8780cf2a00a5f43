/*
 * Runs the tooth-brushing room screen. OnEnable shows the photo objects, hides bubbles through the
 * flow controller, sets the global `uPranjeZubaJe` flag, plays idle, sets up the model and turns
 * the room objects on. OnDisable turns the room objects off and clears the flag. Each frame,
 * Escape either sends `SkloniChartboost` to the `Komunikacija` object or returns to the bathroom.
 * A mouse press raycasts from `HudCamera`, stores the name that was hit and animates that button.
 * On release a second raycast must hit the same name; names containing `Dugme` then go to the 2D
 * handler and all other names go to the 3D handler.
 */
using UnityEngine;

public class PranjeZubaSobaPosebnaScena : MonoBehaviour
{

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public PodesavanjeModela podesiModel;
    public Camera HudCamera;
    public KontrolaAnimacija animacijePranjeZuba;
    public KontrolaZvuka kojiZvuk;
    /// <summary>
    /// Name of the object hit at mouse press. On release it is compared with the name hit then, so
    /// a press that is dragged onto another object triggers nothing.
    /// </summary>
    string rez2dKamera;
    public GameObject[] objektiPranjeZuba;
    public ScreenShotKontroler screenShootKontroler;
    public GameObject[] stvariZaSlikanje;

    /// <summary>
    /// Object whose Animator was set to pressed. The release call clears that same object, whatever
    /// the pointer is over by then.
    /// </summary>
    string pom=string.Empty;
    //*************************

    void UkljuciStvariZaPranjeZuba()
    {
        for (int i = 0; i < objektiPranjeZuba.Length; i++)
        {
            objektiPranjeZuba[i].SetActive(true);
        }
    }
    //******************************
    void IskljuciStvariZaPranjeZuba()
    {
        for (int i = 0; i < objektiPranjeZuba.Length; i++)
        {
            objektiPranjeZuba[i].SetActive(false);
        }
    }
    //**************************************


    void OnEnable()
    {
        // These objects are turned back on here because the screenshot button hides them. This
        // class shows them again only on enable.
        for (int i = 0; i < stvariZaSlikanje.Length; i++)
        {
            stvariZaSlikanje[i].SetActive(true);
        }
        kontrolaProtoka.UgasiSveBubblove();
        Konstante.uPranjeZubaJe = true;
        animacijePranjeZuba.PustiIdle("presao u pranje");
        podesiModel.PodesiModelPranjeZuba();
        UkljuciStvariZaPranjeZuba();
    }
    //*****************************************
    void OnDisable()
    {
        IskljuciStvariZaPranjeZuba();
        Konstante.uPranjeZubaJe = false;
    }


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
                UpaliKupatiloGlavnaScena();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            // An empty name from a missed raycast does not contain `Dugme`. When both press and
            // release miss, `KlikNa3DObjekat("")` runs and matches none of its branches.
            if (rez.Contains("Dugme"))
            {
                if (rez2dKamera == rez)
                {
                    KlikNa2DObjekat(rez);
                }

            }
            else
            {
                if (rez2dKamera == rez)
                {
                    KlikNa3DObjekat(rez);
                }

            }
            // Runs on every release, even when the click was rejected. This clears the pressed
            // animation stored in `pom`.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    //**************************
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "CloseDugme")
        {
            UpaliKupatiloGlavnaScena();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            animacijePranjeZuba.PustiIdle("ScreenshotDugmepranje");
            kojiZvuk.PustiZvukInterface(1);
            ScreenShotKontroler.izPranjaZuba = true;
            for (int i = 0; i < stvariZaSlikanje.Length; i++)
            {
                // Hides the HUD items listed for photos before the capture is started.
                stvariZaSlikanje[i].SetActive(false);
            }
            screenShootKontroler.Slikaj();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {

            kontrolaProtoka.UpaliShopZaCoins();

        }
        else if (imeObjekta == "DiamondsHolderDugme")
        {

            kontrolaProtoka.UpaliShopZaDijamante();

        }
    }
    //************************************
    void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta);
        if (imeObjekta == "DesnoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoUDesnoOko();
        }
        else if (imeObjekta == "LevoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoULevoOko();
        }
        else if (imeObjekta == "GlavaKol")
        {
            animacijePranjeZuba.SamoUdaracUGlavu();
        }
        else if (imeObjekta == "LevoUvoKol")
        {
            animacijePranjeZuba.LevoUvo();
        }
        else if (imeObjekta == "DesnoUvoKol")
        {
            animacijePranjeZuba.DesnoUvo();
        }
        else if (imeObjekta.Contains("GrizZaKlik") ||imeObjekta.Contains("UstaKol") || imeObjekta.Contains("komadici"))
        {
            Debug.Log("PipanjeUsta");
            animacijePranjeZuba.PipanjeUsta();
        }
    }
    //*********************************************
    void UpaliKupatiloGlavnaScena()
    {
        kojiZvuk.PustiZvukInterface(0);
        kontrolaProtoka.UpaliSobuKupatilo();
    }
    void AnimacijaDugmeta(string arg,int on)
    {
        // A value of 0 means press and stores `arg` in `pom`. Any other value means release and
        // ignores `arg`, using `pom` instead, so release always targets the object from the press.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    //***************************
    //***********************************
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts a ray up to 50 units from the HUD camera. It returns the name of the collider hit,
        // or an empty string when nothing is hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 50))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
    //============================


}
