/*
 * Drives the tutorial's order of rooms. Start resets shared state and opens the living room. The
 * public methods are called from the room scripts such as KuhinjaSobaTut and KupatiloSobaTut. Each
 * room switch passes the same index to ekrani3d and hudEkrani so the 3D and HUD screens stay in
 * step, while speech bubbles, the helper hand objects and the ZajednickoZaSobe room objects are
 * toggled by fixed array index. Progress is kept in the static stepTutorial, which the room
 * scripts and NameYourPat also write. Events go by SendMessage to a scene object named
 * Komunikacija, and each one is skipped when that object is absent.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every script and is not reset by Start. It climbs from 1 to 8
    /// across this class and the room scripts, and NameYourPat sets it to 12.
    /// </summary>
    public static int stepTutorial=1;

    //podesavanja ekrana i trenutna hud soba
    public KontrolaEkrana3DTut ekrani3d;
    public KontrolaEkranaHUDTut hudEkrani;

    //kontrola animacija
    public KontrolaAnimacijaTut animacije;

    //objekat koji aktivira podesavanja zajednicka za sobu
    public GameObject[] ZajednickoZaSobe;
    public GameObject[] SpeechBubbles;

	/// <summary>
	/// Cached once in Start and used only by PreskociTutorijal; the other methods look the object
	/// up again on each call.
	/// </summary>
	Komunikacija kom;

     public GameObject lazniLoader;
     public GameObject lodaer;

    public GameObject animacijaZaWC1;
    public GameObject animacijaZaWC2;

    public GameObject rukaKuhinja;
    public GameObject rukaKupatilo;
    public GameObject rukaSpavaca;


    // Use this for initialization
    void Start()
    {
		//da se tutorijal ne bi svaki put vrteo pri svakom pokretanju igrice.
		if(Konstante.jednomPrikaziLazniLoader && !Konstante.bioUTutorijal)
		{
			// Both flags are flipped before the fake loader is shown, so later Start calls in the
			// same run skip it.
			Konstante.bioUTutorijal=true;
			Konstante.jednomPrikaziLazniLoader=false;
			lazniLoader.SetActive(true);
		}

		// Komunikacija may be missing from the scene; kom then stays null and PreskociTutorijal
		// logs nothing.
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}


		// Cleared here and set back to true only when NameYourPat saves a name.
		Konstante.omoguciLevelUpPosleTutorijala = false;
        // WaitForSeconds in UpaliBubblesDnevna runs on scaled time, so a timeScale left at 0 would
        // keep the first bubble from ever appearing.
        Time.timeScale = 1f;
        Screen.orientation = ScreenOrientation.Portrait;

        //iskljuci sve objekte koji kontrolisu podesavanja soba.
        for (int i = 0; i < ZajednickoZaSobe.Length; i++)
        {
            // Everything is hidden first so that UpaliSobuDnevnu can turn on just the living-room
            // objects. The indices used below need at least four room objects and six bubbles.
            ZajednickoZaSobe[i].SetActive(false);
        }
        for (int i = 0; i < SpeechBubbles.Length; i++)
        {
            SpeechBubbles[i].SetActive(false);
        }

        UpaliSobuDnevnu();
    }
	

    public void PreskociTutorijal()
    {
		// Writes a fixed value under the NameYourPet key. It then logs a generic skip event and
		// one that carries the current step; for example, step 3 gives Tutorijal_Skip_Step_03.
		PlayerPrefs.SetString("NameYourPet","ssss");

		if(kom!=null)
		{
			kom.LogujFlurryDogadjaj("Tutorijal_Skip");
			kom.LogujFlurryDogadjaj("Tutorijal_Skip_Step_0" + stepTutorial);
		}


		// Only activates the loader object; what gets loaded is decided by that object.
		lodaer.SetActive(true);

    }

    public void IzadjiIzTutorijala()
    {
		lodaer.SetActive(true);
    }

    public void PranjeZubaSoba()
    {


        // UpaliSobuGdePisa uses the same index 4; both screen controllers always receive the same
        // index.
        ekrani3d.PromeniSobu(4);
        hudEkrani.PromeniSobu(4);
    }

    public void StopirajKorutinuMazenjeDnevna()
    {
        // A string-based StopCoroutine stops only coroutines started by name, which is why
        // UpaliSobuDnevnu starts it with a string. Calling this within 0.5 s keeps bubble 0
        // hidden.
        StopCoroutine("UpaliBubblesDnevna");
    }

    IEnumerator UpaliBubblesDnevna()
    {
        yield return new WaitForSeconds(0.5f);
        SpeechBubbles[0].SetActive(true);

    }


    public void UpaliSobuDnevnu()
    {
        ZajednickoZaSobe[0].SetActive(true);
        // Bubble 0 appears half a second after entering the room, unless
        // StopirajKorutinuMazenjeDnevna runs first.
        StartCoroutine("UpaliBubblesDnevna");

        ekrani3d.PromeniSobu(0);
        hudEkrani.PromeniSobu(0);


    }

    public void UpaliSobuKuhinju()
    {
        rukaKuhinja.SetActive(false);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(true);
        // Step 3 is set on entering the kitchen, after UpaliDugmeKuhinja has set step 2.
        stepTutorial = 3;

        ekrani3d.PromeniSobu(1);
        hudEkrani.PromeniSobu(1);

        if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_03_Presao_U_Kuhinju");
        }
    }

    public void UpaliSobuKupatilo()
    {
        // The two WC animators and the first child of animacijaZaWC2 are switched on here and
        // switched off again in UpaliSobuKupatiloDrugiPut. Bubble 4 is the only bubble left
        // visible.
        animacijaZaWC1.GetComponent<Animator>().enabled = true;
        animacijaZaWC2.GetComponent<Animator>().enabled = true;
        animacijaZaWC2.transform.GetChild(0).gameObject.SetActive(true);
        rukaKupatilo.SetActive(false);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);
        SpeechBubbles[4].SetActive(true);

        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);


    }

    public void UpaliSobuKupatiloDrugiPut()
    {
        // Returns to room 2 a second time with the WC animations stopped. It shows bubble 5 and
        // enables the bedroom hand and room object 3, pointing the player to the bedroom.
        stepTutorial = 7;

        if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_07_Zavrshila_Pishanje");
        }

        animacijaZaWC1.GetComponent<Animator>().enabled = false;
        animacijaZaWC2.GetComponent<Animator>().enabled = false;
        animacijaZaWC2.transform.GetChild(0).gameObject.SetActive(false);
        rukaKupatilo.SetActive(false);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(false);
        SpeechBubbles[4].SetActive(false);
        SpeechBubbles[5].SetActive(true);

        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);

        rukaSpavaca.SetActive(true);
        ZajednickoZaSobe[3].SetActive(true);
    }

    public void UpaliSobuGdePisa()
    {
        ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
    }



    public void UpaliSobuSpavacu()
    {
        stepTutorial = 8;

        if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_08_Presao_U_SpavanjeSobu");
        }

        ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
    }


    //Logika
    public void UpaliDugmeKuhinja()
    {
        // Hides bubble 0, shows bubble 1 and the kitchen hand, plays the hungry idle and marks
        // step 2.
        animacije.ZavrshioGolicanje();
        ZajednickoZaSobe[1].SetActive(true);
        rukaKuhinja.SetActive(true);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(true);
        animacije.PustiIdle("GladanPanda");
        stepTutorial = 2;

        if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_02_Mazenje_Zavrsheno");
        }
    }

    public void UpaliDugmeKupatilo()
    {
        // Unlocks the bathroom button after feeding and marks step 4. KuhinjaSobaTut sets step 5
        // when that button is clicked.
        ZajednickoZaSobe[2].SetActive(true);
        rukaKupatilo.SetActive(true);
        SpeechBubbles[0].SetActive(false);
        SpeechBubbles[1].SetActive(false);
        SpeechBubbles[2].SetActive(false);
        SpeechBubbles[3].SetActive(true);
        animacije.PustiIdle("PiskiMuSe");
        stepTutorial = 4;

        if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_04_Nahranjena_Je");
        }
    }

    public void UpaliDugmeSpavaca()
    {
        // Shows the same bubble 5 and room object 3 as UpaliSobuKupatiloDrugiPut, but leaves
        // stepTutorial and the log untouched.
        SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(false);
        ZajednickoZaSobe[3].SetActive(true);
        SpeechBubbles[5].SetActive(true);
        animacije.PustiIdle("UmoranPanda");
    }
}
