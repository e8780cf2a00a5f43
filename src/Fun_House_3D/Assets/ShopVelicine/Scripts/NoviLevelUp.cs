/*
 * Runs the level-up dialog. On enable it sets Konstante.Chartboost, asks Komunikacija to check
 * video ads, adds a box collider to every camera, shows the level number and starts a timed
 * star-and-dialog animation with sounds. Update turns HUDCamera raycast hits into clicks and
 * rebuilds the camera colliders when the camera count changes. Escape or the X button close the
 * dialog only after the animation sets mozeDaSeZatvori. Disabling undoes the flags and colliders
 * and credits mission progress.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NoviLevelUp : MonoBehaviour {

    [Header("Animacije")]
    public Transform originalStar;
    public GameObject star;
    public static string levelText;
    public static string levelNumberText;


    [Header("Rewards")]
    public LevelKontroler levelKontrola;
    public ItemsControllScript itemsControll;
    public GameObject[] watchVideoButtons;
    public GameObject rewardVideoText;

    public static int brojNagrada = 1;

    public Text brojLevela;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public GameObject LevelUpDijalogAnim;

    private int duzinaKamera;
    private string pom = string.Empty;
    private Transform tempTransform;

    public UnityEngine.Camera HUDCamera;
    /// <summary>
    /// Colliders this class added to cameras, kept so they can be switched off and dropped later.
    /// </summary>
    private List<BoxCollider> kolajderi = new List<BoxCollider>();

    /// <summary>
    /// Set 6.6 s after the animation starts and cleared on disable; both ways of closing check it.
    /// </summary>
    private bool mozeDaSeZatvori;
    private string rez2dKamera;

    private bool mozeExit;
    bool odgledaoVideo = false;




	void OnEnable () {
        Konstante.Chartboost = true;
        if (GameObject.Find("Komunikacija") != null) {


			 GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriVideoReklame ("ostalo");
		}

        // Stored so Update can tell when a camera is added or removed.
        duzinaKamera = Camera.allCameras.Length;
        DodajKolajdereNaKamere();

        brojLevela.text = Konstante.level.ToString();

        itemsControll.SetNewLevelUpDrop();

        StartCoroutine("LevelUpAnimation");
    }	




    /// <summary>
    /// Timeline: the star flies for 1.5 s and then the dialog shows. At 3.1 s the original star
    /// reappears, and at 6.6 s closing is allowed.
    /// </summary>
    IEnumerator LevelUpAnimation()
    {
        LevelUpDijalogAnim.SetActive(false);
		originalStar.gameObject.SetActive (false);
        star.transform.position = originalStar.position;
        star.transform.rotation = originalStar.rotation;

        star.SetActive(true);


        //zvukovi
        StartCoroutine("PustiZvukeZaLevelUp");

        yield return new WaitForSeconds(1.5f);
        
        star.SetActive(false);
		originalStar.gameObject.SetActive (false);
        LevelUpDijalogAnim.SetActive(true);
        yield return new WaitForSeconds(1.6f);
        // NIJE DODELJENA NAGRADA OVDE!
		originalStar.gameObject.SetActive (true);

        
        // sad ovaj dijalog sami mozemo da sklanjamo
        yield return new WaitForSeconds(3.5f);
        mozeDaSeZatvori = true;

    }

    /// <summary>
    /// Runs alongside the animation: sounds 18, 13, 14, 15 and 16 play about 1.4, 3.1, 3.5, 3.9 and
    /// 4.3 s after it starts.
    /// </summary>
    IEnumerator PustiZvukeZaLevelUp() {
        yield return new WaitForSeconds(1.4f);
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(18);

        yield return new WaitForSeconds(1.7f);
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(13);
        yield return new WaitForSeconds(0.4f);

        KontrolaZvuka.kontrolaZvuka.PustiZvuk(14);
		yield return new WaitForSeconds(0.4f);

        KontrolaZvuka.kontrolaZvuka.PustiZvuk(15);
		yield return new WaitForSeconds(0.4f);

        KontrolaZvuka.kontrolaZvuka.PustiZvuk(16);
    }


    void DodajKolajdereNaKamere()
    {
		for (int i = 0; i < Camera.allCameras.Length; i++)
		{
			// Each collider is 20 by 20 and 0.2 thick, centred 0.2 units ahead of its camera on
			// local z.
			BoxCollider pom = Camera.allCameras[i].gameObject.AddComponent<BoxCollider>();
			kolajderi.Add(pom);
			pom.center = new Vector3(0, 0, 0.2f);
			pom.size = new Vector3(20, 20, 0.2f);
			pom.enabled = true;
		}
    }

    void SkloniKolajdereSaKamera()
    {
        // Walking backwards lets RemoveAt run without shifting entries not yet visited. The
        // colliders are disabled and left on the cameras, not destroyed.
        for (int i = kolajderi.Count - 1; i > -1; i--)
        {
            kolajderi[i].enabled = false;
            kolajderi.RemoveAt(i);
        }
    }


    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape) && mozeDaSeZatvori)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().Reklame("level_up");
            }
            

            UgasiLevelUp();
        }


        // When the camera count changes, the old colliders are switched off and each current
        // camera gets a fresh enabled one.
        if (duzinaKamera != Camera.allCameras.Length)
        {
            duzinaKamera = Camera.allCameras.Length;
            SkloniKolajdereSaKamera();
            DodajKolajdereNaKamere();

            
            
        }

        // A click counts only when press and release hit the same object name. The button
        // animation is released on the pressed object even if the pointer moved off it.
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

			// Two misses both return an empty string, which matches no button name, so nothing
			// happens.
			if (rez2dKamera == rez2dKamera2) {
                KlikNa2DObjekat(rez2dKamera2);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
            
        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        // The video button starts a reward ad only when Konstante.ImaNet is set; otherwise
        // Komunikacija is asked to show a no-connection toast.
        if (imeObjekta == "DoubleCoinsAndDiamondsVideoDugme") {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            if (Konstante.ImaNet)
            {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("reward");
                }
                
            }
            else {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
                }
            }


            
        }else if (imeObjekta == "xDugmeNoviDialogLevelUp") {
            if (mozeDaSeZatvori) {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().Reklame("level_up");
                }
                
                UgasiLevelUp();
            }
        }
    }

    public void ZatvoriSeNaEscape() {
    }


    void OnDisable()
    {
        mozeDaSeZatvori = false;

        Konstante.Chartboost = false;

        levelKontrola.OmoguciPovecanjeLevela();
        Konstante.levelUpAktivan = false;
        DnevnaSoba.prviPutPreskociZbogTutLEvelUp = false;

		originalStar.gameObject.SetActive (true);

        SkloniKolajdereSaKamera();

        // Mission progress is credited only when the mission controller exists, and each of the
        // three tasks gets 1.
        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {

            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission3_Level_up_3_times, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times, 1, 0);

        }
    }



    /// <summary>
    /// This only deactivates the object, so OnDisable does all the cleanup.
    /// </summary>
    public void OdgledaoVideoReward() {
        this.gameObject.SetActive(false);
    }



    public void UgasiLevelUp() {

        // Any exception from refreshing MiniGamesDugme is swallowed, so closing still goes ahead.
        try {
            if (GameObject.Find ("MiniGamesDugme") != null) {
                GameObject.Find ("MiniGamesDugme").GetComponent<UkljuciRukuStikeri> ().RefreshujZaJaje ();
            }
        }
        catch (System.Exception) {


        }

        // Both branches deactivate the object, so the level comparison does not change the
        // outcome.
        if (Konstante.level < Konstante.maksimalniLevel + 1)
            this.gameObject.SetActive(false);
        else{
            this.gameObject.SetActive(false);
        }
            
    }






    /// <summary>
    /// With on = 0 (a press), stores the hit name in pom and sets the Animator bool
    /// "dugmePritisnuto". Any other value clears that bool on the object stored at the press.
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
        // Casts from HUDCamera through the pointer with a 30-unit range. Returns the hit object's
        // name, or an empty string on a miss.
        Ray ray = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (UnityEngine.Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }

    }



}
