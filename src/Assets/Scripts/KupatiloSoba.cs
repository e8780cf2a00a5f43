/*
 * Runs the bathroom room screen, reacting to taps on the pet, the fixtures and the HUD. On each
 * enable it refreshes energy, the model and mouth anchor, and badges, plays one entry animation,
 * and shows a pointer hint toward the toilet, sink or tub based on the need flags in Konstante.
 * Each frame, Update raycasts the pointer through the HUD camera and the main camera. A press
 * records what was hit, and a release on the same object dispatches to KlikNa2DObjekat for HUD
 * buttons or to KlikNa3DObjekat for scene colliders. A press on empty space that is still held
 * after 0.3 seconds makes the pet follow the finger until release. Most actions hand off to
 * KontrolaProtokaKrozEkrane to switch screens.
 */
#region

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#endregion

public class KupatiloSoba : MonoBehaviour
{
    public PodesavanjeModela podModela;

    /// <summary>
    /// Mouth heights indexed by the saved model size minus one, so size 1 reads element 0. The
    /// array needs an entry for every size that can be stored.
    /// </summary>
    public float[] vrednostiPozicijeUsta;
    /// <summary>
    /// Its world x and y are the origin from which finger offsets are measured while the pet
    /// follows a hold.
    /// </summary>
    public Transform pozicijaUsta;

    public KontrolaAnimacija animacije;
    public Animator avatarAnim;
    /// <summary>
    /// Used both for the HUD raycast and for converting the finger's screen position to world space
    /// during drag following.
    /// </summary>
    public Camera HudCamera;

    public Camera MainCamera;

    public DecorKupatilo logicKupatilo;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public ScreenShotKontroler screenShootKontroler;

    public KontrolaEnergija energije;

    public KontrolaZvuka kontrolaZvuka;

    public DugmeSoba stanjeDugmeta;

    public GameObject Muve;

    /// <summary>
    /// Name of the button hit on the last press, kept so that the release clears the pressed
    /// animation on that same button.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Hit names recorded at mouse-down. The release compares fresh hits against them, so a click
    /// fires only when press and release land on the same object. An empty string means the camera
    /// hit nothing.
    /// </summary>
    private string rez2dKamera;

    private string rez3dKamera;

    /// <summary>
    /// True from a press on empty space until release. It gates drag following in Update and the
    /// per-part reactions in KlikNa3DObjekat.
    /// </summary>
    private bool drziPristisnuto;

    /// <summary>
    /// Set when a press starts on the belly or head collider. The release then triggers that part
    /// even if the finger has moved off it.
    /// </summary>
    private bool PoceoStomak;

    private bool PoceoGlava;
    /// <summary>
    /// Set by ProveriSwipePrazno once an empty-space hold lasts 0.3 seconds. The release then
    /// returns the pet to idle instead of clicking.
    /// </summary>
    private bool pratiGlavom;


    /// <summary>
    /// While true, releases dispatch no clicks. This class only ever sets it to false.
    /// </summary>
    private bool pisaTrenutno;

    public GameObject kutijaVideoReklame;
    public GameObject spinDugme;

    public GameObject rukaNaWC;
    public GameObject rukaNaLavabo;
    public GameObject rukaNaKadu;

    public Animator animacijaWCZnak;

    private bool uvekNekaPisa;

    /// <summary>
    /// Applies the bathroom model setup first, then moves the mouth anchor to match the saved size.
    /// </summary>
    private void PodesiModel()
    {
        podModela.PodesiModelKupatilo();
        PodesiPozicijuUsta();
    }


    private void PodesiPozicijuUsta()
    {
        // The size defaults to 1 when it was never saved. For example, size 2 sets the anchor's
        // local y to vrednostiPozicijeUsta[1] and keeps its x and z.
        var velicinaModela = PlayerPrefs.GetInt("velicinaModela", 1);
        pozicijaUsta.localPosition = new Vector3(pozicijaUsta.localPosition.x, vrednostiPozicijeUsta[velicinaModela - 1],
            pozicijaUsta.localPosition.z);
    }

    /// <summary>
    /// Polled once per second while the room is enabled, so the spin button appears or hides soon
    /// after the video ad flag changes.
    /// </summary>
    private void ProveriSpinDugme()
    {
        var jelImaVideo = false;

        if (Konstante.imaVideoReklame || jelImaVideo)
        {
            Debug.Log("ima video spin");
            spinDugme.SetActive(true);
        }
        else
        {
            Debug.Log("nema video spin");
            spinDugme.SetActive(false);
        }
    }


    /// <summary>
    /// Runs each time the room is shown. It resets lighting and the peeing state, starts the
    /// spin-button poll, and chooses exactly one entry animation.
    /// </summary>
    private void OnEnable()
    {
        GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");

        kutijaVideoReklame.SetActive(true);

        stanjeDugmeta.PodesiStanjeDugmeta(true);

        // Repeats every second from now until OnDisable cancels it by name.
        InvokeRepeating("ProveriSpinDugme", 0f, 1f);
        PodesiModel();
        logicKupatilo.SetNewElementsBadgeMainInterface();

        RenderSettings.ambientLight = Color.white;
        pisaTrenutno = false;

        // Only the highest pending flag is consumed and played: an outfit change beats a decor
        // change, which beats level-up. With none set, the pet plays idle. A lower flag that is
        // left set is handled on a later enable.
        if (Konstante.promenioOutFit)
        {
            Konstante.promenioOutFit = false;
            animacije.PromenioOutFit();
        }
        else if (Konstante.promenioDecorSobe)
        {
            Konstante.promenioDecorSobe = false;
            animacije.PromenioDekorSobe();
        }
        else if (!Konstante.posleLevelUp)
        {
            animacije.PustiIdle("promenaSobe");
        }
        else
        {
            Konstante.posleLevelUp = false;
            animacije.PosleLevelUpAnim();
        }
        // Hints are hidden, then recomputed now and again after one and two seconds, so need flags
        // that change shortly after the room opens still get their hint.
        UgasiRuke();
        PodesiTutorijalWC();
        Invoke("ProveriPonovoRuke", 1f);
        Invoke("ProveriPonovoRuke", 2f);
    }

    private void ProveriPonovoRuke()
    {
        PodesiTutorijalWC();
    }


    /// <summary>
    /// The spin poll is always cancelled. The remaining teardown is skipped when
    /// KontrolaEnergija.ubioIgru is set.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke("ProveriSpinDugme");
        if (KontrolaEnergija.ubioIgru) return;

        kutijaVideoReklame.SetActive(false);
        UgasiRuke();
        stanjeDugmeta.PodesiStanjeDugmeta(false);
        pisaTrenutno = false;
        kontrolaZvuka.ZaustaviSveZvuke();
        // All sounds are stopped before interface sound 0 plays, so the stop does not cut off the
        // leaving sound.
        kontrolaZvuka.PustiZvukInterface(0);
    }

    /// <summary>
    /// Unity runs Start once, after the first OnEnable.
    /// </summary>
    private void Start()
    {
        logicKupatilo.GetActiveData();
    }

    private void UgasiRuke()
    {
        rukaNaWC.SetActive(false);
        rukaNaLavabo.SetActive(false);
        rukaNaKadu.SetActive(false);
    }

    /// <summary>
    /// At most one hint is shown, by priority: needing the toilet beats dirty teeth, which beats
    /// being dirty. The toilet sign blinks only in the first case, and every hint that is not
    /// chosen is switched off.
    /// </summary>
    private void PodesiTutorijalWC()
    {
        if (Konstante.pishkiMuSe)
        {
            animacijaWCZnak.SetBool("TrepkajZnak", true);
            rukaNaWC.SetActive(true);
        }
        else
        {
            animacijaWCZnak.SetBool("TrepkajZnak", false);
            rukaNaWC.SetActive(false);
            if (Konstante.prljaviZubi)
            {
                rukaNaLavabo.SetActive(true);
            }
            else
            {
                rukaNaLavabo.SetActive(false);
                if (Konstante.prljavJe)
                {
                    rukaNaKadu.SetActive(true);
                }
                else
                {
                    rukaNaKadu.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// When the pet needs the toilet, the flies object is hidden if present and the toilet room
    /// opens. Otherwise only interface sound 2 plays.
    /// </summary>
    private void ProveriWC()
    {
        Debug.Log("Proveri WC: " + Konstante.pishkiMuSe);
        if (Konstante.pishkiMuSe || uvekNekaPisa)
        {
            if (Muve != null) Muve.SetActive(false);

            kontrolaProtoka.UpaliSobuGdePisa();
        }
        else
        {
            kontrolaZvuka.PustiZvukInterface(2);
        }
    }

    private void Update()
    {
        // Back key: if the Chartboost flag is set, it asks Komunikacija to dismiss that view.
        // Otherwise it opens the quit dialog, unless a dialog or drawer is already open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else if (!Konstante.dialogActive && !Konstante.drawerActive)
            {
                Debug.Log("ugasi igricu iz Kuhinje");
                kontrolaProtoka.UpaliQuitDijalog();
            }
        }
        // A press first stops the listening animation, then records both hits. Any HUD hit takes
        // precedence over what lies behind it in the 3D scene.
        if (Input.GetMouseButtonDown(0))
        {
            animacije.UgasiSlushanje();
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);


            // Belly and head presses are remembered for the release. A press that hits nothing in
            // either camera starts a hold that may turn into drag following. A press on any other
            // scene collider is resolved purely on release.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == "StomakKol") PoceoStomak = true;
                else if (rez3dKamera == "GlavaKol") PoceoGlava = true;
                else if (rez3dKamera == string.Empty)
                {
                    drziPristisnuto = true;
                    StartCoroutine("ProveriSwipePrazno");
                }
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            var rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            var rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;
            

            // The branch is chosen from the press-time hits, so a gesture that started on a button
            // stays a button gesture.
            if (rez2dKamera == string.Empty)
            {
                if (PoceoStomak)
                {
                    PoceoStomak = false;
                    KlikNa3DObjekat("StomakKol");
                }
                else if (PoceoGlava)
                {
                    PoceoGlava = false;
                    KlikNa3DObjekat("GlavaKol");
                }
                else if(pratiGlavom)
                {
                    // A hold that became following ends here. The pet returns to idle and no click
                    // is dispatched.
                    pratiGlavom = false;
                    StopCoroutine("ProveriSwipePrazno");
                    animacije.PustiIdle("PratioGlavom");    
                }
                else if (rez3dKamera == rez3dKamera2 && !pisaTrenutno) KlikNa3DObjekat(rez3dKamera2);
            }
            else
            {
                // A HUD click fires only when the release hits the same button. The pressed
                // animation is cleared whether or not it fired.
                if (rez2dKamera == rez2dKamera2 && !pisaTrenutno) KlikNa2DObjekat(rez2dKamera2);
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        // While held, the finger's offset from the mouth anchor, divided by 1.5, steers the pet's
        // horizontal and vertical follow. This runs from the start of the hold, before following
        // is confirmed. For example, a finger 3 units right of and 1.5 units above the mouth gives
        // 2 and 1.
        if (drziPristisnuto)
        {
            var tackaSvet2d = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            // Only x and y of the converted point are used, so the depth returned by
            // ScreenToWorldPoint does not matter.
            var mousePosTemp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            var mousePos2d = new Vector2(mousePosTemp.x, mousePosTemp.y);

            var razlikaVektoraX = mousePos2d.x - tackaSvet2d.x;
            var razlikaVektoraY = mousePos2d.y - tackaSvet2d.y;

            animacije.PratiPrstVod(razlikaVektoraX / 1.5f);
            animacije.PratiPrstUsp(razlikaVektoraY / 1.5f);
        }
    }

    /// <summary>
    /// Waits 0.3 seconds after an empty-space press. If the hold is still active, it stops the
    /// pet's waiting animation and starts finger following. A release before then has already
    /// cleared the flag, so the coroutine ends doing nothing.
    /// </summary>
    IEnumerator ProveriSwipePrazno()
    {
        yield return new WaitForSeconds(0.3f);
        if (drziPristisnuto)
        {
            pratiGlavom = true;
            animacije.ZaustaviCekanje(0);
            animacije.PustiAnimZaPracenjePrstom(200);
        }
    }


    /// <summary>
    /// Maps a scene collider name to a body reaction or a screen change. Nothing happens while
    /// Konstante.zabranaKlika is set, and unknown names are ignored. Update clears the hold flag
    /// before calling this, so the per-part hold checks pass on a normal release.
    /// </summary>
    private void KlikNa3DObjekat(string imeObjekta)
    {
        if (!Konstante.zabranaKlika)
            if (imeObjekta == "GlavaKol")
            {
                if(!drziPristisnuto)
                    animacije.SamoUdaracUGlavu();
            }
            else if (imeObjekta == "StomakKol")
            {
                if (!drziPristisnuto)
                    animacije.KlikNaStomak();
            }
            else if (imeObjekta == "LevoUvoKol")
            {
                if (!drziPristisnuto)
                    animacije.LevoUvo();
            }
            else if (imeObjekta == "DesnoUvoKol")
            {
                if (!drziPristisnuto)
                    animacije.DesnoUvo();
            }
            else if (imeObjekta == "DesnaRukaKol")
            {
                if (!drziPristisnuto)
                    animacije.LevaRuka();
            }
            else if (imeObjekta == "LevaRukaKol")
            {
                if (!drziPristisnuto)
                    animacije.DesnaRuka();
            }
            else if (imeObjekta == "DesnaNogaKol")
            {
                if (!drziPristisnuto)
                    animacije.LevaNoga();
            }
            else if (imeObjekta == "LevaNogaKol")
            {
                if (!drziPristisnuto)
                    animacije.DesnaNoga();
            }
            else if (imeObjekta == "WC_Znak")
            {
                if (!drziPristisnuto)
                    ProveriWC();
            }
            else if (imeObjekta == "Kade")
            {
                if (!drziPristisnuto)
                    kontrolaProtoka.UpaliKupanjeSobu();
            }
            else if (imeObjekta == "Lavaboi_Ogledala")
            {
                if (!drziPristisnuto)
                    kontrolaProtoka.PranjeZubaSoba();
            }
    }

    /// <summary>
    /// Every HUD click stops all sounds and plays a click: sound 1 for the screenshot button, 0 for
    /// everything else. It then routes by button name, and several names lead to the same screen.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        kontrolaZvuka.ZaustaviSveZvuke();

        if (imeObjekta == "ScreenshotDugme")
            kontrolaZvuka.PustiZvukInterface(1);
        else
            kontrolaZvuka.PustiZvukInterface(0);

       
        if (imeObjekta == "PranjeZubaDugme")
        {
            kontrolaProtoka.PranjeZubaSoba();
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {
            kontrolaProtoka.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            kontrolaProtoka.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            kontrolaProtoka.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "StikeriSobaDugme")
        {
            kontrolaProtoka.UpaliSobuStikeri();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtoka.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            // The screenshot button also credits the picture-in-every-room mission, but only when
            // the mission controller exists.
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(
                    MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room, 1, 2);
            screenShootKontroler.Slikaj();
        }
        else if (imeObjekta == "SlikanjeKameromDugme")
        {
            // Opening the camera is refused while Konstante.blokirajPaljenjeKamereZbogSnimanja is
            // set.
            if (!Konstante.blokirajPaljenjeKamereZbogSnimanja)
            {
                kontrolaProtoka.UpaliSlikanjeKameromSobu();
            }
            else
            {
                Debug.Log("Zabranjenon pokretanje kamere");
            }
        }
        else if (imeObjekta == "SnimanjeDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PozoviSnimanje();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DiamondsHolderDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        else if (imeObjekta == "DijamantHolderDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ShopZaDijamanteIzKupatilaSobe");
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            kontrolaProtoka.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtoka.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "ShopCoinsDugme")
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }
        else if (imeObjekta == "OptionsDugme")
        {
            // After dismissing all bubbles, Options flips its panel to the opposite of its current
            // open state.
            kontrolaProtoka.UgasiSveBubblove();
            kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
            if (GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState())
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
            else
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
        }
        else if (imeObjekta == "KupanjeDugme")
        {
            // The bath button refreshes energy, then opens the toilet room if it is needed,
            // otherwise the bath if the pet is dirty. With neither need, only the click sound
            // plays.
            GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");
            if (Konstante.pishkiMuSe)
            {
                kontrolaProtoka.UpaliSobuGdePisa();
            }
            else if (Konstante.prljavJe)
            {
                kontrolaProtoka.UpaliKupanjeSobu();
            }
        }
        else if (imeObjekta == "BojankaDugme")
        {
            kontrolaProtoka.UpaliBojanke();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "MisijeDugme")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        else if (imeObjekta == "FacebookEkranDugme")
        {
            kontrolaProtoka.UpaliFacebookEkran();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        else if (imeObjekta == "MisijeNotifikacija")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        else if (imeObjekta == "emmaDugme")
        {
            OtvoriExternuIgru("com.mycatemma.virtualpet", "prazno");
        }
        else if (imeObjekta == "dog2Dugme")
        {
            OtvoriExternuIgru("com.myvirtualpetgames.mytalkingdog2", "prazno");
        }
        else if (imeObjekta == "mashaDugme")
        {
            OtvoriExternuIgru("com.mashathedog.myvirtualpet","prazno");
        }
        else if (imeObjekta == "ladyDogDugme")
        {
            OtvoriExternuIgru("com.mytalkingladydog.virtualpet", "prazno");
        }
        else if (imeObjekta == "SpinTheWheelDugme")
        {
            // Records in PlayerPrefs that the spin button was clicked and tags the video dialog
            // with its source before opening it.
            PlayerPrefs.SetString("kliknuoPrviPutNaSpinDugme", "aaa");
            WatchVideoAwesome.lokacijaVideo = "tocakDugme";
            kontrolaProtoka.UpaliNoviWatchVideoAwesomeDijalog();

        }
    }

    /// <summary>
    /// If the Komunikacija object exists and reports the package installed, the package is
    /// launched. Otherwise, including when Komunikacija is absent, the package's store page opens.
    /// </summary>
    private void OtvoriExternuIgru(string arg, string linkIOS)
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            else
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
    }

    /// <summary>
    /// When on is 0, it stores the name and sets dugmePritisnuto on that object's Animator. Any
    /// other value clears the flag on the name stored by the last press and ignores arg. Objects
    /// without an Animator, or missing ones, are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }


    /// <summary>
    /// Casts from the HUD camera through the screen point, offset 4.71 along z, up to 30 units. It
    /// returns the first hit's name, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        var ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;
        return string.Empty;
    }


    /// <summary>
    /// The same cast through the main camera, which finds pet body parts and bathroom fixtures.
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;

        var ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;
        return string.Empty;
    }
}
