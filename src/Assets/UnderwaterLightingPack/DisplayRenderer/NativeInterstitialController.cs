/*
 * Shows a native interstitial ad in one of two layouts each time this object is enabled, and tears
 * it down when the object is disabled. OnEnable asks Komunikacija to turn off its banner, saves
 * and mutes the audio volume, and then picks a layout at random. The chosen layout registers its
 * button objects with Komunikacija, fills its text from dijalogData1 and its images from
 * Komunikacija's icon and textures, and activates its root in dijalozi. Update finds clicks by
 * raycasting from HudCamera. Every close path ends in gameObject.SetActive(false), so OnDisable
 * restores the volume, notifies Komunikacija and hides both layouts.
 */
#region Using Directives

using System;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class NativeInterstitialController : MonoBehaviour
{
    /// <summary>
    /// Turns screen touches into rays. Buttons are found with 3D physics, so they need colliders to
    /// be clickable.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Name of the object under the pointer at press time. It is compared with the name at release
    /// to decide whether a click happened.
    /// </summary>
    private string rez2dKamera;
    /// <summary>
    /// Goes into the impression and click event names as Int_&lt;location&gt;_native_imp and
    /// Int_&lt;location&gt;_native_cl. Being static, it is shared by all instances and must be set
    /// before enabling to tag the events.
    /// </summary>
    public static string currentLocation = string.Empty;

    [Header("NativeObjectsDijalog1")]
    public Image slikaNative;
    public Image slikaBigNative;
    public Text callToActionTXT;
    public Text titleTXT;
    public Text descriptionTXT;
    public GameObject closeDugme;

    [Header("NativeObjectsDijalog2")]
    public Image slikaNative2;
    public Image slikaBigNative2;
    public Text callToActionTXTd2;
    public Text titleTXTd2;
    public Text descriptionTXTd2;
    public GameObject closeDugmed2;

    /// <summary>
    /// Layout roots: PodesiDijalog1 shows index 0 and PodesiDijalog2 shows index 1. UgasiDijaloge
    /// touches both, so the array needs at least two entries.
    /// </summary>
    public GameObject[] dijalozi;

    public GameObject ctaButton;
    public GameObject iconButton;
    public GameObject adchoicesButton;
    public GameObject bigImageButton;
    public GameObject headlineButton;
    public GameObject bodyButton;

    public GameObject ctaButton2;
    public GameObject iconButton2;
    public GameObject adchoicesButton2;
    public GameObject bigImageButton2;
    public GameObject headlineButton2;
    public GameObject bodyButton2;

    /// <summary>
    /// Target box for layout 1's big image, 923 wide and 512 high by default. PodesiDijalog1 fits
    /// the texture inside it without stretching.
    /// </summary>
    [SerializeField] private float visinaBigImage = 512f;
    [SerializeField] private float sirinaBigImage = 923f;

    [SerializeField] private float visinaBigImage2 = 642f;
    [SerializeField] private float sirinaBigImage2 = 1536f;

    /// <summary>
    /// Set to 1 or 2 only after the chosen layout's registration succeeds.
    /// </summary>
    private int prikazanDijalog;

    private bool ponovi = true;
    private string pom = string.Empty;
    private bool vratiZvuk;
    /// <summary>
    /// Captured in OnEnable and written back in OnDisable.
    /// </summary>
    private float prethodniVolume;

    /// <summary>
    /// Supplies the title, description and call-to-action text for both layouts.
    /// </summary>
    public NativeInterstitialData dijalogData1;

    private static void TestirajImplementaciju()
    {
    }

    private void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UgasiBanerBojanke("TurnOffBanner");
        }

        UkljuciX();
        // Saved before a layout is chosen, because a failed registration disables this object at
        // once and OnDisable then restores this value. In the other order, OnDisable would write
        // back the value saved on an earlier showing, or 0 the first time.
        prethodniVolume = AudioListener.volume;
        AudioListener.volume = 0f;
        ponovi = true;
        TestirajImplementaciju();
        UpaliOdgovarajuciDijalog();
    }

    private void UpaliOdgovarajuciDijalog()
    {
        UpaliRandomDijalog();
    }

    private void UpaliRandomDijalog()
    {
        Debug.Log("nativeInterstitial bira jedan od dva sa slikom");
        // Range with int arguments excludes the upper bound, so randomBr is 0 to 99. Values 0 to
        // 19 (20 of 100) choose layout 1, and the other 80 choose layout 2.
        int randomBr = UnityEngine.Random.Range(0, 100);

        if (randomBr < 20)
        {
            Debug.Log("nativeInterstitial bira dijalog na random 20");
            PodesiDijalog1();
        }
        else
        {
            Debug.Log("nativeInterstitial bira fullscreen  na random 80");
            PodesiDijalog2();
        }
    }

    private void PodesiDijalog1()
    {
        slikaNative.gameObject.SetActive(true);
        slikaBigNative.gameObject.SetActive(true);
        // If Komunikacija refuses the six button objects, the object is deactivated before
        // anything is filled or logged, which runs OnDisable.
        if (!Komunikacija.instance.RegisterForInterstitial(
            ctaButton,
            iconButton,
            adchoicesButton,
            bigImageButton,
            headlineButton,
            bodyButton))
        {
            gameObject.SetActive(false);
            return;
        }
        prikazanDijalog = 1;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_" + currentLocation + "_native_imp");
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_all_imp");
        }

        // Sets the shared Konstante flag that RewardDijalogControllerZaShop checks first when
        // Escape is pressed.
        Konstante.Chartboost = true;

        titleTXT.text = dijalogData1.adtitleFaceInterstitial;

        callToActionTXT.text = dijalogData1.adCalltoActionFaceInterstitial;

        descriptionTXT.text = dijalogData1.adDescriptionInterstitial;

        //nova slika
        if (Komunikacija.instance.icon != null)
        {
            // Source order for the small image: Komunikacija's icon, else the first texture, else
            // the small image is hidden.
            Texture2D slika = Komunikacija.instance.icon;
            slikaNative.sprite = Sprite.Create(slika, new Rect(0f, 0f, slika.width, slika.height), new Vector2(0.5f, 0.5f));
        }
        else if (Komunikacija.instance.textures[0] != null)
        {
            Texture2D slika = Komunikacija.instance.textures[0];
            slikaNative.sprite = Sprite.Create(slika, new Rect(0f, 0f, slika.width, slika.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            slikaNative.gameObject.SetActive(false);
        }

        // The big image always reads textures[0], even when an icon exists, so textures must hold
        // at least one element. A null entry hides the big image instead.
        if (Komunikacija.instance.textures[0] != null)
        {
            Texture2D slika = Komunikacija.instance.textures[0];
            slikaBigNative.sprite = Sprite.Create(slika, new Rect(0f, 0f, slika.width, slika.height), new Vector2(0.5f, 0.5f));

            //podesavam texturu tako da ne ispadne stretcovana
            float velSlike = sirinaBigImage / visinaBigImage;
            // With the default box the ratio is about 1.80. A 1200x628 texture (about 1.91) is
            // wider, so the else branch gives 923x483. A 600x600 texture (ratio 1) is taller, so
            // it gives 512x512.
            float slikaSrr = (float)slika.width / slika.height;
            if (slikaSrr < velSlike)//veca je visa izvuci sirinu
            {
                int novaSirina = (int)(visinaBigImage * slikaSrr);
                slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(novaSirina, visinaBigImage);
            }
            else
            {
                int novaVisina = (int)(sirinaBigImage / slikaSrr);
                slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaBigImage, novaVisina);
            }
        }
        else
        {
            slikaBigNative.gameObject.SetActive(false);
        }

        // The root is shown only after all content is set, and then Komunikacija is told by
        // message name which layout was displayed.
        dijalozi[0].SetActive(true);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikazanNativeIntersititialDialog");
        }
    }

    private void PodesiDijalog2()
    {
        // Unlike layout 1, this layout activates its images only after registration succeeds.
        if (!Komunikacija.instance.RegisterForInterstitial(
            ctaButton2,
            iconButton2,
            adchoicesButton2,
            bigImageButton2,
            headlineButton2,
            bodyButton2))
        {
            gameObject.SetActive(false);
            return;
        }
        slikaNative2.gameObject.SetActive(true);
        slikaBigNative2.gameObject.SetActive(true);
        prikazanDijalog = 2;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_" + currentLocation + "_native_imp");
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_all_imp");
        }

        Konstante.Chartboost = true;

        titleTXTd2.text = dijalogData1.adtitleFaceInterstitial;

        callToActionTXTd2.text = dijalogData1.adCalltoActionFaceInterstitial;

        descriptionTXTd2.text = dijalogData1.adDescriptionInterstitial;

        //nova slika
        if (Komunikacija.instance.icon != null)
        {
            Texture2D slika = Komunikacija.instance.icon;
            slikaNative2.sprite = Sprite.Create(slika, new Rect(0f, 0f, slika.width, slika.height), new Vector2(0.5f, 0.5f));
        }
        else if (Komunikacija.instance.textures[0] != null)
        {
            Texture2D slika = Komunikacija.instance.textures[0];
            slikaNative2.sprite = Sprite.Create(slika, new Rect(0f, 0f, slika.width, slika.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            slikaNative2.gameObject.SetActive(false);
        }

        if (Komunikacija.instance.textures[0] != null)
        {
            Texture2D slika = Komunikacija.instance.textures[0];
            slikaBigNative2.sprite = Sprite.Create(slika, new Rect(0f, 0f, slika.width, slika.height), new Vector2(0.5f, 0.5f));

            //podesavam texturu tako da ne ispadne stretcovana
            float velSlike = sirinaBigImage2 / visinaBigImage2;
            // Same fit against the default 1536x642 box, ratio about 2.39. A 1200x628 texture
            // (about 1.91) is narrower, so it becomes 1226x642.
            float slikaSrr = (float)slika.width / slika.height;
            if (slikaSrr < velSlike)//veca je visa izvuci sirinu
            {
                int novaSirina = (int)(visinaBigImage2 * slikaSrr);
                slikaBigNative2.GetComponent<RectTransform>().sizeDelta = new Vector2(novaSirina, visinaBigImage2);
            }
            else
            {
                int novaVisina = (int)(sirinaBigImage2 / slikaSrr);
                slikaBigNative2.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaBigImage2, novaVisina);
            }

        }
        else
        {
            slikaBigNative2.gameObject.SetActive(false);
        }

        dijalozi[1].SetActive(true);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikazanNativeIntersititialFullscreen");
        }
    }

    private void UkljuciX()
    {
        closeDugme.SetActive(true);
    }

    private void UgasiDijaloge()
    {
        dijalozi[0].SetActive(false);
        dijalozi[1].SetActive(false);
    }

    /// <summary>
    /// Runs on every close path, including a failed registration during OnEnable. Komunikacija is
    /// therefore notified and a new ad requested even when no layout was shown.
    /// </summary>
    private void OnDisable()
    {
        AudioListener.volume = prethodniVolume;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ZakasniChartboost();
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikazaoInterstitialReklamu("aa");
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd();
        }

        UgasiDijaloge();
    }

    /// <summary>
    /// A click counts only when the press and release raycasts hit objects with the same name. The
    /// press animation is released on the object stored at press time, even if the pointer moved.
    /// </summary>
    private void Update()
    {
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

    /// <summary>
    /// Dispatches on the hit object's name. Either close button closes after 0.5 s, the install and
    /// big-image objects of each layout open the ad, the adchoices name only logs, and any other
    /// name does nothing.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log("KlikNa2DObjekat native ad: " + imeObjekta);

        if (imeObjekta == "xDugmeNativeInterstitial")
        {
            Debug.Log("zatvara native ad");
            // Invoke finds the method by its string name, so renaming ZatvoriOvajOglas would stop
            // the delayed close without a compile error.
            Invoke("ZatvoriOvajOglas", 0.5f);
        }
        else if (imeObjekta == "closeDugme2")
        {
            Debug.Log("zatvara native ad");
            Invoke("ZatvoriOvajOglas", 0.5f);
        }

        else if (imeObjekta == "Install1Dugme")
        {
            OtvoriNativeAd();
        }
        else if (imeObjekta == "Install2Dugme")
        {
            OtvoriNativeAd2();
        }
        else if (imeObjekta == "adchoicesDugme")
        {
            Debug.Log("otvara adchoices");
        }

        else if (imeObjekta == "bigImage1")
        {
            OtvoriNativeAd();
        }
        else if (imeObjekta == "bigImage2")
        {
            OtvoriNativeAd2();
        }
    }

    private void ZatvoriOvajOglas()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Public variant that closes at once instead of after a delay.
    /// </summary>
    public void ZatvoriSve()
    {
        Debug.Log("zatvara native ad");
        gameObject.SetActive(false);
    }

    public void KlikNaAdchoice()
    {
        Debug.Log("otvara adchoices1");
    }

    public void KlikNaAdchoice2()
    {
        Debug.Log("otvara adchoices2");
    }

    /// <summary>
    /// Reports two click events, asks Komunikacija to open the ad, then closes this interstitial
    /// 0.5 s later. OtvoriNativeAd2 does the same apart from its log text.
    /// </summary>
    public void OtvoriNativeAd()
    {
        Debug.Log("OtvoriNativeAd");
        ponovi = false;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_" + currentLocation + "_native_cl");
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_all_cl");
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeInterstitialAd();
        }

        Debug.Log("klik na native ad");
        Invoke("ZatvoriOvajOglas", 0.5f);
    }

    public void OtvoriNativeAd2()
    {
        Debug.Log("OtvoriNativeAd2");
        ponovi = false;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_" + currentLocation + "_native_cl");
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Int_all_cl");
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeInterstitialAd();
        }

        Debug.Log("klik na native ad2");
        Invoke("ZatvoriOvajOglas", 0.5f);
    }

    void OnApplicationPause(bool paused)
    {
        // paused is false when the app resumes, so the interstitial closes when the app returns
        // from the background.
        if (!paused)
        {
            gameObject.SetActive(false);
        }
    }

    //animacije dugmadi
    private void AnimacijaDugmeta(string arg, int on)
    {
        // When on is 0, stores arg in pom and sets the Animator bool dugmePritisnuto. Any other
        // value clears the bool on the object named in pom and ignores arg, so the release always
        // targets the pressed object. Objects without an Animator are skipped.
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

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The touch point is offset forward by a fixed 4.71 before conversion. The method returns
        // the name of the nearest collider hit within 30 units, or an empty string on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
