/*
 * Runs a dialog that offers coins or diamonds for following or liking on social platforms,
 * choosing the currency from Konstante.coinsShop. On enable it reads PlayerPrefs to decide which
 * offers are available and unclaimed, fills in their values and icons, shows the matching rows and
 * resizes the dialog. Taps are hit-tested by raycasting from HudCamera on press and on release; a
 * matching row sends a request to the "Komunikacija" object and sets a pending flag. When the
 * application resumes from pause, the first pending flag is cleared and its reward method stores
 * the claim key, credits coinsKontroler, refreshes the rows and shows the reward dialog. Once no
 * offer is left, the dialog closes itself through the zatvoriDijalog coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Malee;

public class ShareFollowPonude : MonoBehaviour {
    /// <summary>
    /// Closes all dialogs when this one shuts, and prepares and shows the reward dialog after a
    /// claim.
    /// </summary>
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kontrolaZvuka;
    public CoinsKontroler coinsKontroler;
    /// <summary>
    /// Every tap hit-test in RaycastFunct2DCamera casts its ray from this camera.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Name of the object under the pointer at press time. It is compared with the name hit on
    /// release, so a click counts only when press and release land on the same object.
    /// </summary>
    string rez2dKamera;

    public ShopZaCoinsEkran shopZaCoins;

    /// <summary>
    /// Pending-request flags, one per platform. KlikNa2DObjekat sets one when a request goes out
    /// while online, and OnApplicationPause clears it and grants that reward on the next resume.
    /// </summary>
    bool poceoFBLike1 = false;
    bool poceoFBLike2 = false;
    bool poceoYTLike = false;
    bool poceoTwitterLike = false;
    bool poceoViberLike = false;
    bool poceoVKLike = false;
    bool poceoLineLike = false;
    bool poceoInstagramLike = false;
    bool poceoTelegramLike = false;

    /// <summary>
    /// Stays false until Start runs, so resume events before that grant nothing.
    /// </summary>
    bool pauza = false;
    /// <summary>
    /// Per-offer settings. ime_Elementa is the lookup name for reward values, and RedniBroj builds
    /// the "ponudaFollow" claim key.
    /// </summary>
    [Reorderable]
    public SorterFinal sorter;

    void Start()
    {
       

       
        // Arms OnApplicationPause so later resumes can grant rewards.
        pauza = true;
    }

    /// <summary>
    /// One offer entry. It holds both currency values; the one shown and paid is chosen at call
    /// time from Konstante.coinsShop.
    /// </summary>
    [System.Serializable]
    public class Sorter
    {
        public string ime_Elementa;
        /// <summary>
        /// Suffix of the PlayerPrefs key "ponudaFollow" + RedniBroj. Only the key's presence is
        /// checked, and once it exists the offer counts as claimed.
        /// </summary>
        public int RedniBroj;
        public int vrednostNovcici;
        public int vrednostDijmanti;
        /// <summary>
        /// Shows either vrednostNovcici or vrednostDijmanti, set by PodesiKoineIliDijamantPonudu.
        /// </summary>
        public TextMesh vrednostTXT;
        public GameObject icoCoin;
        public GameObject icoDiamonds;
        /// <summary>
        /// PlayerPrefs key whose presence makes this offer available; ProveriInstaliraneApp reads
        /// it.
        /// </summary>
        public string kljucZaApp;
        /// <summary>
        /// Cached result of the kljucZaApp check, recomputed on every OnEnable before the rows are
        /// laid out.
        /// </summary>
        public bool imaAppInstaliranu = false;
    }

    /// <summary>
    /// Non-generic subclass, so the serializer gets a concrete type for the reorderable list.
    /// </summary>
    [System.Serializable]
    public class SorterFinal : ReorderableArray<Sorter>
    {
    }

    /// <summary>
    /// Visual rows. PodesiPonude pairs row i with sorter[i] and with the key "ponudaFollow" + i, so
    /// sorter needs at least as many entries as this array.
    /// </summary>
    public Transform[] sveponude;
    public Transform[] holderiZaPonude;


    void OnEnable () {


        // Must come before PodesiPonude, which filters rows on imaAppInstaliranu.
        ProveriInstaliraneApp();

        PodesiKoineIliDijamantPonudu();

        // Global flag raised while this dialog is open; OnDisable lowers it.
        Konstante.dialogActive = true;

        // If nothing is available, this starts the close coroutine right away.
        PodesiPonude();

        // Found by name on each use; when the object is absent, the connectivity check is skipped.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriNet");
        }


    }



    void ResetujStanja()
    {
        
       
    }


    /// <summary>
    /// Waits one frame, then closes every dialog without animation, so the close runs outside the
    /// caller's call stack.
    /// </summary>
    IEnumerator zatvoriDijalog()
    {
        yield return null;
        
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
       
    }

    void OnDisable()
    {
        // Lowers the flag raised in OnEnable, then lets the coin shop refresh its buttons.
        Konstante.dialogActive = false;

        shopZaCoins.PodesiDugmicePosleProvere();

       
    }
	
	// Update is called once per frame
	void Update () {


        // Escape first dismisses a Chartboost view when Konstante.Chartboost is set; only
        // otherwise does it close this dialog.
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
                StartCoroutine("zatvoriDijalog");
            }
         }

        // Press: remember the hit object and start its pressed animation.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pom2;
            pom2 = RaycastFunct2DCamera(Input.mousePosition);

            // A release on a different object cancels the click. When both press and release miss,
            // both names are "", so KlikNa2DObjekat("") runs, plays the sound and matches no
            // branch.
            if (rez2dKamera == pom2)
            {
                KlikNa2DObjekat(pom2);
            }
            // The release animation always targets the object stored at press, not the one under
            // the release point.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }
    /// <summary>
    /// Plays the interface sound for every click, then dispatches on the object name. Each "PoljeN"
    /// branch follows one pattern: if Konstante.ImaNet is set, raise that platform's flag and send
    /// its request string through RazneFunkcije; otherwise ask for the no-connection toast.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        kontrolaZvuka.PustiZvukInterface(0);

        if (imeObjekta == "xDugmeSharePonude")
        {
            StartCoroutine("zatvoriDijalog");
        }

        else if(imeObjekta == "Polje1")
        {
            // FB like company

            if (Konstante.ImaNet)
            {

                // The flag is raised even when Komunikacija is missing, so the next resume still
                // grants the reward.
                poceoFBLike1 = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFBLikeCompany");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }



        }

        else if(imeObjekta == "Polje2")
        {
            // FB like page

            if (Konstante.ImaNet)
            {

                poceoFBLike2 = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFBLikePage");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }

        }

        else if(imeObjekta == "Polje3")
        {
            // Youtube like

            if (Konstante.ImaNet)
            {

                poceoYTLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallSubscribeYoutube");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }


        }

        else if(imeObjekta == "Polje4")
        {
            // twitter follow 
            if (Konstante.ImaNet)
            {

                poceoTwitterLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowOnTwitter");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }


        }

        else if(imeObjekta == "Polje5")
        {
            // viber

            if (Konstante.ImaNet)
            {

                poceoViberLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallViberSubscribe");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }
           

        }

        else if (imeObjekta == "Polje6")
        {
            // VK

            if (Konstante.ImaNet)
            {

                poceoVKLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowVK");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }


        }

        else if (imeObjekta == "Polje7")
        {
            // Line

            if (Konstante.ImaNet)
            {

                poceoLineLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowLine");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }


        }

        else if (imeObjekta == "Polje8")
        {
            // instagram 
            Debug.Log("insta like");
            if (Konstante.ImaNet)
            {

                poceoInstagramLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowInstagram");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }



        }

        else if (imeObjekta == "Polje9")
        {
            // telegram
            Debug.Log("telegram");
            if (Konstante.ImaNet)
            {

                poceoTelegramLike = true;

                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowTelegram");
                }
            }

            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }

            }



        }

    }

    /// <summary>
    /// Claim sequence shared by all Uspesan methods. It writes the claim key first so PodesiPonude
    /// hides the row and the counters skip it, then credits the currency, refreshes the rows and
    /// shows the reward dialog. Example: if entry "LikeTaldevo" has vrednostNovcici 50 in coins
    /// mode, 50 coins are added and the reward dialog is given 50.
    /// </summary>
    public void UspesanLikeTaldevo()
    {
        // Index 0 must match the RedniBroj of the "LikeTaldevo" entry for the counters to treat it
        // as claimed.
        PlayerPrefs.SetString("ponudaFollow0", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        }

        // If this was the last offer, this starts the close coroutine; the reward dialog below is
        // still prepared and shown in the same call.
        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));



        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow1" and entry "LikePets".
    /// </summary>
    public void UspesanLikePets()
    {
        PlayerPrefs.SetString("ponudaFollow1", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikePets"));


        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow2" and entry "YTSubscribe".
    /// </summary>
    public void UspesanYTSubscribe()
    {
        PlayerPrefs.SetString("ponudaFollow2", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));

        kontrolaProtoka.UpaliRewardDijalog();

    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow3" and entry "TWFollow".
    /// </summary>
    public void UspesanTWFollow()
    {
        PlayerPrefs.SetString("ponudaFollow3", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));


        kontrolaProtoka.UpaliRewardDijalog();

    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow4" and entry "ViberFollow".
    /// </summary>
    public void UspesanViberFollow()
    {
        PlayerPrefs.SetString("ponudaFollow4", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));



        kontrolaProtoka.UpaliRewardDijalog();



    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow5" and entry "VKFollow".
    /// </summary>
    public void UspesanVKFollow()
    {
        PlayerPrefs.SetString("ponudaFollow5", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));


        kontrolaProtoka.UpaliRewardDijalog();

    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow6" and entry "LineFollow".
    /// </summary>
    public void UspesanLineFollow()
    {
        PlayerPrefs.SetString("ponudaFollow6", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));


        kontrolaProtoka.UpaliRewardDijalog();

    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow7" and entry "InstagramFollow".
    /// </summary>
    public void UspesanInstagramFollow()
    {
        PlayerPrefs.SetString("ponudaFollow7", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("InstagramFollow"));

        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("InstagramFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InstagramFollow"));


        kontrolaProtoka.UpaliRewardDijalog();

    }

    /// <summary>
    /// Same claim sequence, using key "ponudaFollow8" and entry "TelegramFollow".
    /// </summary>
    public void UspesanTelegramFollow()
    {
        PlayerPrefs.SetString("ponudaFollow8", "sss");

        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TelegramFollow"));
        }

        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TelegramFollow"));

        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TelegramFollow"));


        kontrolaProtoka.UpaliRewardDijalog();

    }

    /// <summary>
    /// Called with paused false when the application resumes. Rewards are granted at that point,
    /// for whichever platform request was last sent.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        // The else-if chain handles only the first raised flag per resume; any other raised flag
        // waits for a later resume.
        if (pauza && !paused)
        {
           
            if(poceoFBLike1)
            {
                poceoFBLike1 = false;
                UspesanLikeTaldevo();
            }

            else if(poceoFBLike2)
            {
                poceoFBLike2 = false;
                UspesanLikePets();
            }

            else if(poceoYTLike)
            {
                poceoYTLike = false;
                UspesanYTSubscribe();
            }

            else if(poceoTwitterLike)
            {
                poceoTwitterLike = false;
                UspesanTWFollow();
            }

            else if(poceoViberLike)
            {
                poceoViberLike = false;
                UspesanViberFollow();
            }

            else if(poceoVKLike)
            {
                poceoVKLike = false;
                UspesanVKFollow();
            }

            else if(poceoLineLike)
            {
                poceoLineLike = false;
                UspesanLineFollow();
            }

            else if(poceoInstagramLike)
            {
                poceoInstagramLike = false;
                UspesanInstagramFollow();
            }

            else if(poceoTelegramLike)
            {
                poceoTelegramLike = false;
                UspesanTelegramFollow();
            }

            // Runs on every resume after Start, whether or not a reward was granted, so the rows
            // and connectivity state are refreshed.
            PodesiPonude();

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriNet");
            }

        }
    }

    /// <summary>
    /// Sums vrednostNovcici over entries that are unclaimed and available, returned as text.
    /// Example: values 20, 30 and 50, where the second is claimed and the third is unavailable,
    /// gives "20".
    /// </summary>
    public string VratiBrojKoinaZaFollow()
    {
        int vrednost = 0;

        for(int i = 0; i < sorter.Length; i++)
        {
            int redniBroj = sorter[i].RedniBroj;

            if (PlayerPrefs.HasKey("ponudaFollow" + redniBroj))
            {
                continue;
            }
            else
            {
                if (sorter[i].imaAppInstaliranu)
                {
                    vrednost += sorter[i].vrednostNovcici;
                }
            }

        }
        return vrednost.ToString();
    }
    /// <summary>
    /// Same filter as VratiBrojKoinaZaFollow, summing vrednostDijmanti instead.
    /// </summary>
    public string VratiBrojDijamanataZaFollow()
    {
        int vrednost = 0;

        for (int i = 0; i < sorter.Length; i++)
        {
            int redniBroj = sorter[i].RedniBroj;

            if (PlayerPrefs.HasKey("ponudaFollow" + redniBroj))
            {
                continue;
            }
            else
            {
                if (sorter[i].imaAppInstaliranu)
                {
                    vrednost += sorter[i].vrednostDijmanti;
                }
            }

        }
        return vrednost.ToString();
    }

    /// <summary>
    /// Counts entries that are unclaimed and available; PodesiPonude closes the dialog when this is
    /// 0.
    /// </summary>
    public int PrebrojAktivnePonude()
    {
        int brojAktivnih = 0;

        for (int i = 0; i < sorter.Length; i++)
        {
            int redniBroj = sorter[i].RedniBroj;

            if (PlayerPrefs.HasKey("ponudaFollow" + redniBroj))
            {
                continue;
            }
            else
            {
                if (sorter[i].imaAppInstaliranu)
                {
                    brojAktivnih++;
                }
            }

        }
        return brojAktivnih;
    }

   /// <summary>
   /// Shows the rows that are unclaimed and available and sizes the dialog from their count. When
   /// none remain, it closes the dialog instead.
   /// </summary>
   void PodesiPonude()
    {
        float visinaDijaloga = 0.0f;

        int brojAktivnePonude = PrebrojAktivnePonude();
        Debug.Log("brojAktPon: " + brojAktivnePonude);

        if (brojAktivnePonude == 0)
        {
            // Stopping before starting keeps a single close pending when this runs several times
            // in quick succession.
            StopCoroutine("zatvoriDijalog");
            StartCoroutine("zatvoriDijalog");


            return;
        }


        int brojNeaktivnih = 0;

        for (int i = 0; i < sveponude.Length; i++)
        {
            // Here the claim key uses the row index i, not sorter[i].RedniBroj.
            if (!PlayerPrefs.HasKey("ponudaFollow" + i))
            {
                if (sorter[i].imaAppInstaliranu)
                {
                    sveponude[i].gameObject.SetActive(true);
                    brojNeaktivnih++;
                    continue;
                }
            }

            sveponude[i].gameObject.SetActive(false);
        }

        // Counts of 8 or 9 are capped at 7, so the height stops growing after seven rows: 9 rows
        // gives (7 - 1) * 0.61 = 3.66.
        if (brojNeaktivnih == 8 || brojNeaktivnih == 9)
        {
            brojNeaktivnih = 7;
        }

        visinaDijaloga = (brojNeaktivnih - 1) * 0.61f;

        // With fewer than 3 rows one extra step is added, so 1 row gives 0.61 while 2 and 3 rows
        // both give 1.22.
        if (brojNeaktivnih < 3)
            visinaDijaloga += 0.61f;

        // Requires a PodesiVelicinuDijaloga component on the same GameObject.
        GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(visinaDijaloga);
    }

    // prikazvanje novcice ili dijamanta

    void PodesiKoineIliDijamantPonudu()
    {
        // Coins mode shows the coin value and icon. Diamond mode shows the diamond value and also
        // recolors the Text and NicerOutline on the diamond icon's child at index 1 with the
        // Colors fields, so that child must exist with both components.
        for(int i = 0; i < sorter.Length; i++)
        {
            if (Konstante.coinsShop)
            {
                sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
                sorter[i].icoDiamonds.SetActive(false);
                sorter[i].icoCoin.SetActive(true);
            }

            else
            {
                sorter[i].vrednostTXT.text = sorter[i].vrednostDijmanti.ToString();

                sorter[i].icoDiamonds.SetActive(true);
                Transform vrednostTXT = sorter[i].icoDiamonds.transform.GetChild(1);
                vrednostTXT.GetComponent<Text>().color = textColorForNumbers;
                vrednostTXT.GetComponent<NicerOutline>().effectColor = outlineColorForNumbers;
                sorter[i].icoCoin.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Seeds "Subscribe" and "DefaultShare" when missing, so any entry whose kljucZaApp is one of
    /// these counts as available from the first run. Every other entry depends on its key being
    /// written somewhere else.
    /// </summary>
    public void ProveriInstaliraneApp()
    {
        if(!PlayerPrefs.HasKey("Subscribe"))
        {
            PlayerPrefs.SetString("Subscribe", "sss");
        }

        if(!PlayerPrefs.HasKey("DefaultShare"))
        {
            PlayerPrefs.SetString("DefaultShare", "sss");
        }

        for (int i = 0; i < sorter.Length; i++)
        {
            
            if (!PlayerPrefs.HasKey(sorter[i].kljucZaApp))
           {
                sorter[i].imaAppInstaliranu = false;
            }
           else
           {
                sorter[i].imaAppInstaliranu = true;
           }
            
        }
    }

    /// <summary>
    /// Returns the value of the first entry whose ime_Elementa equals ime, in the currency chosen
    /// by Konstante.coinsShop. If no name matches, indexDugmeta stays 0 and the first entry's value
    /// is returned.
    /// </summary>
    private int NadjiIndkesDugmetaIVratiVrednost(string ime)
    {
        int indexDugmeta = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            if (sorter[i].ime_Elementa == ime)
            {

                indexDugmeta = i;
                break;
            }

        }
        int vrednost = 0;

        if (Konstante.coinsShop)
        {
            vrednost =  sorter[indexDugmeta].vrednostNovcici;
        }

        else
        {
            vrednost = sorter[indexDugmeta].vrednostDijmanti;
        }

        return vrednost;
    }

    /// <summary>
    /// Same unclaimed-and-available filter as the counters, but the koini argument picks the
    /// currency instead of Konstante.coinsShop.
    /// </summary>
    public int VratiVrednostSvihDostupnihPonuda(bool koini)
    {
        int vrednost = 0;
        if (koini)
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int redniBroj = sorter[i].RedniBroj;

                if (PlayerPrefs.HasKey("ponudaFollow" + redniBroj))
                {
                    continue;
                }
                else
                {
                    if (sorter[i].imaAppInstaliranu)
                    {
                        vrednost += sorter[i].vrednostNovcici;
                    }
                }

            }
            return vrednost;
        }

        else
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int redniBroj = sorter[i].RedniBroj;

                if (PlayerPrefs.HasKey("ponudaFollow" + redniBroj))
                {
                    continue;
                }
                else
                {
                    if (sorter[i].imaAppInstaliranu)
                    {
                        vrednost += sorter[i].vrednostDijmanti;
                    }
                }

            }
            return vrednost;
        }

    }

    /// <summary>
    /// Name stored on press, so the release call can clear the same object's animation.
    /// </summary>
    string pom = string.Empty;
    /// <summary>
    /// on == 0 stores arg and sets the "dugmePritisnuto" Animator bool to true; any other value
    /// ignores arg and sets the bool to false on the stored name. Objects that are not found, or
    /// that have no Animator, are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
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
    /// <summary>
    /// Casts a 3D physics ray up to 30 units from HudCamera through the given screen point and
    /// returns the hit transform's name, or "" on a miss. Only objects with 3D colliders can be
    /// clicked.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit2D;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit2D, 30))
        {
            return hit2D.transform.name;
        }
        return "";


    }

    /// <summary>
    /// Used only in diamond mode, for the number text and its outline on each diamond icon.
    /// </summary>
    [Header("Colors")]
    public Color textColorForNumbers;
    public Color outlineColorForNumbers;

}
