/*
 * Shows a double-reward dialog whose coin and diamond amounts come from two static fields. A click
 * counts only when press and release hit the same object, and the x and OK buttons both close all
 * dialogs. OnEnable sets Konstante.dialogActive; OnDisable clears it and restores Time.timeScale
 * to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardDijalogDoubleReward : MonoBehaviour
{
    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    string pom = string.Empty;

    public Camera HudCamera;
    string rez2dKamera;

    /// <summary>
    /// Set these before enabling the dialog, because OnEnable copies them into the texts only once.
    /// </summary>
    public static int coins;
    public static int diamonds;

    public Text coinsReward;
    public Text diamondsReward;

    void Start() {
        
    }

    void OnEnable() {
        Konstante.dialogActive = true;

        // The texts are not refreshed while the dialog stays open.
        this.coinsReward.text = coins.ToString();
        this.diamondsReward.text = diamonds.ToString();
    }

    void OnDisable() {
        Time.timeScale = 1f;
        Konstante.dialogActive = false;
    }

	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                this.kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraUp) {
                KlikNa2DObjekat(rez2dKameraUp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    void KlikNa2DObjekat(string imeObjekta) {
        // The sound plays on every matched release, even when neither button is hit.
        this.kontrolaZvuka.PustiZvukInterface(0);
        if (imeObjekta == "xDugmeRewardDijalog") {
            this.kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        } else if (imeObjekta == "OKDugme") {
            this.kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
    }       

    #region animacije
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
