/*
 * Handles input and screen state for one room screen. On enable it restores the model size, button
 * layout and badges, and it picks an entry animation from static flags in Konstante. On disable it
 * cancels its repeating checks and resets sounds. Each frame Update raycasts the pointer through
 * HudCamera first and MainCamera second. A HUD hit is a button press, sent to KlikNa2DObjekat on
 * release; a 3D hit starts petting (StomakKol, GlavaKol), finger following on empty space, or a
 * tap sent to KlikNa3DObjekat. The press and release branches share the Poceo*, klikNa* and
 * drziPristisnuto flags to tell a tap from a stroke or a hold.
 */
using UnityEngine;

using System.Collections;

public class DnevnaSoba:MonoBehaviour {
	/// <summary>
	/// Static flag set from outside; when true, OnEnable skips the idle animation once and then
	/// clears it.
	/// </summary>
	public static bool prviPutPreskociZbogTutLEvelUp = false;
	/// <summary>
	/// False for the first second after each enable; while false, ProveriMazenje cancels itself, so
	/// petting cannot start right after the screen opens.
	/// </summary>
	bool mozeMazenje = false;

	public Camera HudCamera;
	public Camera MainCamera;

	public CoinsKontroler kontrolaNovcica;
	/// <summary>
	/// Indexed by the stored model size minus one; sizes 1 and 5 are written by the potions, so
	/// they map to indexes 0 and 4.
	/// </summary>
	public float[] vrednostiPozicijeUsta;
	/// <summary>
	/// Its world x and y are the reference point that finger following measures the pointer offset
	/// from.
	/// </summary>
	public Transform pozicijaUsta;
	public PodesavanjeModela podModela;
	public KontrolaEnergija energije;

	public KontrolaAnimacija animacije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
	public KontrolaZvuka zvuci;
	public DecorDnevna logicDnevna;
	public DressCharacter logicDressUp;
	public DugmeSoba stanjeDugmeta;
	/// <summary>
	/// Press and release pointer positions in screen pixels; their distance decides whether a press
	/// on stomach or head counts as a tap.
	/// </summary>
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	float Sirina;
	float Visina;
	/// <summary>
	/// Names of the objects hit at press time; empty means the ray hit nothing. They persist until
	/// the next press, so release logic can compare them with the release hits.
	/// </summary>
	string rez2dKamera = string.Empty;
	string rez3dKamera = string.Empty;

	/// <summary>
	/// True while a press that began on empty space is held; it drives finger following in Update
	/// and blocks every named tap reaction in KlikNa3DObjekat.
	/// </summary>
	bool drziPristisnuto = false;

	bool PoceoStomak;
	bool PoceoGlava;

	/// <summary>
	/// Set by ProveriSwipePrazno once an empty-space hold passes 0.3 s; on release it returns the
	/// animation to idle.
	/// </summary>
	bool pratiGlavom;

	bool PoceoSwipePrazno;
	/// <summary>
	/// Starts at the maximum value so the first distance in DaLiMazisCupavca is large and counts as
	/// movement.
	/// </summary>
	Vector3 lastPos = Vector3.one * float.MaxValue;
	Vector3 trenutnaPozMisa = Vector3.zero;
/// <summary>
/// Time.time when petting was detected; release compares against it with a 5 second threshold.
/// </summary>
float vremePocetkaMazenja;

	//dugmici u DnevnaSoba.unity
	public GameObject kovceziShopDugme;
	public GameObject spinDugme;
	public GameObject kutijaVideoReklame;
	public PotionsDijalog potionsDialog;

	/// <summary>
	/// Name of the pressed HUD object, kept so the release half of AnimacijaDugmeta resets the same
	/// button even if the pointer moved.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// Stay true until the first ProveriMazenje run that is allowed to pet; if still true on
	/// release, the press is handled as a possible tap, not a stroke.
	/// </summary>
	bool klikNaStomak = false;
	bool klikNaGlavu = false;
	void Start () {
		logicDnevna.GetActiveData ();
		Sirina = Screen.width;
		Visina = Screen.height;
		PodesiPlatnoNaKanvasu ();
	}

	/// <summary>
	/// Hides the shop button only when all three keys exist; their stored values are never read.
	/// </summary>
	void ProveriKovcezi(){
		if( PlayerPrefs.HasKey("kovceg1kupljen") 
			&& PlayerPrefs.HasKey("kovceg2kupljen")
			&& PlayerPrefs.HasKey("kovceg3kupljen") ){
			
			kovceziShopDugme.SetActive(false);
		}
	}
	/// <summary>
	/// Called every second from OnEnable, so the spin button follows Konstante.imaVideoReklame
	/// while the screen is active, and the chest button moves to one of two fixed heights to match.
	/// </summary>
	void ProveriSpinDugme(){
		bool getLastValue = false;
		if( Konstante.imaVideoReklame || getLastValue ){
			Debug.Log("ima video spin");
			spinDugme.SetActive(true);
			kovceziShopDugme.transform.localPosition = new Vector3(0.482f,1.629f,0);
		}
		else{
			Debug.Log("nema video spin");
			spinDugme.SetActive(false);
			kovceziShopDugme.transform.localPosition = new Vector3(0.482f,2.632f,0);
		}
	}
	void OmoguciKlik(){
		mozeMazenje = true;
	}
	/// <summary>
	/// A leftover ProveriMazenje from an earlier press is cancelled before anything else. Only the
	/// first set flag of outfit, decor and manicure is handled, and each is cleared when consumed,
	/// so its animation plays once per change.
	/// </summary>
	void OnEnable(){
		mozeMazenje = false;
		Invoke ("OmoguciKlik", 1f);
		CancelInvoke ("ProveriMazenje");
		kutijaVideoReklame.SetActive (true);
		InvokeRepeating("ProveriSpinDugme",0,1);

		ProveriKovcezi();
		PodesiModel ();
		stanjeDugmeta.PodesiStanjeDugmeta (true);

		logicDnevna.SetNewElementsBadgeMainInterface();
		logicDressUp.SetNewElementsBadgeMainInterface();

		if (Konstante.promenioOutFit) {
			animacije.PreskociJednoSlushanje ();
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit ();
		} else if (Konstante.promenioDecorSobe) {
			Konstante.promenioDecorSobe = false;
			animacije.PromenioDekorSobe ();
		} else if (Konstante.BioUManikir) {
			Konstante.BioUManikir = false;
			animacije.PromenioManikir ();
		} else {
			// posleLevelUp stays true for 3 seconds after the level-up animation starts, then
			// VratiLevelUp clears it.
			if (Konstante.posleLevelUp) {
				Debug.Log("posle level up dnevna");
				Invoke("VratiLevelUp",3.0f);
				animacije.PosleLevelUpAnim ();
			} else {
				Debug.Log("obican idle dnevna");
				if(!prviPutPreskociZbogTutLEvelUp)
					animacije.PustiIdle ("promenaSobeDnevna");
				prviPutPreskociZbogTutLEvelUp = false;
			}
		}
	}
	void VratiLevelUp(){
		Konstante.posleLevelUp = false;
	}
	/// <summary>
	/// Both repeating invokes are cancelled before the early return, so they stop even when
	/// KontrolaEnergija.ubioIgru skips the button and sound reset.
	/// </summary>
	void OnDisable(){
		CancelInvoke ("ProveriMazenje");
		CancelInvoke ("ProveriSpinDugme");
		if (KontrolaEnergija.ubioIgru)
			return;
		if (kutijaVideoReklame != null)
			kutijaVideoReklame.SetActive (false);
		stanjeDugmeta.PodesiStanjeDugmeta (false);
		zvuci.ZaustaviSveZvuke ();
		zvuci.PustiZvukInterface (0);
	}
	/// <summary>
	/// Applies the model setup, forces white ambient light, then places the mouth point for the
	/// stored model size.
	/// </summary>
	void PodesiModel () {
		podModela.PodesiModel ();
		RenderSettings.ambientLight = Color.white;
		PodesiPozicijuUsta ();
	}
	/// <summary>
	/// Example: a stored size of 5 reads vrednostiPozicijeUsta[4]; a missing key defaults to 1 and
	/// reads index 0.
	/// </summary>
	void PodesiPozicijuUsta () {
		int velicinaModela = PlayerPrefs.GetInt ("velicinaModela", 1);
		pozicijaUsta.localPosition = new Vector3 (pozicijaUsta.localPosition.x, vrednostiPozicijeUsta [velicinaModela - 1], pozicijaUsta.localPosition.z);
	}

	void Update () {
		// Escape first goes to the Komunikacija object when Konstante.Chartboost is set; otherwise
		// the quit dialog opens only when no dialog or drawer is open.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			} else if (!Konstante.dialogActive && !Konstante.drawerActive) {
				Debug.Log("ugasi igricu iz DnevneSobe");
				kontrolaProtoka.UpaliQuitDijalog ();
			}
		}

		// A HUD hit wins; the 3D result is acted on only when the HUD ray hit nothing.
		// ProveriMazenje first runs 0.3 s after the press and then once per second.
		if (Input.GetMouseButtonDown (0)) {
			animacije.UgasiSlushanje ();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if (rez2dKamera == string.Empty) {
				if (rez3dKamera == "StomakKol") {
					PoceoStomak = true;
					klikNaStomak = true;
					InvokeRepeating ("ProveriMazenje", 0.3f, 1f);

				} else if (rez3dKamera == "GlavaKol") {
					PoceoGlava = true;
					klikNaGlavu = true;
					InvokeRepeating ("ProveriMazenje", 0.3f, 1f);

				} else if (rez3dKamera == string.Empty) {
					PoceoSwipePrazno = true;
					drziPristisnuto = true;
					StartCoroutine ("ProveriSwipePrazno");
				}
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKameraUp = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKameraUp = RaycastFunct3DCamera (Input.mousePosition);

			drziPristisnuto = false;

			CancelInvoke ("ProveriMazenje");

			if (rez2dKamera == string.Empty) {
				if (PoceoStomak) {
					PoceoStomak = false;
					CancelInvoke ("ProveriMazenje");
					Konstante.mazisAvatara = false;
					// klikNaStomak still true means no allowed ProveriMazenje run happened,
					// because the release came within 0.3 s or during the first second, so the
					// gesture is measured as a possible tap.
					if (klikNaStomak) {
						klikNaStomak = false;
						ProveriSwipeStomakaIliGlave (true);
					} else {
						// Otherwise petting was under way; example: petting detected at 10.0 s and
						// released at 16.2 s gives 6.2, which reaches the 5 s threshold.
						if (Time.time - vremePocetkaMazenja >= 5) {
							animacije.ZavrshioMazenjePosle8sek ();
						} else
							animacije.PrekinuoMazenje ();
					}
				} else if (PoceoGlava) {
					PoceoGlava = false;
					CancelInvoke ("ProveriMazenje");
					Konstante.mazisAvatara = false;
					if (klikNaGlavu) {
						klikNaGlavu = false;
						ProveriSwipeStomakaIliGlave (false);
					} else {
						if (Time.time - vremePocetkaMazenja >= 5) {
							animacije.ZavrshioMazenjePosle8sek ();
						} else
							animacije.PrekinuoMazenje ();
					}
				} else if (PoceoSwipePrazno) {
					// Still set means the release came before the 0.3 s check, so stopping the
					// coroutine keeps finger following from starting.
					PoceoSwipePrazno = false;
					ZavrsiSwipePrazno ();
				} else if (pratiGlavom) {
					pratiGlavom = false;
					animacije.PustiIdle ("PratioGlavom");
				} else if (rez3dKamera == rez3dKameraUp) {
					KlikNa3DObjekat (rez3dKamera);
				}
			} else {
				// The click fires only when press and release hit the same button, but the pressed
				// look is always reset.
				if (rez2dKamera == rez2dKameraUp) {
					KlikNa2DObjekat (rez2dKamera);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}

		// Offset from the mouth point to the pointer in HUD world units, scaled down by 1.5; a
		// pointer 3 units right of the mouth sends 2.0 horizontally.
		if (drziPristisnuto) {
			Vector2 vb = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 mis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 vMis = new Vector2 (mis.x, mis.y);
			float horizont = vMis.x - vb.x;
			float vertikala = vMis.y - vb.y;
			animacije.PratiPrstVod (horizont/1.5f);
			animacije.PratiPrstUsp (vertikala/1.5f);
		}
		if (PoceoStomak || PoceoGlava) {
			trenutnaPozMisa = Input.mousePosition;
		}
	}

	/// <summary>
	/// Nothing reacts while Konstante.zabranaKlika is set. Every named reaction except potions also
	/// requires that no empty-space hold is active. Potions match by the substring "Potion_No".
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){
		Debug.Log ("Klika na 3D Dnevna: " + imeObjekta);

		if (!Konstante.zabranaKlika) {
			if (imeObjekta == "GlavaKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaGlavu ();
				}
			} else if (imeObjekta == "StomakKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaStomak ();
				}
			} else if (imeObjekta == "LevoUvoKol") {
				if (!drziPristisnuto) {
					animacije.LevoUvo ();
				}
			} else if (imeObjekta == "DesnoUvoKol") {
				if (!drziPristisnuto) {
					animacije.DesnoUvo ();
				}
			} else if (imeObjekta == "DesnaRukaKol") {
				if (!drziPristisnuto) {
					animacije.LevaRuka ();
				}
			} else if (imeObjekta == "LevaRukaKol") {
				if (!drziPristisnuto) {
					animacije.DesnaRuka ();
				}
			} else if (imeObjekta == "DesnaNogaKol") {
				if (!drziPristisnuto) {
					animacije.LevaNoga ();
				}
			} else if (imeObjekta == "LevaNogaKol") {
				if (!drziPristisnuto) {
					animacije.DesnaNoga ();
				}
			} else if (imeObjekta == "Kanvasi") {
				if (!drziPristisnuto) {
					kontrolaProtoka.UpaliBojanke ();
				}
			} else if (imeObjekta == "JajaKolider") {
				if (!drziPristisnuto) {
					zvuci.PustiZvukInterface (0);
					kontrolaProtoka.UpaliSobuStikeri ();
				}
			}else if (imeObjekta == "KovcegPotionsKolider") {
				if (!drziPristisnuto) {
					animacije.UgasiSlushanje ();
					potionsDialog.PrikaziEkran ();
				}
			} else if (imeObjekta.Contains ("Potion_No")) { 
				AktiviraoPotion (imeObjekta);
			}
		}
	}

	/// <summary>
	/// Skips the 9 characters of "Potion_No" and parses the rest, so "Potion_No6" gives 6; a
	/// non-numeric suffix makes int.Parse throw, and numbers without a branch do nothing.
	/// </summary>
	void AktiviraoPotion(string potionName){
		int imenaPotiona = int.Parse(potionName.Substring(9));
		
		Debug.Log("AktiviraoPotion: "+imenaPotiona);
		
		if (imenaPotiona == 6) {
			PovecajModelNaAdult();
		}else if (imenaPotiona == 5) {
			SmanjiModelNaBaby();
		}else if (imenaPotiona == 4) {
			PopioPotionHungry ();
		}else if (imenaPotiona == 3) {//Truth Potion
			TruthPotion ();
		}else if (imenaPotiona == 2) {//Memory Recall Potion
			MemoryPotion();
		}else if (imenaPotiona == 1) {
			BubblyPotion ();
		}
	}
	void TruthPotion(){
		animacije.PopioPotionTruth();
	}
	void MemoryPotion(){
		// no action
	}
	void BubblyPotion(){
		animacije.PopioPotionBubble();
	}
	
	/// <summary>
	/// The old size is read before it is overwritten, so LerpujVelicinuModela receives the previous
	/// size; the current level is stored alongside.
	/// </summary>
	void PovecajModelNaAdult(){
		int velicinaModela = PlayerPrefs.GetInt ("velicinaModela", 1);
		PlayerPrefs.SetInt ("velicinaModela", 5);
		PlayerPrefs.SetInt ("prethodnoSmanjenaNaLevel", Konstante.level);
		energije.PopioPotionAdult ();
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (191);
		podModela.LerpujVelicinuModela (velicinaModela);
		PlayerPrefs.SetString ("PopioJednomAdult", "ssss");
	}
	
	/// <summary>
	/// Same order as the adult potion, but the mouth point is moved to the baby height right away.
	/// </summary>
	void SmanjiModelNaBaby(){
		int velicinaModela = PlayerPrefs.GetInt ("velicinaModela", 1);
		PlayerPrefs.SetInt ("velicinaModela", 1);
		PlayerPrefs.SetInt ("prethodnoSmanjenaNaLevel", Konstante.level);
		energije.PopioPotionBaby ();
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (192);
		podModela.LerpujVelicinuModela (velicinaModela);
		PodesiPozicijuUsta ();
	}
	
	void PopioPotionHungry () {
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (194);
		energije.PopioPotionHungry ();
	}

	/// <summary>
	/// The screenshot and its mission credit run before the zabranaKlika check, so they still work
	/// while clicks are blocked; every other button is blocked.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "ScreenshotDugme") {
			if (MisijeGlavnaKontrola.kontrolaMisija != null) {
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room, 1, 0);
			}
			screenShootKontroler.Slikaj ();
		}
		if (Konstante.zabranaKlika)
			return;
		zvuci.ZaustaviSveZvuke ();
		if (imeObjekta == "ScreenshotDugme") {
			zvuci.PustiZvukInterface (1);
		} else {
			zvuci.PustiZvukInterface (0);
		}
		if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtoka.UpaliSobuKuhinju ();
		} else if (imeObjekta == "KupatiloSobaDugme") {
			kontrolaProtoka.UpaliSobuKupatilo ();
		} else if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtoka.UpaliSobuSpavacu ();
		} else if (imeObjekta == "StikeriSobaDugme") {
			kontrolaProtoka.UpaliSobuStikeri ();
		} else if (imeObjekta == "LevelDugme") {
			kontrolaProtoka.UpaliLevelInfo ();
		} else if (imeObjekta == "GalleryDugme") {
			screenShootKontroler.Galerija ();
		} else if (imeObjekta == "CoinsHolderDugme") {
			kontrolaProtoka.UpaliShopZaCoins ();
		} else if (imeObjekta == "DiamondsHolderDugme") {
			kontrolaProtoka.UpaliShopZaDijamante ();
		} else if (imeObjekta == "FreeShopDugme") {
			kontrolaProtoka.UpaliShopZaDijamante ();
		} else if (imeObjekta == "SettingsDugme") {
			kontrolaProtoka.UpaliSettings ();
		} else if (imeObjekta == "DressUpDugme") {
			kontrolaProtoka.UpaliDressUpSobu ();
		} else if (imeObjekta == "DecorDugme") {
			kontrolaProtoka.UpaliDecorSobuDnevnu ();
		} else if (imeObjekta == "WatchVideosDugme") {
			animacije.UgasiSlushanje ();
		} else if (imeObjekta == "SnimanjeDugme") {
		} else if (imeObjekta == "OptionsDugme") {
			kontrolaProtoka.UgasiSveBubblove ();
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
			// Toggles the options button by reading its current state and passing the opposite.
			if (GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().getOptionsButtonState ()) {
				GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().OtvoriZatvoriOptionsDugme (false);
			} else {
				GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().OtvoriZatvoriOptionsDugme (true);
			}
		} else if (imeObjekta == "DnevnaNagradaDugme") {
			kontrolaProtoka.UpaliDnevneNagradeEkran ();
		} else if (imeObjekta == "FortuneCookieDugme") {		
			kontrolaProtoka.UhvatiSlikuZaFortuneCookie ();
			animacije.FortuneCookieAnim ();
		} else if (imeObjekta == "FunnyPotionDugme") {		
			// Costs 200 coins; when the check returns false, only the not-enough-coins dialog
			// opens.
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoinaIKupi (200)) {
				PopioPotionFunny ();
			} else {
				Debug.Log("prikazi not enought coins");
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog (); 
			}
		} else if (imeObjekta == "PranjeZubaDugme") {
			Debug.Log ("Otvara pranje zuba sobu");
			kontrolaProtoka.PranjeZubaSoba ();
		} else if (imeObjekta == "KupanjeDugme") {
			// The message to the KontrolaEnergija object is sent before the flags are read;
			// pishkiMuSe takes priority, and when neither flag is set nothing opens.
			GameObject.Find ("KontrolaEnergija").SendMessage ("ProveriEnergijuKupatilo");
			if (Konstante.pishkiMuSe) {
				kontrolaProtoka.UpaliSobuGdePisa ();
			} else if (Konstante.prljavJe) {
				kontrolaProtoka.UpaliKupanjeSobu ();
			}
		} else if (imeObjekta == "BojankaDugme") {
			kontrolaProtoka.UpaliBojanke ();
		} else if (imeObjekta == "MiniGamesDugme") {
			kontrolaProtoka.UpaliMiniGames ();
		} else if (imeObjekta == "MisijeDugme") {
			kontrolaProtoka.UpaliMisijeEkran ();
		} else if (imeObjekta == "FacebookEkranDugme") {
			FacebookEkranPrikazPrijatelja.izDressUp = false;
			kontrolaProtoka.UgasiSveBubblove ();
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu ();
			kontrolaProtoka.UpaliFacebookEkran ();
		} else if (imeObjekta == "PremiumShopDugme") {
			if (GameObject.Find ("Komunikacija") != null)
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "Usao_Premium_Kovceg_DnevnaSoba");
			kontrolaProtoka.UpaliShopZaPremium ();
		} else if (imeObjekta == "MisijeNotifikacija") {
			kontrolaProtoka.UpaliMisijeEkran ();
		} else if (imeObjekta == "emmaDugme") {
			OtvoriExternuIgru ("com.mycatemma.virtualpet", "prazno");
		} else if (imeObjekta == "dog2Dugme") {
			OtvoriExternuIgru ("com.galnelin.mytalkingdog2", "prazno");
		} else if (imeObjekta == "mashaDugme") {
			OtvoriExternuIgru ("com.mashathedog.myvirtualpet", "prazno");
		} else if (imeObjekta == "ladyDogDugme") {
			OtvoriExternuIgru ("com.mytalkingladydog.virtualpet", "prazno");
		} else if (imeObjekta == "FidgetDugme") {
			kontrolaProtoka.UpaliSobuFidget();
		} else if (imeObjekta == "SpinTheWheelDugme") {
			PlayerPrefs.SetString("kliknuoPrviPutNaSpinDugme","aaa");
			WatchVideoAwesome.lokacijaVideo = "tocakDugme";
			kontrolaProtoka.UpaliNoviWatchVideoAwesomeDijalog();
		}
	}

	/// <summary>
	/// Opens the app with this package id through Komunikacija when that object exists and reports
	/// it installed; otherwise opens the store web page built from the package id.
	/// </summary>
	void OtvoriExternuIgru(string arg, string linkIOS){
		if(GameObject.Find("Komunikacija")!=null){
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg)){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
			}
			else{
				Application.OpenURL("https://play.google.com/store/apps/details?id="+arg.ToString());
			}
		}
		else{
			Application.OpenURL("https://play.google.com/store/apps/details?id="+arg.ToString());
		}
		
	}

	void PopioPotionFunny () {
		energije.PopioFunnyPotion ();
		animacije.PopioFunnyPotion ();
	}
	
	/// <summary>
	/// Starts petting only on the change from not petting to petting, so PoceoMazenje fires once
	/// per stroke, and stops it when the pointer rests or leaves the colliders.
	/// </summary>
	void ProveriMazenje () {
		if (mozeMazenje) {

			klikNaStomak = false;
			klikNaGlavu = false;
			if (DaLiMazisCupavca ()) {
				Debug.Log ("Mazic Avatara");
				if (!Konstante.mazisAvatara) {
					vremePocetkaMazenja = Time.time;
					Konstante.mazisAvatara = true;
					animacije.PoceoMazenje ();
				}
			} else {
				Debug.Log ("Ne Mazic Avatara");
				if (Konstante.mazisAvatara) {
					Konstante.mazisAvatara = false;
					animacije.PrekinuoMazenje ();
				}
			}
		} else {
			CancelInvoke ("ProveriMazenje");
		}
	}

	/// <summary>
	/// Called from outside; the interrupted-petting animation plays only if petting was on, but the
	/// flag is cleared either way.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp () {
		CancelInvoke ("ProveriMazenje");
		if (Konstante.mazisAvatara) {
			animacije.PrekinuoMazenjeLevelUp ();
		}
		Konstante.mazisAvatara = false;
	}

	/// <summary>
	/// A move under 20 pixels counts as a tap; example: press (100,200), release (110,212) gives
	/// about 15.6, so it taps. The tap goes through KlikNa3DObjekat, so its click rules still
	/// apply.
	/// </summary>
	void ProveriSwipeStomakaIliGlave (bool arg) {//Ako je arg true to je stomak, inace je glava
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		Vector2 stGl = new Vector2 (PozicijaMisKrajnja.x - PozicijaMisPocetna.x, PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		
		
		Debug.Log ("ProveriSwipeStomakaIliGlave: " + stGl.magnitude);
		
		if (stGl.magnitude < 20) {
			
			if (arg) {
				KlikNa3DObjekat ("StomakKol");
				
			} else {
				KlikNa3DObjekat ("GlavaKol");
			}
		}
	}
	
	/// <summary>
	/// After 0.3 s, if the press is still held and not ended, switches to finger following; the
	/// argument is 300 when hungry or tired, else 200.
	/// </summary>
	IEnumerator ProveriSwipePrazno () {
		
		yield return new WaitForSeconds (0.3f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		if (drziPristisnuto && PoceoSwipePrazno) {
			
			
			PoceoSwipePrazno = false;
			pratiGlavom = true;
			
			Debug.Log ("!!!!!ProveriSwipePrazno");
			
			animacije.ZaustaviCekanje (0);			
			
			if (Konstante.gladanJe) {
				animacije.PustiAnimZaPracenjePrstom (300);
			} else if (Konstante.smorenJe) {
				animacije.PustiAnimZaPracenjePrstom (300);
			} else {
				animacije.PustiAnimZaPracenjePrstom (200);
			}
		}
	}
	
	/// <summary>
	/// Stops by name, which works only because the coroutine was started with the same string.
	/// </summary>
	void ZavrsiSwipePrazno () {
		StopCoroutine ("ProveriSwipePrazno");
		pratiGlavom = false;
	}



	void PodesiPlatnoNaKanvasu() {
		
	}
	
	/// <summary>
	/// True only when the pointer moved at least 0.5 pixels since the previous call, one second
	/// earlier, and the MainCamera ray hits a collider whose name contains one of the listed
	/// substrings; lastPos updates on every call.
	/// </summary>
	bool DaLiMazisCupavca () {
		
		Vector3 p = Input.mousePosition;
		float d = Vector3.Distance (lastPos, p);
		lastPos = p;
		
		if (d >= 0.5f) {
			
			RaycastHit hit;
			Ray ray = MainCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.name.Contains("Kol") || hit.collider.name.Contains("Crveni")  || hit.collider.name.Contains("Plavi") || hit.collider.name.Contains("Zeleni") ||hit.collider.name.Contains("Zuti") ) {
					return true;
				} else {
					
					return false;
				}
			} else {
				
				return false;
			}
		} else {
			return false;
		}
	}
	
	int IspitivanjeSvajpaGlava () {
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
			return 1;
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
			return 1;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Visina / 5) {
			return 2;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Visina / 5) {
			return 2;
		} else {
			return 1;
		}
	}
	
	
	/// <summary>
	/// on 0 stores the name and sets the pressed flag; any other value clears it on the stored
	/// name, found with GameObject.Find.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on) {
		if (on == 0) {
			pom = arg;
			
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	/// <summary>
	/// Casts up to 30 units from HudCamera and returns the name of the hit transform, or an empty
	/// string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
