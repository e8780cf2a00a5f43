/*
 * Controls a reward dialog that shows a coin icon or a diamond icon depending on the shop flags in
 * Konstante. Closing it with Escape, the x button or OK either opens a pending share or follow
 * offer, chosen by two static flags, or closes all dialogs. A click counts only when the press and
 * release raycasts hit the same named object. OnDisable restores Time.timeScale to 1 and clears
 * Konstante.dialogActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardDijalogController : MonoBehaviour
{
    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    string pom = string.Empty;

    public Camera HudCamera;
    string rez2dKamera;
    /// <summary>
    /// Static flags are set outside this class; when either is true, closing the dialog opens that
    /// offer instead of simply closing.
    /// </summary>
    public static bool upaliSharePonudePosle = false;
    public static bool upaliFollowPonudePosle = false;

    public GameObject icoCoin;
    public GameObject icoDiam;

    void Start() {
        
    }

    void OnEnable() {
        Konstante.dialogActive = true;
        
        // The diamond icon shows only when coinsShop is false and diamondsShop is true; every
        // other combination shows the coin icon.
        if (Konstante.coinsShop) {
            this.icoCoin.SetActive(true);
            this.icoDiam.SetActive(false);
        } else if (Konstante.diamondsShop) {
            this.icoCoin.SetActive(false);
            this.icoDiam.SetActive(true);
        } else {
            this.icoCoin.SetActive(true);
            this.icoDiam.SetActive(false);
        }
    }

    void OnDisable() {
        // Time.timeScale is set back to normal speed whenever the dialog goes away, whatever
        // changed it before.
        Time.timeScale = 1f;
        Konstante.dialogActive = false;
    }

	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else if (upaliSharePonudePosle || upaliFollowPonudePosle) {
                // Both flags are copied, then cleared before the panel opens, so a pending offer
                // is opened only once. If both were set, the share offer wins and the follow flag
                // is lost as well.
                bool ugasiSharePanelPosle = upaliSharePonudePosle;
                bool ugasiFollowPanelPosle = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;

                if (ugasiSharePanelPosle) {
                    this.kontrolaProtoka.UpaliSharePonude();
                } else if (ugasiFollowPanelPosle) {
                    this.kontrolaProtoka.UpaliFollowPonude();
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
            // Press and release must hit the same name for a click, so a drag off a button cancels
            // it.
            if (rez2dKamera == rez2dKameraUp) {
                KlikNa2DObjekat(rez2dKameraUp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    void KlikNa2DObjekat(string imeObjekta) {
        // The sound plays on every matched release, before the button name is checked, even when
        // no button is hit.
        this.kontrolaZvuka.PustiZvukInterface(0);
        if (imeObjekta == "xDugmeRewardDijalog") {
            if (upaliSharePonudePosle || upaliFollowPonudePosle) {
                bool ugasiSharePanelPosle = upaliSharePonudePosle;
                bool ugasiFollowPanelPosle = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;

                if (ugasiSharePanelPosle) {
                    this.kontrolaProtoka.UpaliSharePonude();
                } else if (ugasiFollowPanelPosle) {
                    this.kontrolaProtoka.UpaliFollowPonude();
                }
            } else {
                this.kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        } else if (imeObjekta == "OKDugme") {
            if (upaliSharePonudePosle || upaliFollowPonudePosle) {
                bool ugasiSharePanelPosle = upaliSharePonudePosle;
                bool ugasiFollowPanelPosle = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;

                if (ugasiSharePanelPosle) {
                    this.kontrolaProtoka.UpaliSharePonude();
                } else if (ugasiFollowPanelPosle) {
                    this.kontrolaProtoka.UpaliFollowPonude();
                }
            } else {
                this.kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }
    }       

    #region animacije
    /// <summary>
    /// With on == 0 it stores the pressed button and sets dugmePritisnuto on it; any other value
    /// clears that bool on the stored button.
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
