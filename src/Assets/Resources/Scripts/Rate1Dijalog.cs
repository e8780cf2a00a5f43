/*
 * This is the first rating dialog. When enabled, it logs an event and builds its prompt from two
 * localized strings. It then turns matching press/release pairs over its buttons into clicks. The
 * No and X buttons close the dialog. The Yes button logs an event, closes the dialog and calls
 * UpaliRate2Dijalog on KontrolaProtokaKrozEkrane. Escape closes only this dialog, unless
 * Konstante.Chartboost is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UI = UnityEngine.UI;
public class Rate1Dijalog : MonoBehaviour
{

    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public xmlParserKojiVracaTekst xmlParser;
    public TextMesh textIgre;


    private string pom = string.Empty;


    // Use this for initialization
    void Start()
    {

    }
    void OnEnable()
    {
        Konstante.dialogActive = true;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_Do_You_Like");
        }
        string noviTekst = string.Empty;
        // Template 335 is written to textIgre first and then read back as the text that receives
        // string 343.
        noviTekst = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(343);
        textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(335);
        string noviTekst1Probaj = string.Empty;
        string jezikPom = PlayerPrefs.GetString("jezik", "Engleski");
        // The jezik preference defaults to Engleski, and only Arapski matches the bracketless GAME
        // NAME. If the chosen placeholder is absent, Replace leaves the template unchanged.
        if (jezikPom == "Arapski")
        {
            noviTekst1Probaj = textIgre.text.ToString().Replace("GAME NAME", noviTekst);
        }
        else
        {
            noviTekst1Probaj = textIgre.text.ToString().Replace("[GAME NAME]", noviTekst);
        }

        Debug.Log("text : " + textIgre.text + " a noviTekst : " + noviTekst);
        textIgre.text = noviTekst1Probaj;
        // The WrapText component on the parser's object runs last, so line breaking sees the final
        // length, including the inserted name.
        textIgre.text = xmlParser.GetComponent<WrapText>().SrediDuzinuTekstaCookie(textIgre.text.ToString());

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
                gameObject.SetActive(false);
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
            if (rez2dKamera == rez2)
            {
                KlikNa2DObjekat(rez2);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvukInterface(0);

        if (imeObjekta == "xDugme")
        {

            gameObject.SetActive(false);
        }
        else if (imeObjekta == "NoDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_I_dont_like");
            }
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_I_like");
            }
            // SetActive(false) runs OnDisable and clears Konstante.dialogActive before
            // UpaliRate2Dijalog is called. Swapping these two lines would clear the flag after the
            // next dialog has been requested.
            gameObject.SetActive(false);
            kontrolaProtoka.UpaliRate2Dijalog();
        }

    }




    /// <summary>
    /// A press (on == 0) records arg in pom and sets the Animator bool dugmePritisnuto on that
    /// object. A release clears it on the recorded pom and ignores arg. Objects not found by name,
    /// or without an Animator, are skipped.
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
    /// Casts a 3D physics ray from HudCamera through the screen point, up to 30 units. It returns
    /// the hit transform's name, or an empty string on a miss, so buttons need 3D colliders.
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
