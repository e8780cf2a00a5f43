/*
 * Drives the main scene's navigation: it picks what the player sees on launch, switches between
 * rooms, full-screen screens and dialogs, and loads other scenes by build index. Each room is a
 * number passed to both the 3D and HUD controllers, and the current and previous room numbers are
 * kept in the static Konstante class. Start reads static Konstante flags and PlayerPrefs to decide
 * which room and which single popup to open. Dialogs and full-screen screens are opened only after
 * a shared preparation step stops animations, bubbles and, optionally, all sounds. A PlayerPrefs
 * counter of unopened sticker packs drives a badge that is refreshed on start and after each
 * change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

public class KontrolaProtokaKrozEkrane : MonoBehaviour {

	public KontrolaEkrana3D ekrani3d;
	public KontrolaEkranaHUD hudEkrani;
	public KontrolaFullScreenEkrana fullscreenEkrani;
	public KontrolaDijaloga dijalozi;
	public KontrolaAnimacija animacije;
	public KontrolaBubbles kontrolaBubbles;
	public KontrolaZvuka kojiZvuk;
	public LevelKontroler lvlKontroler;
	public CoinsKontroler  coinsKontroler;
	public KontrolaDnevnihNagrada kontrolaDnagrada;
	public PodesavanjeModela podModela;
    public Drawer drawer;
	public GameObject ZajednickoZaSobe;
    public GameObject xmlParser;
    public GameObject lazniLoader;
	public GameObject levelUpNovi;
	public FacebookEkran faceEkran;
	public GameObject fortuneCookie;
	public  Text rewardText;
	public Text textStikeri;
	public GameObject dugmeZaInstallGame;
	public Text textIgre;
	/// <summary>
	/// Sticker page numbers for the GameStone dialog, indexed by the arg passed to
	/// PrikaziDijalogZaGameStone (valid args are 0 to 4).
	/// </summary>
	int[] brojeviStranaZaStikere = new int[] { 1, 3, 5, 6, 8 };

	public GameObject[] facebookLogInDugmici;
	public GameObject dressFaceDugme;
	public GameObject[] facebookPoljaShop;

	public GameObject notifStikeri;
	public TextMesh notifStikeriText;

	/// <summary>
	/// On the very first run, stores the current time in DateTime.ToBinary form under both
	/// timestamp keys, so Start's day-difference calculation has a stored value to read; Unity runs
	/// Awake before Start on the same object.
	/// </summary>
	void Awake ()
	{
		if (!PlayerPrefs.HasKey ("PrvuiPutPodesiVreme")) {
			PlayerPrefs.SetString ("PrvuiPutPodesiVreme", "sss");
			PlayerPrefs.SetString ("StaroVremeIzlaz", System.DateTime.Now.ToBinary ().ToString ());
			PlayerPrefs.SetString ("StaroVremeDnevniZadatak", System.DateTime.Now.ToBinary ().ToString ());
		}
	}

	void Start () {

		// Resets the time scale to normal speed, because a screen that was left paused would
		// otherwise carry a frozen time scale into this scene.
		Time.timeScale=1;
		Screen.sleepTimeout =(int)SleepTimeout.NeverSleep;
		PodesiNaPocetkuTapTheColor.prikazaoTut = false;
		Konstante.RasteSad = false;
		Konstante.toTiredIzMiniGames = false;
		Konstante.prethodnaSoba = 0;

		DateTime novoVreme = System.DateTime.Now;
		// Reads the stored exit time back from its ToBinary string; if the key is missing, the
		// fallback is now, which gives a difference of zero days.
		long tmp = System.Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz", System.DateTime.Now.ToBinary ().ToString ()));
		DateTime staroVreme = DateTime.FromBinary (tmp);
		TimeSpan ts = novoVreme.Subtract (staroVreme);
		// Truncates to whole days, e.g. 7.9 days becomes 7 and 6.99 days becomes 6.
		int brojDana = (int)ts.TotalDays;

		Debug.Log ("_______________________Sesija je _______________________" + PlayerPrefs.GetInt ("Sesija"));
		Debug.Log ("_______________________Da li treba volume ekran_______________________ " + Konstante.upaliVolumeEkran);
		Debug.Log ("_______________________Razlika u danima je_______________________ " + brojDana);
		Debug.Log ("_______________________Vracam se iz mini igrica_______________________ " + Konstante.izMiniIgrica);

		// Any exception from daily-reward setup is caught and logged, so the rest of Start still
		// runs.
		try
		{
			kontrolaDnagrada.PodesiDnevneNagrade();
		}
		catch(Exception)
		{
			Debug.Log("Greska 1");
			Console.WriteLine();
		}



		// Returning from a mini game frees unused assets, clears the flag so the next Start
		// behaves normally, and reopens the mini-games screen instead of a room.
		if (Konstante.izMiniIgrica)
		{
			Debug.Log("Greska 2");
			Resources.UnloadUnusedAssets();
			Konstante.izMiniIgrica = false;
			UpaliMiniGames();
			Debug.Log("Greska 3");
		}
		else 
		{
            // The fake loader is shown at most once, because the flag is cleared here, and it is
            // skipped when coming back from the tutorial.
            if (Konstante.jednomPrikaziLazniLoader && !Konstante.bioUTutorijal)
            {
				Debug.Log("Greska 4");
				Konstante.jednomPrikaziLazniLoader = false;
                if (lazniLoader != null)
                {
                    lazniLoader.SetActive(true);
                }
				Debug.Log("Greska 5");
                
            }


			// A saved "da" means the avatar was left asleep, so the game resumes in the bedroom
			// and none of the popups below are shown.
			if (PlayerPrefs.GetString("OstavljenDaSpava")=="da")
			{
				Debug.Log("Greska 6");
				Konstante.spavaAvatar=true;
				UpaliSobuSpavacu();
				Debug.Log("Greska 7");
			}
			else
			{	
				Debug.Log("Greska 8");
				UpaliSobuDnevnu ();

				// This chain is checked in order and at most one popup opens per start:
				// microphone, daily rewards, coin shop, diamond shop, the 7-day bonus, then
				// volume. A pending level-up blocks the first two and the volume dialog.
				if (Konstante.upaliMikrofonGlavnaScena && !Konstante.upaliDnevnenagradeEkran && !Konstante.omoguciLevelUpPosleTutorijala && !Konstante.levelUpAktivan)
				{
					Debug.Log("Greska 9");
					Konstante.upaliMikrofonGlavnaScena = false;
					UpaliMikrofonEkranIOS ();
				}
				else if (Konstante.upaliDnevnenagradeEkran && !Konstante.omoguciLevelUpPosleTutorijala && !Konstante.levelUpAktivan)
				{
					Debug.Log("Greska 10");
					Konstante.upaliDnevnenagradeEkran = false;
					UpaliDnevneNagradeEkran();
				}
				else if (Konstante.upaliShopIzBojanke)
				{
					Debug.Log("Greska 11");
					UpaliShopZaCoins();
				}
				else if (Konstante.upaliShopIzStikera)
				{
					Debug.Log("Greska 12");
					UpaliShopZaDijamante();
				}
				else if (brojDana >=7)
				{
					Debug.Log("Greska 13");
					coinsKontroler.PovecajBrojKoina(200);
					PodesiRewardDijalog (200);
				} 
				else if (Konstante.upaliVolumeEkran  && !Konstante.omoguciLevelUpPosleTutorijala)
				{
					Debug.Log("Greska 14");
					Konstante.upaliVolumeEkran = false;
					// The volume dialog is shown at most once per install, because the PlayerPrefs
					// key is written before it opens.
					if(!PlayerPrefs.HasKey("PrikazaoVolumeDijalog"))
					{
						PlayerPrefs.SetString("PrikazaoVolumeDijalog","ssss");
						UpaliVolumeDijalog ();
					}
				}

				// The update dialog is checked apart from the chain above, so it can follow one of
				// those popups.
				if (Konstante.imaUpdate && !Konstante.omoguciLevelUpPosleTutorijala) {
					Debug.Log("Greska 15");
					Konstante.imaUpdate = false;
					UpaliUpdateDostupanDialog ();
				}

			}



		}



		Debug.Log("Greska 15 2");
		KontrolaZadataka.kontrolaMisija.PodesiMisije ();
        
        // After the tutorial, the flag is consumed once: level-up is marked active and 150 points
        // are added. Otherwise, the tutorial mission is reported as done, but only if the missions
        // controller exists.
        if (Konstante.omoguciLevelUpPosleTutorijala){
			Debug.Log("Greska 16");
			Debug.Log ("Konstante.omoguciLevelUpPosleTutorijala=true");
            Konstante.omoguciLevelUpPosleTutorijala = false;
			Konstante.levelUpAktivan = true;
			lvlKontroler.PovecajPoene (150);

			Debug.Log("Greska 17");
        }
		else{
			Debug.Log("Greska 18");

			Debug.Log ("USAO GDE TREBA");

			if(MisijeGlavnaKontrola.kontrolaMisija != null){
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
			}

			Debug.Log("Greska 19");
		}

        // Refreshes the sticker badge from PlayerPrefs so that it matches the stored count on
        // every scene start.
        OsveziBrojStikera();

		Debug.Log("Greska 20");


	}



	public void UgasiSve2di3DSobe()
	{
		hudEkrani.UgasiSve();
		ekrani3d.UgasiSve();
	}


	/// <summary>
	/// Room 13. Like the other normal rooms, it saves the current room as previous before it
	/// overwrites kojaSoba.
	/// </summary>
	public void FortuneSoba()
	{
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 13;
		ekrani3d.PromeniSobu(13);
		hudEkrani.PromeniSobu(13);
	}

	public void PranjeZubaSoba()
	{
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 12;
		ekrani3d.PromeniSobu(12);
		hudEkrani.PromeniSobu(12);
	}

    /// <summary>
    /// Shows room 11 without changing kojaSoba or prethodnaSoba, hides every HUD screen and closes
    /// dialogs through UgasiDijalogeIzKrpelja. The model is adjusted before the room switches.
    /// </summary>
    public void UpaliSobuDnevnuZaLevelUp()
    {
        UgasiSveBubblove();

        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
        podModela.PodesiModelZaLevelUp();
		ekrani3d.PromeniSobu(11);
		hudEkrani.UgasiSve ();

        UgasiSveDijalogeBezPustanjeAnimcije();
		
    }

	/// <summary>
	/// Room 0. Rooms 0 to 3 turn the shared room objects back on; UpaliPrethodnuSobu uses the same
	/// below-4 rule.
	/// </summary>
	public void UpaliSobuDnevnu()
	{
		UgasiSveBubblove();

		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 0;
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
		
	}

	public void UpaliSobuKuhinju()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 1;
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);
	}

	public void UpaliSobuKupatilo()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 2;
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);
	}

	public void UpaliSobuSpavacu()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 3;
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
	}

	public void UpaliSobuStikeri()
	{
		// SendMessage with DontRequireReceiver raises no error if nothing on that object handles
		// LogujFlurryDogadjaj; the null check only protects against the object being absent.
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulaz_StikeriScena",SendMessageOptions.DontRequireReceiver);
		}

		Debug.Log ("UpaliSobuStikeri");
		SceneManager.LoadScene(11);

	}

	public void UpaliManikir()
	{
		SceneManager.LoadScene (15);
	}

	public void UpaliSobuFidget()
	{
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulaz_FidgetScena",SendMessageOptions.DontRequireReceiver);
		}

		Debug.Log ("UpaliSobuFidget");
		SceneManager.LoadScene(14);

	}

	/// <summary>
	/// Decor rooms 4 to 7, dress-up (10), room 8 and the level-up view leave kojaSoba unchanged.
	/// UpaliPrethodnuSobu can therefore return to the room that was open before them.
	/// </summary>
	public void UpaliDecorSobuDnevnu()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}

	public void UpaliDecorSobuKuhinju()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(5);
		hudEkrani.PromeniSobu(5);
	}

	public void UpaliDecorSobuKupatilo()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(6);
		hudEkrani.PromeniSobu(6);
	}

	public void UpaliDecorSobuSpavacu()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(7);
		hudEkrani.PromeniSobu(7);
	}


	public void UpaliDressUpSobu()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(10);
		hudEkrani.PromeniSobu(10);
	}


	public void UpaliSlikanjeKameromSobu()
	{
		UgasiSveBubblove();
	}

	public void UpaliKupanjeSobu()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		Konstante.prethodnaSoba=Konstante.kojaSoba;
		Konstante.kojaSoba = 9;
		ekrani3d.PromeniSobu(9);
		hudEkrani.PromeniSobu(9);
	}

	public void UpaliSobuGdePisa()
	{
		UgasiSveBubblove();
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.PromeniSobu(8);
		hudEkrani.PromeniSobu(8);
	}
	

	/// <summary>
	/// Clears the room view before a full-screen screen opens: it stops animation sounds,
	/// optionally every sound, then animations, bubbles and shared objects, and hides all 3D and
	/// HUD screens.
	/// </summary>
	private void UgasiSobe(bool ugasiSveZvuke)
	{	
		Debug.Log ("Ugasi sve sobe kontrola protoka");
		kojiZvuk.ZaustaviZvukeZaAnimacije();
		if (ugasiSveZvuke)
		{
			kojiZvuk.ZaustaviSveZvuke();
		}
		
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UgasiSveBubblove();
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.UgasiSve();
		hudEkrani.UgasiSve();
		
	}
	/// <summary>
	/// Reopens kojaSoba, not prethodnaSoba. Because screens and decor rooms do not overwrite
	/// kojaSoba, this restores the last normal room, e.g. room 2 after a shop opened from the
	/// bathroom.
	/// </summary>
	public void UpaliPrethodnuSobu()
	{	
		kojiZvuk.ZaustaviZvukeZaAnimacije();
		fullscreenEkrani.UgasiSveEkrane();
		if (Konstante.kojaSoba<4)
		{
			ZajednickoZaSobe.SetActive(true);
		}
	
		Debug.Log (" Prethodna SOBA JE  "+Konstante.kojaSoba);
		ekrani3d.PromeniSobu(Konstante.kojaSoba);
		hudEkrani.PromeniSobu(Konstante.kojaSoba);
	}


	public void UpaliRasteEkran()
	{
		UgasiSobe (true);
		fullscreenEkrani.UkljuciEkran (17);


	}

	public void UpaliSaveGameEkran()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (28);
	}

	public void UpaliLoadGameEkran()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (29);
	}

	public void UpaliSettings()
	{
		UpaliDrawer ();
	}
	
	public void UpaliHowToPlay()
	{
		UgasiSobe (true);
		SceneManager.LoadScene (13);
	}
	
	public void UpaliLeagalandSupport()
	{
	}

	public void UpaliCredits()
	{
		UgasiSobe (true);
		fullscreenEkrani.UkljuciEkran (11);
	}
	
	public void UpaliShare()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran(7);
	}
	
	
	public void UpaliSubscribeEkran()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (19);
	}

	public void UpaliLevelUp()
	{
		levelUpNovi.SetActive (true);
	}

	public void UpaliLevelUpMaxNivoi ()
	{
		levelUpNovi.SetActive (true);
	}

	public void UpaliWheelOfFortuneEkran()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (13);
	}

	public void UpaliLevelInfo()
	{
		UpaliDrawer ();
	}

	public void UpaliDrawer()
	{

		Debug.Log ("UpaliDrawer");

		UgasiSveBubblove ();
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		// The drawer is located relative to the object named LevelDugme: the Drawer is on the
		// first child of the first child of that button's parent. It opens only if that object is
		// not already active in the hierarchy. If the button is not found, only a log line is
		// written.
		GameObject lvlDugme = GameObject.Find ("LevelDugme");
		if(lvlDugme != null){
		
			if(!lvlDugme.transform.parent.GetChild(0).GetChild(0).gameObject.activeInHierarchy )
			{
				
				lvlDugme.transform.parent.GetComponent<Animator>().SetInteger("param",1);
				lvlDugme.transform.parent.GetChild(0).GetChild(0).transform.GetComponent<Drawer>().PaliDrawer();
			}

		}else{
			Debug.Log ("Level Dugme == null");
		}

		
	}
	

	public void UpaliMiniGames()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (4);
	}
	
	public void UpaliFrizider()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (9);
	}
	
	/// <summary>
	/// The coin, diamond and premium shops all open full-screen screen 6; these two static flags
	/// tell them apart, and both false means premium.
	/// </summary>
	public void UpaliShopZaCoins()
	{
		Konstante.coinsShop=true;
		Konstante.diamondsShop=false;
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (6);
	}
	
	public void UpaliShopZaDijamante()
	{
		Konstante.coinsShop=false;
		Konstante.diamondsShop=true;
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (6);
	}

	public void UpaliShopZaPremium()
	{
		Konstante.coinsShop=false;
		Konstante.diamondsShop=false;
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (6);
	}
	

	public void UpaliFacebookEkran()
	{
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		faceEkran.PrikaziEkran ();
	}

	public void UpaliFacebookEkranPrikazModela()
	{
        SceneManager.LoadScene(16);
	}

	public void UpaliOdabirJezika()
	{
	}

	public void UpaliSpecialOffer()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (18);
	}

	public void UpaliMisijeEkran()
	{
		UgasiSobe (true);
		fullscreenEkrani.UkljuciEkran (14);
	}

	public void UpaliDnevneNagradeEkran()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran(10);
	}
	
	/// <summary>
	/// Records when and whether the coloring scene was opened before scene 3 is loaded, because the
	/// static values survive the scene change.
	/// </summary>
	public void UpaliBojanke()
	{
		Konstante.vremePaljenjaBojankice = Time.time;
		Konstante.igraoBojankice = true;
		SceneManager.LoadScene(3);	//bojanke
	}

	public void UhvatiSlikuZaFortuneCookie()
	{
		fortuneCookie.SetActive (true);
	}
	
	public void UpaliShareSlikeFortuneCookie()
	{
		UgasiSobe (false);
		fullscreenEkrani.UkljuciEkran (11);
	}
	
	

	public void UpaliNoviWatchVideoAwesomeDijalog()
	{
		dijalozi.PrikaziDijalog (37);
	}

	public void UpaliRewardDoubledDijalog()
	{
		dijalozi.PrikaziDijalog (32);
	}

	public void UpaliUnlockNowDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (31);
	}

	public void UpaliMenjacnicuDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (30);
	}

	public void UpaliMikrofonEkranIOS()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (21);
	}

	public void OverwriteDijalog()
	{

		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (22);
	}
	public void AreYouSureDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (23);
	}

	public void UpaliDeletePhotoDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (20);
	}

	public void UpaliFacebookLogInDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (18);
	}

	public void UpaliAboutDeveloperDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (16);
	}

	public void UpaliSaveLoadDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog(17);
	}

	public void UpaliPromoCodesDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (19);
	}

	/// <summary>
	/// Shared preparation before any dialog: it stops listening and waiting animations, hides
	/// bubbles, and stops all sounds only when asked.
	/// </summary>
	private void PodesiPrePaljenjaDialoga(bool ugasiSveZvuke)
	{
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UgasiSveBubblove ();

		if (ugasiSveZvuke)
		{
			kojiZvuk.ZaustaviSveZvuke();
		}
	}

	public void GreskaUSnimanjuNaClaud()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (24);
	}

	public void ProveriNetIliClaud()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (25);
	}

	public void UspesnoSnimljenoNaClaud()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (26);
	}

	public void UpaliRate1Dijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalogBezGasenjaOstalih (34);
	}

	public void UpaliRate2Dijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalogBezGasenjaOstalih (35);
	}

	public void UpaliTellUsWhyDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalogBezGasenjaOstalih (36);
	}

	public void UpaliToTiredDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (9);
	}
	
	public void UpaliNotEnoughCoinsDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (10);
	}

	
	public void UpaliLockedUntilLevelDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
	}
	
	public void UpaliWatchVideoDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (5);
	}

	
	public void UpaliVolumeDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (11);
	}
	
	public void UpaliQuitDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (12);
	}

	public void UpaliUpdateDostupanDialog()
	{
		PodesiPrePaljenjaDialoga (true);
	}
	
	/// <summary>
	/// Both sleep-timer dialogs also hide the shared room objects, which
	/// UpaliZajednickoZaSobeZbogSpavanja turns back on.
	/// </summary>
	public void UpaliSleepTajmerDijalogNormal()
	{
		ZajednickoZaSobe.SetActive(false);
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (5);
	}

	public void UpaliSleepTajmerDijalogBezDijamanta()
	{
		ZajednickoZaSobe.SetActive(false);
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (6);
	}
	

	
	public void UpaliFollowPonude()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (3);
	}
	
	public void UpaliSharePonude()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (2);
	}
	
	public void UpaliSpecialOfferDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
	}
     
	public void UgasiSveDijaloge()
	{
		dijalozi.UgasiDijaloge();
	}


    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        dijalozi.UgasiDijalogeIzKrpelja();
    }

	public void UpaliZajednickoZaSobeZbogSpavanja()
	{	
		ZajednickoZaSobe.SetActive(true);
	}

	
	
	public void UpaliRewardDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		dijalozi.PrikaziDijalog (4);
	}
	
	/// <summary>
	/// Formats the amount with a leading plus, e.g. 200 becomes "+200", then opens reward dialog 4.
	/// </summary>
	public void PodesiRewardDijalog(int vrednost)
	{
		rewardText.text = "+"+vrednost.ToString();


		UpaliRewardDijalog();
	}

	/// <summary>
	/// The dialog coroutine starts only while the "NotifDijalogPrikazan" key is absent. Sounds and
	/// animations are stopped either way.
	/// </summary>
	public void UpaliPermisujuNotifikacijeDijalog()
	{
		PodesiPrePaljenjaDialoga (true);
		if (!PlayerPrefs.HasKey ("NotifDijalogPrikazan"))
		{
			// StartCoroutine by string must match the coroutine's method name exactly.
			StartCoroutine ("UpaliDijalog");
		}
	}

	/// <summary>
	/// Opens dialog 27 immediately and then only waits one second before the coroutine ends.
	/// </summary>
	System.Collections.IEnumerator UpaliDijalog()
	{
		dijalozi.PrikaziDijalogBezGasenjaOstalih (27);
		yield return new WaitForSeconds (1f);
	}
	
	public void KameraPermisijaDijalog1()
	{
		PodesiPrePaljenjaDialoga (false);
	}
	
	public void KameraPermisijaDijalog2()
	{
		PodesiPrePaljenjaDialoga (false);
	}
	
	
	public void PromenaJezikaDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (0);
	}
	
	public void LegalSupportDijalog()
	{
		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (1);
	}

	public void UpaliPraznaGalerijaDijalog()
	{
		Debug.Log ("Prazna Galerija Dijalog");
	}


	/// <summary>
	/// Example: arg 2 sets the page to 5 and turns "[1]" in text 214 into "5". For Arabic, every
	/// "1" character in the text is replaced, with no brackets. An arg outside 0 to 4 throws before
	/// the dialog opens.
	/// </summary>
	public void PrikaziDijalogZaGameStone(int arg)
	{
		DijalogZaGameStone.pageNum = brojeviStranaZaStikere [arg];

		string tempString = this.xmlParser.GetComponent<xmlParserKojiVracaTekst> ().VratiMiTekstInterfejs (214);
		string tempString2 = "";
		if (PlayerPrefs.GetString ("jezik", "Engleski") != "Arapski")
		{
			tempString2 = tempString.Replace ("[1]", brojeviStranaZaStikere [arg].ToString ());
		}
		else
		{
			tempString2 = tempString.Replace ("1", brojeviStranaZaStikere [arg].ToString ());
		}
		textStikeri.text = tempString2;

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (14);
	}

	/// <summary>
	/// Text 177 is used for arg 1 and text 179 for any other value. It fills the APP NAME
	/// placeholder of text 213, bracketed except in Arabic. The arg is also encoded into the
	/// install button's name, e.g. "InstallDugme2".
	/// </summary>
	public void DijalogZaInstallGame(int arg)
	{
		string nameForBubble;
		if(arg == 1){
			nameForBubble = this.xmlParser.GetComponent<xmlParserKojiVracaTekst> ().VratiMiTekstInterfejs (177);
		}else{
			nameForBubble = this.xmlParser.GetComponent<xmlParserKojiVracaTekst> ().VratiMiTekstInterfejs (179);
		}
		textIgre.text = this.xmlParser.GetComponent<xmlParserKojiVracaTekst> ().VratiMiTekstInterfejs (213);
		string tempString2 = "";
		if (PlayerPrefs.GetString ("jezik", "Engleski") != "Arapski")
		{
			tempString2 = textIgre.text.ToString ().Replace ("[APP NAME]", nameForBubble);
		}
		else
		{
			tempString2 = textIgre.text.ToString ().Replace ("APP NAME", nameForBubble);
		}
		textIgre.text = tempString2;
		dugmeZaInstallGame.name = "InstallDugme" + arg.ToString ();

		PodesiPrePaljenjaDialoga (false);
		dijalozi.PrikaziDijalog (13);
	}


	public void UcitajScenuVelikiKadRaste()
	{
		SceneManager.LoadScene (19);
	}

	public void UcitajScenuVeliki ()
	{
		SceneManager.LoadScene (17);
	}

	public void UcitajScenuMali ()
	{
		SceneManager.LoadScene (16);
	}


	public void UcitajGlavnuScenuPonovo()
	{
		// Stores 2 in the static MedjuScenaLoader field before scene 1 loads, so the value is
		// already set when that scene starts.
		MedjuScenaLoader.sceneForLoadMedjuscena = 2;
		SceneManager.LoadScene (1);
	}


	/// <summary>
	/// These bubble-hiding methods tolerate a missing bubble controller, but UpaliBubble and
	/// UpaliBubbleZaSpavacu do not check for null.
	/// </summary>
	public void UgasiSveBubblove()
	{	if (kontrolaBubbles != null)
        kontrolaBubbles.UgasiSveBubbles ();
	}

	public void UpaliBubble(int arg)
	{
		kontrolaBubbles.UpaliBubble (arg);
	}

	public void UpaliBubbleZaSpavacu (int arg)
	{
		kontrolaBubbles.UpaliBubbleZaSpavacu (arg);
	}
	
	public void UgasiSveBubbloveZaSpavacu()
	{	if (kontrolaBubbles != null)
        kontrolaBubbles.UgasiSveBubblesZaSpavacu ();
	}


	public void UpaliZvukReward (){
		kojiZvuk.PustiZvuk (24);
	}


	public void SkloniObeBubble()
	{
		if (kontrolaBubbles != null)
		kontrolaBubbles.UgasiSveBubbles ();
		if (kontrolaBubbles != null)
		kontrolaBubbles.UgasiSveBubblesZaSpavacu ();
	}


	public void OsveziPosleKupovine (bool fullGame){

		UpaliSobuDnevnu ();

    }


    /// <summary>
    /// The argument is inverted: true hides the drawer's input field and false shows it.
    /// </summary>
    public void ZabraniKlikNaInputField (bool zabrani){


        Drawer.returnInstance().input.gameObject.SetActive(!zabrani);
    }


	public void UpaliDugmeZaGledanjePrijatelja (){
		Debug.Log ("UpaliDugmeZaGledanjePrijatelja");
		// Only the second entry of facebookLogInDugmici is shown here.
		facebookLogInDugmici [1].SetActive (true);
		dressFaceDugme.SetActive (true);
		FacebookSve.facebooksve.PodesiLevelePrijatelja ();
	}

	public void ProveriFacebookLogIn ()
	{
	}


	/// <summary>
	/// Adds one unopened sticker pack to the PlayerPrefs counter and refreshes the badge right
	/// away; the overload below adds count packs the same way.
	/// </summary>
	public void DodajKesicuStikera()
	{
		int brojNeotvorenihStikera = PlayerPrefs.GetInt ("NeotvoreniStikeri", 0);
		brojNeotvorenihStikera++;

		PlayerPrefs.SetInt ("NeotvoreniStikeri", brojNeotvorenihStikera);
		OsveziBrojStikera ();
	}

    public void DodajKesicuStikera(int count)
    {
		Debug.Log ("DodajKesicuStikera: " + count);
        int brojNeotvorenihStikera = PlayerPrefs.GetInt("NeotvoreniStikeri", 0);
        brojNeotvorenihStikera+=count;

        PlayerPrefs.SetInt("NeotvoreniStikeri", brojNeotvorenihStikera);
        OsveziBrojStikera();
    }

	public void OsveziBrojStikera()
	{
		int brojNeotvorenihStikera = PlayerPrefs.GetInt ("NeotvoreniStikeri", 0);
		// A count of zero hides the badge; any other value shows it with the number, e.g. 3 shows
		// "3".
		if (brojNeotvorenihStikera == 0)
        {
            notifStikeri.SetActive(false);
        }
        else
        {
            notifStikeri.SetActive(true);
            notifStikeriText.text = brojNeotvorenihStikera.ToString();
        }
	}

    public void PodesiPosleLogOut ()
	{
		StartCoroutine ("ProveriLogOut");
	}

	
	
	System.Collections.IEnumerator ProveriLogOut()
	{

		yield return new WaitForSeconds (0.5f);
	}
}
