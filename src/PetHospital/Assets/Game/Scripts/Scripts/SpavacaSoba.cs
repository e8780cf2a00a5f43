/*
 * Runs the bedroom screen: it puts the pet to sleep or wakes it, switches the room light, routes
 * taps to room changes and shops, and shows sleep bubbles. On enable it reads the OstavljenDaSpava
 * preference to learn whether the pet was left asleep. It then sets the lighting, face-paint tint,
 * sleep timer, stars and animation to match, and polls the spin button every second. Each frame
 * Update raycasts a tap through the HUD camera and the main camera, and a tap counts only when
 * press and release hit the same object name. Sleep state is shared through Konstante.spavaAvatar,
 * that preference, UgasenoSvetlo and OnemoguciKlik, and OnDisable relights the scene and stops the
 * sleep coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class SpavacaSoba : MonoBehaviour {

    public PodesavanjeModela podModel;
    public KontrolaAnimacija animacije;
    public Camera HudCamera, MainCamera;
    public DecorSpavaca logicSpavaca;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaTajmeraSpavanje kontrolaTajmeraSpavanje;
    public ScreenShotKontroler screenShootKontroler;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaEnergija energije;
    public KontrolaZvuka zvuci;

    public DugmeSoba stanjeDugmeta;

    public GameObject zvezdiceSpavanje;
    /// <summary>
    /// Names of the objects hit on mouse press by the HUD and main camera rays, or an empty string
    /// when a ray hits nothing; release compares against these to decide whether the tap is a
    /// click.
    /// </summary>
    private string rez2dKamera, rez3dKamera;

    /// <summary>
    /// True while the room is dark (gray ambient light, dark face paint); KlikNaLampu reads it to
    /// choose between darkening and relighting.
    /// </summary>
    private bool UgasenoSvetlo;
    private bool drziPristisnuto;
    /// <summary>
    /// Set while the pet sleeps; KlikNa2DObjekat then ignores every HUD button except the diamond,
    /// external-game and spin buttons.
    /// </summary>
    private bool OnemoguciKlik;

    /// <summary>
    /// Name of the last pressed button, kept by AnimacijaDugmeta so that the release resets the
    /// same Animator.
    /// </summary>
    private string pom = string.Empty;
    private float Sirina;
    private Vector3 PozicijaMisPocetna, PozicijaMisKrajnja;

    public GameObject spinDugme;
    public GameObject svetloOci1;
    public GameObject svetloOci2;

    /// <summary>
    /// Set by UpaliBubble while a native interstitial is still visible; Update then retries
    /// UpaliBubble, and t holds the earliest time of the next retry.
    /// </summary>
    private bool proveravajNativeInterstitial;
    private float t;

    /* NEW COLORS - REGULAR */
    public Color regularFacePaint;
    /// <summary>
    /// facePaintMat's _TintColor switches between regularFacePaint and darkFacePaint in step with
    /// RenderSettings.ambientLight going white or gray; both are global, so the change outlives
    /// this screen unless it is reset.
    /// </summary>
    public Color darkFacePaint;
    public Material facePaintMat;

    /// <summary>
    /// Hint hand pointing at the lamp, shown only through PaliGasiTutorijal.
    /// </summary>
    public GameObject rukaZaLampu;

    private void PodesiModel()
    {
        podModel.PodesiModelSpavaca();
    }

    /*
 * Svake sekunde proverava da li da se upali ili ugasi imageSpin
 * ovo bude kao alternativa da se hardkodira u updejtu svaki frame 
 */
    private void ProveriSpinDugme()
    {
        // With imaCoupon false, the spin button is active exactly when Konstante.imaVideoReklame
        // is true; this runs every second from the InvokeRepeating started in OnEnable.
        bool imaCoupon = false;

        if (Konstante.imaVideoReklame == true || imaCoupon)
        {
            UnityEngine.Debug.Log("ima video spin");
            spinDugme.SetActive(true);
        }
        else
        {
            UnityEngine.Debug.Log("nema video spin");
            spinDugme.SetActive(false);
        }
    }

    /// <summary>
    /// The model is set up before ProveriSpavanje picks an animation for it. The click lock and
    /// light flag are cleared first, so ProveriSpavanje can set them again if the pet is still
    /// asleep.
    /// </summary>
    private void OnEnable()
    {
        
        // PROVERA STANJA DUGMETA
        stanjeDugmeta.PodesiStanjeDugmeta(true);
        logicSpavaca.SetNewElementsBadgeMainInterface();
        PodesiModel();

        OnemoguciKlik = false;
        UgasenoSvetlo = false;

        ProveriSpavanje();
        PaliGasiTutorijal(true);

        // Starts the one-second spin-button poll with no delay; OnDisable cancels it by the same
        // method name.
        InvokeRepeating("ProveriSpinDugme", 0, 1.0f);
    }

    private void OnDisable()
    {
        CancelInvoke("ProveriSpinDugme");

        // When KontrolaEnergija.ubioIgru is set, everything after the poll cancel is skipped, so
        // lighting, button state and the sleep preference stay as they are.
        if(KontrolaEnergija.ubioIgru == true)
        {
            return;
        }

        UgasiBubble();

        // PROVERA STANJA DUGMETA
        stanjeDugmeta.PodesiStanjeDugmeta(false);

        // Ambient light and the shared material are global, so they are reset to the lit state
        // here; otherwise the next room would stay dark.
        RenderSettings.ambientLight = Color.white;
        facePaintMat.SetColor("_TintColor", regularFacePaint);

        svetloOci1.SetActive(true);
        svetloOci2.SetActive(true);

        // PROVERA DA LI OSTAVLJAMO DA SPAVA
        if (Konstante.spavaAvatar == false)
        {
            // Only an awake pet has the flag reset to "ne". A sleeping pet keeps "da", so
            // ProveriSpavanje finds it asleep on the next enable.
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }
        

        // UGASI ZVEZDE SPAVANJA
        if (zvezdiceSpavanje != null)
        {
            zvezdiceSpavanje.SetActive(false);
        }

        // animacija
        animacije.StopirajKoritinuKodPrekidaSpavanja();

        // Coroutines started by name must be stopped by name; this ends a Zaspi still in its
        // three-second wait, so it cannot turn the stars or a bubble on after leaving.
        StopCoroutine("Zaspi");
        StopCoroutine("ZaspiSam");
    }

    private void Start()
    {
        Sirina = Screen.width;
        logicSpavaca.GetActiveData();
    }

    /// <summary>
    /// Rebuilds the scene from saved state in four cases. Saved asleep with energy at or above 100:
    /// the room stays dark, the timer stops, the flag clears and NaspavaoSe plays. Saved asleep
    /// with less energy: the pet keeps sleeping with the room dark, the timer running, clicks
    /// locked, SpavaLoop, a bubble and the stars. Awake with exactly 100: the room lights up and
    /// the pet goes idle. Awake with any other energy: idle or the level-up animation, with
    /// lighting untouched.
    /// </summary>
    private void ProveriSpavanje()
    {

        // GetString returns an empty string for a missing key, so anything except exactly "da"
        // counts as awake.
        if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            Konstante.spavaAvatar = true;
        }
        else
        {
            Konstante.spavaAvatar = false;
        }

        // Clears any earlier bubble before the cases below decide whether to show a new one.
        UgasiBubble();

        OnemoguciKlik = false;

        if (Konstante.spavaAvatar == true)
        {
            spinDugme.SetActive(false);

            Debug.Log("Usao Ovde1");

            // For example, energy 100 wakes a saved sleeper and 99 keeps it asleep.
            if (energije.VratiEnergijuSpavaca() >= 100)
            {
                Debug.Log("Usao Ovde1 1");
                kontrolaTajmeraSpavanje.UkljuciTajmer(false);

                // UGASI ZVEZDE SPAVANJA
                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(false);
                }
                // UGASI SVETLO
                RenderSettings.ambientLight = Color.gray;
                facePaintMat.SetColor("_TintColor", darkFacePaint);

                Konstante.spavaAvatar = false;

                UgasenoSvetlo = true;

                UgasiBubble();

                animacije.NaspavaoSe();
            }
            else
            {
                Debug.Log("Usao Ovde1 2");
                OnemoguciKlik = true;

                // UGASI SVETLO
                RenderSettings.ambientLight = Color.gray;
                facePaintMat.SetColor("_TintColor", darkFacePaint);
                
                Konstante.spavaAvatar = true;

                UgasenoSvetlo = true;

                kontrolaTajmeraSpavanje.UkljuciTajmer(true);

                animacije.SpavaLoop();

                UpaliBubble();

                // UPALI ZVEZDE SPAVANJA
                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(true);
                }
            }
        }
        else
        {
            // Only exactly 100 resets the light and the eye lights here; other values leave the
            // lighting as it already is.
            if (energije.VratiEnergijuSpavaca() == 100)
            {
                Debug.Log("Usao Ovde2");
                kontrolaTajmeraSpavanje.UkljuciTajmer(false);

                // UPALI SVETLO
                RenderSettings.ambientLight = Color.white;
                facePaintMat.SetColor("_TintColor", regularFacePaint);

                svetloOci1.SetActive(true);
                svetloOci2.SetActive(true);

                // UGASI ZVEZDE SPAVANJA
                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(false);
                }

                // IDLE ANIMACIJA
                animacije.PustiIdle("promenaSobe");
            }
            else
            {
                Debug.Log("Usao Ovde3");

                if (zvezdiceSpavanje != null)
                {
                    zvezdiceSpavanje.SetActive(false);
                }

                kontrolaTajmeraSpavanje.UkljuciTajmer(false);

                // Konstante.posleLevelUp is cleared before the level-up animation plays, so that
                // animation plays once per level-up.
                if (Konstante.posleLevelUp == false)
                {
                    animacije.PustiIdle("promenaSobe");
                }
                else
                {
                    Konstante.posleLevelUp = false;
                    animacije.PosleLevelUpAnim();
                }

            }
        }

        Debug.Log("Provera Spavaanje " + Konstante.spavaAvatar);
    }

    private void Update()
    {
        // With the Konstante.Chartboost flag set, the back key is passed to the Komunikacija
        // object's SkloniChartboost. Otherwise the quit dialog opens only when no dialog or drawer
        // is active.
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
                if (Konstante.dialogActive == false && Konstante.drawerActive == false)
                {
                    Debug.Log("ugasi igricu iz Kuhinje");
                    kontrolaProtoka.UpaliQuitDijalog();
                }
            }

        }

        // On press this hides the lamp hint, stops the listening animation and records what each
        // camera's ray hits; only a HUD hit gets the pressed-button animation.
        if (Input.GetMouseButtonDown(0) == true)
        {

            PaliGasiTutorijal(false);

            animacije.UgasiSlushanje();

            PozicijaMisPocetna = Input.mousePosition;

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera != string.Empty)
            {
                // ANIMACIJA DUGMETA
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) == true)
        {
            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dKameraSada = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraSada = RaycastFunct3DCamera(Input.mousePosition);

            // HUD hits take priority: a 3D object is handled only when the press hit nothing on
            // the HUD. In both cases press and release must hit the same name; for example,
            // pressing "Lampe" and releasing over a wall gives two names and no click.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == rez3dKameraSada)
                {
                    if (Konstante.zabranaKlika == false)
                    {
                        KlikNa3DObjekat(rez3dKameraSada);
                    }
                }
            }
            else
            {
                if (rez2dKamera == rez2dKameraSada)
                {
                    KlikNa2DObjekat(rez2dKameraSada);
                }

                // ANIMACIJA DUGMETA
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        // cekaj da se ugasi nativeinterstitial, proverava svake sekunde
        if (proveravajNativeInterstitial == true && t < Time.time)
        {
            // Limits retries to one per second. UpaliBubble clears proveravajNativeInterstitial
            // once the interstitial is gone or no native ad applies, and that ends the loop.
            t = Time.time + 1f;
            UpaliBubble();
        }
    }

    
    /// <summary>
    /// With the light on, energy below 100 and no need to pee starts Zaspi; otherwise the room only
    /// darkens and an ad is requested. With the light off, the room is relit, and a sleeping pet is
    /// woken and its saved sleep cleared.
    /// </summary>
    private void KlikNaLampu()
    {
        if (UgasenoSvetlo == false)
        {
            zvuci.PustiZvukInterface(11);
            if (energije.VratiEnergijuSpavaca() < 100 && Konstante.pishkiMuSe == false)
            {
                StartCoroutine("Zaspi");
            }

            else
            {
                RenderSettings.ambientLight = Color.gray;
                facePaintMat.SetColor("_TintColor", darkFacePaint);

                UgasenoSvetlo = true;

                // poziv
                PozoviReklame();
            }
        }
        else
        {
            zvuci.PustiZvukInterface(12);
            RenderSettings.ambientLight = Color.white;
            facePaintMat.SetColor("_TintColor", regularFacePaint);

            // UPALI OCI
            svetloOci1.SetActive(true);
            svetloOci2.SetActive(true);

            UgasenoSvetlo = false;

            // UGASI ZVEZDE SPAVANJA
            if (zvezdiceSpavanje != null)
            {
                zvezdiceSpavanje.SetActive(false);
            }

            // PROVERA DA LI JE VEC ZASPAO
            if (Konstante.spavaAvatar == true)
            {
                // Stopping Zaspi here keeps its delayed step from showing stars and a bubble after
                // the pet has been woken.
                StopCoroutine("Zaspi");

                Konstante.spavaAvatar = false;
                OnemoguciKlik = false;
                // For example, energy 5 plays NijeSeNaspavao and energy 40 plays NaspavaoSe.
                if (energije.VratiEnergijuSpavaca() < 10)
                {
                    animacije.NijeSeNaspavao();
                }
                else
                {
                    animacije.NaspavaoSe();
                }

                PlayerPrefs.SetString("OstavljenDaSpava","ne");
            }
        }
    }

    /// <summary>
    /// The first part runs in the frame of the lamp tap: it darkens the room, saves "da", locks
    /// clicks and starts the sleep timer. The part after the wait resumes three seconds later
    /// unless KlikNaLampu, ProbudiAvataraKadPopijePotion or OnDisable stop it by name.
    /// </summary>
    IEnumerator Zaspi()
    {
        Debug.Log("Pozvao Zaspi Korutinu");

        spinDugme.SetActive(false);

        RenderSettings.ambientLight = Color.gray;
        facePaintMat.SetColor("_TintColor", darkFacePaint);

        PlayerPrefs.SetString("OstavljenDaSpava","da");

        UgasenoSvetlo = true;

        Konstante.spavaAvatar = true;
        // ONEMOGUCI KLIK
        OnemoguciKlik = true;

        kontrolaTajmeraSpavanje.UkljuciTajmer(true);

        bool rate = false;

        // The rate dialog appears only once, because the key's existence, not its value, marks it
        // as shown. When it appears, no ad is requested and no bubble is shown after the wait.
        if (PlayerPrefs.HasKey("pitaoZaRate") == false)
        {
            //pali rate popuo
            rate = true;
            PlayerPrefs.SetString("pitaoZaRate", "aaa");
            kontrolaProtoka.UpaliRate1Dijalog();
        }
        else
        {
            // poziv
            PozoviReklame();
        }
        

        animacije.PripremaSpavanja();

        yield return new WaitForSeconds(3.0f);

        // UPALI ZVEZDE SPAVANJA
        if (zvezdiceSpavanje != null)
        {
            zvezdiceSpavanje.SetActive(true);
        }


        if(rate == false)
        {
            UpaliBubble();
        }

    }

    private void UgasiBubble()
    {
        kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
    }

    /// <summary>
    /// With a fully loaded native ad and no BlokirajReklame key, this shows bubble 4, or waits
    /// through Update's retry while the native interstitial is visible. Otherwise it shows bubble 0
    /// to 3 for the first external game that is not installed, and none for "nema".
    /// </summary>
    private void UpaliBubble()
    {
        if( Komunikacija.instance.unifiedNativeAdFullyLoadedBubble == true && PlayerPrefs.HasKey("BlokirajReklame") == false )
        {

            if (GameObject.Find("Komunikacija") != null)
            {
                if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().nativeInterstitialObject.activeInHierarchy == false)
                {
                    proveravajNativeInterstitial = false;
                    kontrolaProtoka.UpaliBubbleZaSpavacu(4);
                }
                else
                {
                    // cekaj da se ugasi nativeinterstitial
                    proveravajNativeInterstitial = true;
                }
            }
        }
        else
        {
            proveravajNativeInterstitial = false;
            string pom = ProveriBubbleZaEksterneIgre();

            if (pom == "emma")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(0);
            }
            else if (pom == "dog1")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(1);
            }
            else if (pom == "dog2")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(2);
            }
            else if (pom == "ladydog")
            {
                kontrolaProtoka.UpaliBubbleZaSpavacu(3);
            }
        }
    }

    /// <summary>
    /// Checks four package ids in a fixed order and returns the key of the first one not installed,
    /// or "nema" when all are installed. Without a Komunikacija object it returns "emma", the first
    /// key.
    /// </summary>
    private string ProveriBubbleZaEksterneIgre()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.evnera.virtualpet") == false)
            {
                return "emma";
            }
            else if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.zenrovan.myvirtualpet") == false)
            {
                return "dog1";
            }
            else if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.jaldetias.mytalkingdog2") == false)
            {
                return "dog2";
            }
            else if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.fennotix.virtualpet") == false)
            {
                return "ladydog";
            }
            else
            {
                return "nema";
            }


        }
        else
        {
            return "emma";
        }
    }

    /// <summary>
    /// Dispatches on the collider name from the main-camera ray. The ears react only while the pet
    /// is awake, the lamp toggles sleep, and two named objects open an external game; any other
    /// name does nothing.
    /// </summary>
    private void KlikNa3DObjekat(string imeObjekta)
    {
        if (Konstante.zabranaKlika == false)
        {
            if (imeObjekta == "LevoUvoKol")
            {
                if (drziPristisnuto == false)
                {
                    if (Konstante.spavaAvatar == false)
                    {
                        animacije.LevoUvo();
                    }
                }
            }
            else if (imeObjekta == "DesnoUvoKol")
            {
                if (drziPristisnuto == false)
                {
                    if (Konstante.spavaAvatar == false)
                    {
                        animacije.DesnoUvo();
                    }
                }
            }
            else if (imeObjekta == "Lampe")
            {
                if (Konstante.zabranaKlika == false)
                {
                    Debug.Log("Kliknuo na lampu");
                    // POKRETANJE LAMPE
                    KlikNaLampu();
                }
            }
            else if (imeObjekta == "MVPDugme")
            {
                if (Konstante.zabranaKlika == false)
                {
                    OtvoriExternuIgru("com.jaldetia.talkingpet", "prazno");
                }
            }
            else if (imeObjekta == "EmmaDugme")
            {
                if (Konstante.zabranaKlika == false)
                {
                    OtvoriExternuIgru("com.evnera.virtualpet", "prazno");
                }
            }
        }
    }

    private void OtvoriExternuIgru(string arg)
    {

        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg) == true)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            }
            else
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
            }
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
    }
    /// <summary>
    /// Handles a HUD click by the hit object's name: the sleep lock filters the name first, then
    /// sounds play, then at most one action runs.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log("Klika na 2D spavaca: " + imeObjekta + " : " + OnemoguciKlik);

        // While OnemoguciKlik is set, every name outside this nested list returns before any sound
        // plays.
        if (OnemoguciKlik == true)
        {
            // PROVERA BUTTONA
            if (imeObjekta != "DijamantDugme")
            {
                if (imeObjekta != "emmaDugme")
                {
                    if (imeObjekta != "dog2Dugme")
                    {
                        if (imeObjekta != "dog1Dugme")
                        {
                            if (imeObjekta != "ladyDogDugme")
                            {
                                if (imeObjekta != "SpinTheWheelDugme") 
                                {
                                    return;
                                }
                                
                            }
                        }
                    }
                    
                    
                }
                
            }
        }

        // PLAY SOUNDS
        if (imeObjekta != "emmaDugme" && imeObjekta != "dog2Dugme" && imeObjekta != "dog1Dugme" && imeObjekta != "ladyDogDugme")
        {
            // Stops other sounds for every button except the four external-game buttons.
            zvuci.ZaustaviSveZvuke();
        }

        // MAIN SOUND ON CLICK
        if (imeObjekta == "ScreenshotDugme")
        {
            Debug.Log("screenshot zvuk");
            // The screenshot button plays interface sound 1; every other name, including names
            // with no action below, plays sound 0.
            zvuci.PustiZvukInterface(1);
        }
        else
        {
            zvuci.PustiZvukInterface(0);
        }

        // DNEVNA SOBA
        if (imeObjekta == "DnevnaSobaDugme")
        {
            ProbudiAvataraKadMenjasSobu();

            kontrolaProtoka.UpaliSobuDnevnu();
            
        }
        // KUPATILO SOBA
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            
            kontrolaProtoka.UpaliSobuKupatilo();
            
        }
        // KUHINJA SOBA
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            ProbudiAvataraKadMenjasSobu();
            
            kontrolaProtoka.UpaliSobuKuhinju();
        }
        //STIKERI
        else if (imeObjekta == "StikeriSobaDugme")
        {
            kontrolaProtoka.UpaliSobuStikeri();
        }
        // LEVEL INFO
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtoka.UpaliLevelInfo();
        }
        // SPMARTPHONE
        else if (imeObjekta == "ScreenshotDugme")
        {
            // MISIJE
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                // Mission progress is reported only when the missions controller exists, and the
                // screenshot is taken either way.
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room, 1, 3);
            }
            screenShootKontroler.Slikaj();
        }
        // CONINS SHOP
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }
        // DIAMOND SHOP
        else if (imeObjekta == "DiamondsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        // SETTINGS
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtoka.UpaliSettings();
        }
        // DRESS UP
        else if (imeObjekta == "DressUpDugme")
        {
            ProbudiAvataraKadMenjasSobu();

            kontrolaProtoka.UpaliDressUpSobu();
            
        }
        // DECOR
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtoka.UpaliDecorSobuSpavacu();
        }
        // OPTIONS
        else if (imeObjekta == "OptionsDugme")
        {

            // Both bubble sets are cleared, then the options button's current state is read and
            // the opposite is requested, so each tap opens or closes the menu.
            kontrolaProtoka.UgasiSveBubblove();
            kontrolaProtoka.UgasiSveBubbloveZaSpavacu();

            if (GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState() == true)
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
            }
            else
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
            }
        }
        // PRANJE ZUBA
        else if (imeObjekta == "PranjeZubaDugme")
        {
            Debug.Log("Otvara pranje zuba sobu");
            kontrolaProtoka.PranjeZubaSoba();
        }
        // KUPANJE
        else if (imeObjekta == "KupanjeDugme")
        {
            // PROVERI ENERGIJU
            GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");
            // PROVERI DA LI SE PISA
            if (Konstante.pishkiMuSe == true)
            {
                // Needing to pee takes priority over being dirty; when neither flag is set, the
                // tap only plays its sound and sends the energy message.
                kontrolaProtoka.UpaliSobuGdePisa();
            }
            else if (Konstante.prljavJe == true)
            {
                kontrolaProtoka.UpaliKupanjeSobu();
            }
        }
        // COLORING
        else if (imeObjekta == "BojankaDugme")
        {
            kontrolaProtoka.UpaliBojanke();
        }
        // MINI GAMES
        else if (imeObjekta == "MiniGamesDugme")
        {
            kontrolaProtoka.UpaliMiniGames();
        }

        // MISIJE
        else if (imeObjekta == "MisijeDugme")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        // FACEBOOK
        else if (imeObjekta == "FacebookEkranDugme")
        {
            kontrolaProtoka.UpaliFacebookEkran();
        }

        else if (imeObjekta == "FreeShopDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }

        // NOTIFIKACIJA ZA MISIJE
        else if (imeObjekta == "MisijeNotifikacija")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        // EMMA DUGME
        else if (imeObjekta == "emmaDugme")
        {
            OtvoriExternuIgru("com.evnera.virtualpet", "prazno");
        }
        // DOG2 DUGME
        else if (imeObjekta == "dog2Dugme")
        {
            OtvoriExternuIgru("com.jaldetias.mytalkingdog2", "prazno");
        }
        else if(imeObjekta == "mashaDugme")
        {
            OtvoriExternuIgru("com.zenrovan.myvirtualpet", "prazno");
        }
        // LADY DOG DUGME
        else if (imeObjekta == "ladyDogDugme")
        {
            OtvoriExternuIgru("com.fennotix.virtualpet", "prazno");
        }
        else if(imeObjekta == "SpinTheWheelDugme")
        {
            // Stores a preference key marking that the spin button was tapped, and sets the static
            // WatchVideoAwesome.lokacijaVideo before the watch-video dialog opens.
            PlayerPrefs.SetString("kliknuoPrviPutNaSpinDugme", "aaa");
            WatchVideoAwesome.lokacijaVideo = "tocakDugme";
            kontrolaProtoka.UpaliNoviWatchVideoAwesomeDijalog();
        }

    }

    /// <summary>
    /// Opens the app with this package id through Komunikacija when it is installed. If it is not
    /// installed, or there is no Komunikacija object, the store page for that id opens instead.
    /// </summary>
    private void OtvoriExternuIgru(string arg, string linkIOS)
    {

        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg) == true)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            }
            else
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
            }
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
    }

    /*
     * ovde se budi avatar kad se energija podigne na 100
     */
    public void ProbudiAvataraKadJeEnergijaPuna()
    {
        // Public entry point for waking the pet when energy fills: it clears the sleep bubbles and
        // then runs the same wake-up as drinking a potion.
        UgasiBubble();
        ProbudiAvataraKadPopijePotion();
    }
    /// <summary>
    /// Stops the timer and Zaspi, relights the room and eye lights, clears the saved sleep, unlocks
    /// clicks and hides the stars. NaspavaoSe plays only when the pet was asleep, so an awake pet
    /// keeps its current animation.
    /// </summary>
    private void ProbudiAvataraKadPopijePotion()
    {
        kontrolaTajmeraSpavanje.UkljuciTajmer(false);

        // STOP COROUTINE
        StopCoroutine("Zaspi");

        RenderSettings.ambientLight = Color.white;
        facePaintMat.SetColor("_TintColor", regularFacePaint);
        // UPALI OCI
        svetloOci1.SetActive(true);
        svetloOci2.SetActive(true);

        UgasenoSvetlo = false;

        PlayerPrefs.SetString("OstavljenDaSpava", "ne");

        if (Konstante.spavaAvatar == true)
        {
            animacije.NaspavaoSe();
        }

        Konstante.spavaAvatar = false;

        OnemoguciKlik = false;

        // UGASI ZVEZDE SPAVANJA
        if (zvezdiceSpavanje != null)
        {
            zvezdiceSpavanje.SetActive(false);
        }
    }
    private void ProbudiAvataraKadMenjasSobu()
    {
    }
    
    /// <summary>
    /// Sends a message asking the Komunikacija object to show an ad tagged "sleep"; nothing happens
    /// when the object is absent.
    /// </summary>
    private void PozoviReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "sleep");
        }

    }

    /// <summary>
    /// A value of 0 stores the name and sets the Animator bool dugmePritisnuto to true; any other
    /// value clears it on the stored name, not the argument. For example, press SettingsDugme and
    /// release elsewhere, and the release still clears SettingsDugme.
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

    /*
     * VRACA IME OBJEKTA KOJEM SE PRISTUPA (2D)
     * SAMO KOD KLIKA
     */
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        // The ray is built from the screen point moved 4.71 units forward and hits only within 30
        // units; the hit object's name is returned, or an empty string on a miss.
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

    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        // The same test through the main camera for the room's 3D objects. Both methods use
        // Physics.Raycast, so HUD buttons need 3D colliders.
        ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }


    /// <summary>
    /// Passing true shows the hint only when the pet is tired, awake and does not need to pee, and
    /// otherwise leaves it unchanged. Passing false always hides it, and Update does that on every
    /// press.
    /// </summary>
    private void PaliGasiTutorijal(bool arg)
    {
        // hint
        if (arg == true)
        {
            if (Konstante.umoranJe == true)
            {
                if(Konstante.spavaAvatar == false)
                {
                    if(Konstante.pishkiMuSe == false)
                    {
                        rukaZaLampu.SetActive(arg);
                    }
                }
            }
        }
        else
        {
            rukaZaLampu.SetActive(arg);
        }
        
    }
}
