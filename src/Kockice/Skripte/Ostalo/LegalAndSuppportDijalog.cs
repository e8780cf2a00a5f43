/*
 * Controls the legal and support dialog. While it is enabled it blocks input fields and sets
 * Konstante.dialogActive, and it undoes both on disable. A click counts only when the mouse press
 * and release raycasts hit the same named object, and that name decides which action runs. Escape,
 * or the x button, closes all dialogs without animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class LegalAndSuppportDijalog : MonoBehaviour
{
	public Camera HudCamera;
	string rez2dKamera;

    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject buttonsHolder;
    public GameObject interestBasedButt;
    public GameObject faqButt;
    public Transform naslov;

    string pom = string.Empty;

    void Start() {
        
    }

    /// <summary>
    /// OnEnable and OnDisable set and clear the same two flags, so they stay true only while this
    /// dialog is active.
    /// </summary>
    void OnEnable() {
        kontrolaProtoka.ZabraniKlikNaInputField(true);
        Konstante.dialogActive = true;
    }

    void OnDisable() {
        kontrolaProtoka.ZabraniKlikNaInputField(false);
        Konstante.dialogActive = false;
    }

	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            // A press that is dragged off its button and released elsewhere gives two different
            // names, so no action runs.
            if (rez2dKamera == rez2dKameraUp) {
                KlikNa2DObjekat(rez2dKameraUp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    /// <summary>
    /// Every recognised button plays interface sound 0 first. Most actions are sent as
    /// RazneFunkcije messages to the Komunikacija object, and they are skipped silently if that
    /// object is not found.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta) {
        if (imeObjekta == "xDugmeLegal") {
            this.kontrolaZvuka.PustiZvukInterface(0);
            this.kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        } else if (imeObjekta == "PrivacyDugme") {
            this.kontrolaZvuka.PustiZvukInterface(0);
                        
            Debug.Log(PlayerPrefs.GetString("jezik"));
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "PrivacyPolicy");
            }
        } else if (imeObjekta == "CreditsDugme") {
            kontrolaZvuka.PustiZvukInterface(0);

            // For the Ruski language setting, credits open a fixed address directly; every other
            // language asks Komunikacija for them.
            if (PlayerPrefs.GetString("jezik") == "Ruski") {
                Application.OpenURL("http://credits-host.example/credits/oscar-the-cat/ru/");
            } else if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "Credits");
            }            
        } else if (imeObjekta == "FAQDugme") {
            kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFAQ");
            }
        } else if (imeObjekta == "AboutDeveloperDugme") {
            kontrolaZvuka.PustiZvukInterface(0);
            // About Developer is the only button here that opens another dialog through
            // kontrolaProtoka.
            kontrolaProtoka.UpaliAboutDeveloperDijalog();
        } else if (imeObjekta == "DisableAdsDugme") {
            kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "OtvoriGoogleAdsSettings");
            }
        }
        
    }
    #region animacije
    /// <summary>
    /// With on == 0 it records the pressed button and sets dugmePritisnuto on it; otherwise it
    /// clears that bool on the recorded button.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            this.pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
    #endregion
    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the HudCamera ray, or an
    /// empty string.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
