/*
 * Runs the unlock-now dialog. On enable it sets Konstante.dialogActive and fills the locked text
 * with kojiLevel and the diamond cost, and on disable it clears the flag. Each frame it raycasts
 * taps through the HUD camera, and a tap counts only when press and release hit the same name. Buy
 * unlocks the item through the active dress-up room when diamonds are enough, or otherwise opens
 * the diamond shop; the dialogs close either way.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class UnlockNowDijalog : MonoBehaviour
{
    public Camera HudCamera;

    private string rez2dKamera;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Text tradeText, diamondsText, lockedText;

    // SOBE I SHOP ZA KOJE ZOVE OVAJ DIJALOG
    public GameObject dressUpSoba;
    public GameObject dnevnaSoba, kuhinjaSoba, kupatiloSoba, spavacaSoba;

    public xmlParserKojiVracaTekst xmlParser;

    /// <summary>
    /// Static level shown in the locked text; it must be set before the dialog is enabled, because
    /// OnEnable reads it once.
    /// </summary>
    public static int kojiLevel;

    void Start()
    {

    }

    void OnEnable()
    {
        // The bedroom's back-key handler checks this flag and opens no quit dialog while this
        // dialog is up.
        Konstante.dialogActive = true;

        lockedText.text = xmlParser.VratiMiTekstInterfejs(332);

        Debug.Log("Broj koina koji fale do cene: " + Konstante.brojDijamanataZaUnlockNow);

        // The language defaults to Engleski when unset. Arabic text replaces a bare X and other
        // languages replace "[X]"; for example, kojiLevel 7 turns "[X]" into "7".
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        // UBACIVANJE NIVOA U TEKST, ZAVISNO OD JEZIKA
        if (jezik == "Arapski")
        {
            lockedText.text = lockedText.text.Replace("X", kojiLevel.ToString());
        }
        else
        {
            lockedText.text = lockedText.text.Replace("[X]", kojiLevel.ToString());
        }


        diamondsText.text = "" + Konstante.brojDijamanataZaUnlockNow;
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) == true)
        {
            //za chartboost back 
            if (Konstante.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // The back key clears shopIzFrizidera and closes all dialogs without their
                // animation.
                Konstante.shopIzFrizidera = false;
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        if (Input.GetMouseButtonDown(0) == true)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // ANIMACIJA DUGMETA
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0) == true)
        {
            string rez2dKameraSada = RaycastFunct2DCamera(Input.mousePosition);

            // A click counts only when press and release hit the same name; a miss on both gives
            // two empty strings, which match no button.
            if (rez2dKamera == rez2dKameraSada)
            {
                KlikNa2DObjekat(rez2dKameraSada);
            }

            // ANIMACIJA DUGMETA
            AnimacijaDugmeta(rez2dKamera, 1);


        }
    }
    private void KlikNa2DObjekat(string imeObjekta)
    {
        // X DUGME
        if (imeObjekta == "xDugmeMenjacnica")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        // BUY
        else if (imeObjekta == "BuyDugme")
        {
            // The balance suffices when the cost is at most the current diamonds; for example, 20
            // needed with 20 held unlocks the item. The item is unlocked only if the dress-up room
            // is active.
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            // PROVERA DA LI IMA DOVOLJNO KINTI ZA OTKLJUCAVANJE
            if (Konstante.brojDijamanataZaUnlockNow <= Konstante.brojDijamanata)
            {
                // OTKLJUCA PREDMET
                if (dressUpSoba.activeInHierarchy == true)
                {
                    dressUpSoba.GetComponent<DressUpSoba>().UnlockNowItem();
                }

                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
            else
            {
                // OTVARA SHOP ZA DIJAMANTE
                // kontrola protoka
                Konstante.shopIzDressUp = true;

                // shopIzDressUp is set before the diamond shop opens, and the dialogs close after
                // it.
                kontrolaProtoka.UpaliShopZaDijamante();

                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }
        
    }

    // ANIMACIJA DUGMETA
    private string pom = string.Empty;
    /// <summary>
    /// Same press and release pattern as the bedroom screen: the release clears the name stored on
    /// press. Here press is called even on a miss, with an empty name.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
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

    // HUD CAMERA - VRACA IME OBJEKTJA
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
