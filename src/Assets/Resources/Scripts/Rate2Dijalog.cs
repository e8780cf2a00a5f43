/*
 * Second rating dialog. When enabled, it fills a character-name placeholder in its prompt. Each of
 * its three buttons logs an event through Komunikacija and closes the dialog. The five-star button
 * also sends RazneFunkcije with "RateUS" to the Komunikacija object. The four-or-less button also
 * calls UpaliTellUsWhyDijalog on KontrolaProtokaKrozEkrane. Press/release matching, button
 * animation and the Konstante.dialogActive flag work as in the other dialogs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UI = UnityEngine.UI;

public class Rate2Dijalog : MonoBehaviour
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
        string noviTekst = string.Empty;
        // String 342 fills the placeholder. Template 336 is written to textIgre first and read
        // back for the replacement.
        noviTekst = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(342);
        textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(336);
        string noviTekst1Probaj = string.Empty;
        string jezikPom = PlayerPrefs.GetString("jezik", "Engleski");
        // Arapski text is matched on CHARACTER NAME without brackets. Every other language,
        // Engleski by default, is matched on [CHARACTER NAME]. A missing placeholder leaves the
        // template as it is.
        if (jezikPom == "Arapski")
        {
            noviTekst1Probaj = textIgre.text.ToString().Replace("CHARACTER NAME", noviTekst);
        }
        else
        {
            noviTekst1Probaj = textIgre.text.ToString().Replace("[CHARACTER NAME]", noviTekst);
        }
        Debug.Log("text : " + textIgre.text + " a noviTekst : " + noviTekst);
        textIgre.text = noviTekst1Probaj;
        // Wrapping comes after substitution so that the inserted name counts toward line length.
        textIgre.text = xmlParser.GetComponent<WrapText>().SrediDuzinuTekstaCookie(textIgre.text.ToString());
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Escape closes only this dialog, not all dialogs. The exception is when
        // Konstante.Chartboost is set, in which case SkloniChartboost is sent instead.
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
            // A press and a release that both miss give two empty strings, which match.
            // KlikNa2DObjekat then still runs with an empty name: the interface sound plays and no
            // branch is taken.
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

        if (imeObjekta == "5Stars_Button")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_5_stars");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "4OrLess_Button")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_4_stars_or_less");
            }
            // The dialog is deactivated, which clears Konstante.dialogActive in OnDisable, before
            // UpaliTellUsWhyDijalog is called.
            gameObject.SetActive(false);
            kontrolaProtoka.UpaliTellUsWhyDijalog();
        }
        else if (imeObjekta == "iDontWantToSay_Button")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_I_Dont_Want_To_Say");
            }
            gameObject.SetActive(false);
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
    /// Uses a 3D Physics.Raycast from HudCamera with a 30-unit limit. Only the name of the hit
    /// transform comes back, so button identity rests entirely on object names.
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
