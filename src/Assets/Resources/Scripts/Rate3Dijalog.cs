/*
 * Feedback dialog of the rating flow. When enabled, it sets Konstante.dialogActive and focuses a
 * text input field. Escape or the X button logs a canceled event and closes the dialog. Send logs
 * canceled when the field is empty. Otherwise it logs sent, passes the text, the jezik preference
 * and the device model to the FirebaseSve component on the KontrolaProtokaKrozEkrane object, and
 * closes. Clicks come from matching press/release raycasts on the HUD camera, as in the other
 * dialogs.
 */
using UnityEngine;
using UI = UnityEngine.UI;

public class Rate3Dijalog : MonoBehaviour
{
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public UI.InputField inputField;

    private string feedback = string.Empty;
    private string pom = string.Empty;

    // Use this for initialization
    void Start()
    {

    }
    void OnEnable()
    {
        Konstante.dialogActive = true;
        UpaliTastaturu();
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    /// <summary>
    /// Ends with ActivateInputField so that the field takes text input as soon as the dialog opens.
    /// </summary>
    private void UpaliTastaturu()
    {
        if (!string.IsNullOrEmpty(feedback))
        {
        }
        else
        {
            inputField.text = feedback.ToString();
        }
        inputField.ActivateInputField();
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
                // Escape without Konstante.Chartboost counts as cancelling the feedback and is
                // logged the same way as the X button.
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_feedback_canceled");
                }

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
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_feedback_canceled");
            }
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "Send_button")
        {
            string txt = inputField.text.ToString();
            // Only an empty string counts as no feedback. Text made only of spaces is not empty,
            // so it is logged and sent.
            if (string.IsNullOrEmpty(txt))
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_feedback_canceled");
                }
                gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("Rate_feedback_sent");
                }

                // The send is skipped when no active object named KontrolaProtokaKrozEkrane
                // exists. By then the sent event has already been logged, and the dialog still
                // closes.
                if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<FirebaseSve>().PosaljiFeedback(txt, PlayerPrefs.GetString("jezik", "Engleski"),
                       SystemInfo.deviceModel);
                }

                gameObject.SetActive(false);
            }


        }

    }




    /// <summary>
    /// pom holds the pressed object's name between the press call and the release call. The release
    /// therefore clears that same button's dugmePritisnuto bool, even if the pointer moved off it.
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
    /// Returns the name of the first 3D collider hit within 30 units along the HudCamera ray
    /// through the pointer, or an empty string.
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
