/*
 * Runs the potion shop dialog. PrikaziEkran and ZatvoriEkran drive its Animator and the shared
 * open flags. Update closes it on Escape and, while it is open, turns matching press-and-release
 * raycast hits into button clicks. A potion button passes a diamond amount to coinsKontroler and
 * on success clones a potion picture with PadajPotion attached. When the clone lands it calls
 * PaoPotion, which plays effects and applies the potion 1.8 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PotionsDijalog : MonoBehaviour {

    public UnityEngine.Camera HudCamera;
    string rez2dKamera;
    public GameObject[] potioniSlicice;
    public GameObject[] efekti;
    private bool mozeKlik = true;

    public KontrolaEnergija energije;

    public KontrolaAnimacija animacije;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public CoinsKontroler coinsKontroler;


    private string pom = string.Empty;



    /// <summary>
    /// Static, so it is shared by every instance; it gates Escape closing and clicks.
    /// </summary>
    public static bool prikazanEkran = false;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Stops all sounds before playing sound 172; the dialog itself opens through the Animator bool
    /// "dijalogAktivan".
    /// </summary>
    public void PrikaziEkran()
    {
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(172);

        prikazanEkran = true;

        animacije.PustiIdle("potions");

        Konstante.drawerActive = true;

        this.GetComponent<Animator>().SetBool("dijalogAktivan", true);
    }

    public void ZatvoriEkran()
    {


        prikazanEkran = false;
        this.GetComponent<Animator>().SetBool("dijalogAktivan", false);


        // drawerActive is cleared 0.1 s after the close starts, not at once.
        Invoke("UgasiDrawer", 0.1f);


    }

    void UgasiDrawer() {
        Konstante.drawerActive = false;
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the Chartboost flag is set, Escape asks Komunikacija to hide that ad and
            // leaves the dialog open.
            if (Konstante.Chartboost) //ako chartboost aktivan skloni chart
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }

            }
            else
            {
                if (prikazanEkran)
                {
                    ZatvoriEkran();
                }



            }


        }





        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {

            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            Debug.Log(rez2dKamera2);

            // Clicks count only while the dialog is open and the release hits the same object name
            // as the press.
            if (rez2dKamera == rez2dKamera2 && prikazanEkran)
            {

                KlikNa2DObjekat(rez2dKamera2);
            }

            AnimacijaDugmeta(rez2dKamera, 1);

        }

    }

    /// <summary>
    /// Runs on this dialog, not on the falling clone, so it keeps going after the clone is
    /// destroyed. efekti[0] plays for every name, plus one effect per potion: Bubble 1, Truth 2,
    /// Baby 3, Adult 4, Hungry 5.
    /// </summary>
    IEnumerator StvarnoPaoPotion(string ime)
    {
        efekti[0].SetActive(true);
        if (ime == "icoBabyPotion(Clone)") {
            efekti[3].SetActive(true);

        } else if (ime == "icoAdultPotion(Clone)") {
            efekti[4].SetActive(true);
        }
        else if (ime == "icoHungryPotion(Clone)") {
            efekti[5].SetActive(true);
        } else if (ime == "icoBubblePotion(Clone)") {
            efekti[1].SetActive(true);
        } else if (ime == "icoTruthPotion(Clone)") {
            efekti[2].SetActive(true);
        }
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(182);
        animacije.PromenioDekorSobe();
        // The potion's result comes only after this 1.8 s delay. A name not listed gets the shared
        // effect and sound but no result.
        yield return new WaitForSeconds(1.8f);


        if (ime == "icoBabyPotion(Clone)") {
            SmanjiModelNaBaby();
        } else if (ime == "icoAdultPotion(Clone)") {
            PovecajModelNaAdult();
        } else if (ime == "icoHungryPotion(Clone)") {
            PopioPotionHungry();
        } else if (ime == "icoBubblePotion(Clone)") {
            BubblyPotion();
        } else if (ime == "icoTruthPotion(Clone)") {
            TruthPotion();
        }


    }

    public void PaoPotion(string ime)
    {
        // PadajPotion calls this with its clone name when it lands.
        StartCoroutine("StvarnoPaoPotion", ime);
    }

    /// <summary>
    /// Plays sound 194 and lets KontrolaEnergija apply the hungry effect.
    /// </summary>
    void PopioPotionHungry() {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(194);
        energije.PopioPotionHungry();
    }

    void BubblyPotion(){
        animacije.PopioPotionBubble();
    }

    void TruthPotion() {
        kontrolaProtoka.FortuneSoba();
    }



    /// <summary>
    /// Stores size 5 and the current level under "prethodnoSmanjenaNaLevel" and marks that adult
    /// was drunk once. Then it loads the large-model scene; both branches of the build-index test
    /// do this.
    /// </summary>
    void PovecajModelNaAdult()
    {
        int velicina_modela_koji_se_nalazi_u_igri = PlayerPrefs.GetInt("velicinaModela", 1);
        PlayerPrefs.SetInt("velicinaModela", 5);

        PlayerPrefs.SetInt("prethodnoSmanjenaNaLevel", Konstante.level); // ovo da poref da se ne bi odmah seklo o min i max level

        energije.PopioPotionAdult();
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(191);

        PlayerPrefs.SetString("PopioJednomAdult", "ssss");

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 2) //od velikog modela
        {
            Debug.Log("ucitava scenu sa veliki model");
            kontrolaProtoka.UcitajScenuVeliki();
        }
        else{

            Debug.Log("GRESKA NE MOZE DA SE SMANJI JER JE VEC MALi..skloni klik");
            kontrolaProtoka.UcitajScenuVeliki();
        }

        
    }

    /// <summary>
    /// Stores size 1 and the current level, then loads the small-model scene whichever scene is
    /// active.
    /// </summary>
    void SmanjiModelNaBaby()
    {
        int velicina_modela_koji_se_nalazi_u_igri = PlayerPrefs.GetInt("velicinaModela", 1);
        PlayerPrefs.SetInt("velicinaModela", 1);

        PlayerPrefs.SetInt("prethodnoSmanjenaNaLevel", Konstante.level); // ovo da poref da se ne bi odmah seklo o min i max level

        energije.PopioPotionBaby();
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(192);


        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 2)
        {
            Debug.Log("ucitava scenu sa veliki model");
            kontrolaProtoka.UcitajScenuMali();
        }
        else{

            Debug.Log("GRESKA NE MOZE DA SE POVECA JER JE VEC VELIKI..skloni klik");
            kontrolaProtoka.UcitajScenuMali();
        }

    }

    void InstancirajPotion(int koji)
    {
        // The clone starts at the source picture's position. PadajPotion is added and given this
        // dialog so it can report the landing.
        GameObject tempInstant = Instantiate(potioniSlicice[koji], potioniSlicice[koji].transform.position, Quaternion.identity) as GameObject;
        tempInstant.GetComponent<SpriteRenderer>().sortingOrder = 51;
        tempInstant.AddComponent<PadajPotion>();
        tempInstant.GetComponent<PadajPotion>().potions = this.GetComponent<PotionsDijalog>();
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // prvo da se zatvori dijalog
        Debug.Log("KlikNa2DObjekat: " + imeObjekta);
        // "boxIza" closes the dialog without any purchase.
        if (imeObjekta == "boxIza")
        {
            ZatvoriEkran();
        }

        else
        if (imeObjekta == "DugmePotionBubble")
        {
            // Every potion button closes the dialog first, then passes an amount to
            // coinsKontroler's check: Bubble 4, Truth 6, Baby 250, Adult 250, Hungry 2. On true it
            // clones picture index 0 to 4 in that order; on false it opens the diamond shop.
            ZatvoriEkran();

            if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(4))
                InstancirajPotion(0);
            else
                kontrolaProtoka.UpaliShopZaDijamante();
        }
        else
        if (imeObjekta == "DugmePotionTruth")
        {
            ZatvoriEkran();
            if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(6))
                InstancirajPotion(1);
            else
                kontrolaProtoka.UpaliShopZaDijamante();
        }
        else
        if (imeObjekta == "DugmePotionBaby")
        {
            ZatvoriEkran();            
            if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(250))
                InstancirajPotion(2);
            else
                kontrolaProtoka.UpaliShopZaDijamante();
        }
        else
        if (imeObjekta == "DugmePotionAdult")
        {
            ZatvoriEkran();
            if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(250))
                InstancirajPotion(3);
            else
                kontrolaProtoka.UpaliShopZaDijamante();
        }
        else
        if (imeObjekta == "DugmePotionHungry")
        {
            ZatvoriEkran();
            
            if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(2))
                InstancirajPotion(4);
            else
                kontrolaProtoka.UpaliShopZaDijamante();
        }


    }




    /// <summary>
    /// A press (on = 0) stores the hit name and sets "dugmePritisnuto" on its Animator. A release
    /// clears the bool on that same stored object.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        {
            if (on == 0)
            {
                pom = arg;  // pocetni klik

                // animacija dugmeta             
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
        }
    }


    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        // Casts 30 units from HudCamera through the pointer; a miss returns an empty string, which
        // matches no button.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.710f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }

    }





}
