/*
 * Drives the shop's reward dialog. On enable it marks a dialog as active and shows a coin or
 * diamond icon; on disable it clears that mark and resets Time.timeScale. Escape, the close button
 * and OK all reach the same decision: show a pending share or follow offer through
 * KontrolaProtokaKrozEkraneZaShop, or else hide the dialogs. Touches become object names by
 * raycasting from HudCamera, as in NativeInterstitialController.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardDijalogControllerZaShop : MonoBehaviour
{
    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;

    public Camera HudCamera;
    private string rez2dKamera;
    /// <summary>
    /// Static one-shot flags. When set, the next close of this dialog opens the share or follow
    /// offer instead of just hiding, and both flags are cleared when used.
    /// </summary>
    public static bool upaliFollowPonudePosle = false;
    public static bool upaliSharePonudePosle = false;

    public GameObject icoCoin;
    public GameObject icoDiam;

    private string pom = string.Empty;

    void Start()
    {

    }

    private void OnEnable()
    {
        Konstante.dialogActive = true;
        // Coins win if both Konstante shop flags are set, and with neither set the coin icon is
        // shown.
        if (Konstante.coinsShop)
        {
            icoCoin.SetActive(true);
            icoDiam.SetActive(false);
        }
        else if (Konstante.diamondsShop)
        {
            icoCoin.SetActive(false);
            icoDiam.SetActive(true);
        }
        else
        {
            icoCoin.SetActive(true);
            icoDiam.SetActive(false);
        }
    }

    private void OnDisable()
    {
        // Resets timeScale to 1 whatever it was, so the game runs at normal speed after the dialog
        // closes.
        Time.timeScale = 1;
        Konstante.dialogActive = false;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The Konstante flag set when a native interstitial is shown takes priority. Escape
            // then only sends a message to Komunikacija and leaves this dialog's flags untouched.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (upaliSharePonudePosle == true || upaliFollowPonudePosle == true)
            {
                // Both flags are copied and cleared before acting, so the offer opens once. If
                // both were set, share wins and the follow request is dropped.
                bool share = upaliSharePonudePosle;
                bool follow = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (share == true)
                {
                    kontrolaProtoka.UpaliSharePonude();
                }
                else if (follow == true)
                {
                    kontrolaProtoka.UpaliFollowPonude();
                }

            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string x = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == x)
            {
                KlikNa2DObjekat(x);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // The interface sound plays for every matched press and release, even when the name
        // matches no button.
        kontrolaZvuka.PustiZvukInterface(0);

        
        // Close and OK follow the Escape logic without the Konstante check. The pending-offer path
        // only activates the offer dialog and leaves the reward dialog active, while the other
        // path hides it along with both offers.
        if (imeObjekta == "xDugmeRewardDijalog")
        {
            if (upaliSharePonudePosle == true || upaliFollowPonudePosle == true)
            {
                bool share = upaliSharePonudePosle;
                bool follow = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (share == true)
                {
                    kontrolaProtoka.UpaliSharePonude();
                }
                else if (follow == true)
                {
                    kontrolaProtoka.UpaliFollowPonude();
                }

            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }
        else if(imeObjekta == "OKDugme")
        {
            if (upaliSharePonudePosle == true || upaliFollowPonudePosle == true)
            {
                bool share = upaliSharePonudePosle;
                bool follow = upaliFollowPonudePosle;
                upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (share == true)
                {
                    kontrolaProtoka.UpaliSharePonude();
                }
                else if (follow == true)
                {
                    kontrolaProtoka.UpaliFollowPonude();
                }

            }
            else
            {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }
        
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // pom carries the pressed name to the release call, which ignores its own arg.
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

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the nearest collider hit within 30 units, or an empty string on a
        // miss, so buttons need 3D colliders.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
