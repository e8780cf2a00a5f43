/*
 * Runs the kitchen room of a pet game. Each frame, Update raycasts the pointer through the HUD
 * camera and the 3D camera, and sorts a press into one of three cases: dragging food, tapping a 2D
 * button, or a gesture on the avatar. Dragging food steers the avatar's head toward it; releasing
 * within reach of the mouth feeds it, which changes energies, or applies a potion that resizes the
 * model. Button taps are passed to the screen-flow, sound and mission controllers. OnEnable and
 * OnDisable set up and tear down the room's shared static flag, the repeating spin-button check,
 * and any drag still in progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class KuhinjaSoba : MonoBehaviour {
	public PodesavanjeModela podModela;
	float granica = 1f;
	
	string pom = string.Empty;
	
	public DugmeSoba stanjeDugmeta;
	
	public GameObject[] dugmiciZaGasenjePriscreenShootu;

	string rez2dKamera,rez3dKamera;
		
	/// <summary>
	/// These flags record what the current press started on. Exactly one is meant to be acted on
	/// and cleared at release.
	/// </summary>
	bool PoceoSwipe = false;
	bool PoceoSwipePrazno=false;
	bool PoceoGlava = false;	

	Vector3 PozicijaMisPocetna,PozicijaMisKrajnja;
	float Sirina;
		
	bool poceoHrana =false;
	Vector3 pocetnaPozHrana;

	/// <summary>
	/// Distance from the dragged food to the mouth on the x/y plane, refreshed every frame of a
	/// drag. ZavrshioJeHranu feeds the pet only when this is below 0.95.
	/// </summary>
	float razdaljinaOdUsta;
	Transform hranaJedna;
    /// <summary>
    /// Indexed by the saved model size minus one, so sizes 1 to 6 need at least six entries.
    /// </summary>
    public float[] vrednostiPozicijeUsta;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	private bool neceDaJede = false;
	public KontrolaAnimacija animacije;
	public Camera HudCamera;
	public Camera MainCamera;
	public GameObject efekatHrana;
	public DecorKuhinja logicKuhinja;
	public KontrolaEnergija energije;
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaHraneNova kontrolaHrane;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public FrizideriSvi frizideri;
	public ScreenShotKontroler screenShootKontroler;
	/// <summary>
	/// Static so other scripts can ask whether the kitchen is showing. OnEnable sets it and
	/// OnDisable clears it, unless the game is being killed.
	/// </summary>
	public static bool trenutnoJeUKuhinji = false;
	bool prekoGranice = false;
	float brzinaKretanja;
	public Animator[] tanjiriAnim;
	public GameObject friziderDugme;
	float vremeZaMerenjeKlika =0;
	public GameObject spinDugme;
	int brojacHambureg = 0;
	/// <summary>
	/// Repeated every second from OnEnable. When video ads are available it shows the spin button
	/// and moves the fridge button to the lower slot; otherwise it hides the spin button and uses
	/// the upper slot.
	/// </summary>
	void ProveriSpinDugme()
	{
		bool test = false;
		if (Konstante.imaVideoReklame || test)
		{
			Debug.Log("ima video spin");
			spinDugme.SetActive (true);
			friziderDugme.transform.localPosition = new Vector3 (0.482f,1.629f,0);
		} 
		else {
			Debug.Log ("nema video spin");
			spinDugme.SetActive (false);
			friziderDugme.transform.localPosition = new Vector3 (0.482f,2.632f,0);
		}
	}
	void PodesiModel ()
	{
		podModela.PodesiModelKuhinja ();
		PodesiPozicijuUsta ();
	}
	
	/// <summary>
	/// Reads the saved size, default 1, and picks that entry minus one. For example, size 6 (adult)
	/// uses vrednostiPozicijeUsta[5], and a missing key gives index 0.
	/// </summary>
	void PodesiPozicijuUsta ()
	{
		int velModel = PlayerPrefs.GetInt ("velicinaModela",1);
		pozicijaUsta.localPosition = new Vector3 (pozicijaUsta.localPosition.x,vrednostiPozicijeUsta [velModel-1],pozicijaUsta.localPosition.z);
	}

	/// <summary>
	/// Exactly one entry animation is chosen, in priority order: outfit change, decor change, plain
	/// idle, then post-level-up. Each flag it handles is reset so the animation plays only once.
	/// </summary>
	void OnEnable()
	{
		trenutnoJeUKuhinji = true;
		RenderSettings.ambientLight = Color.white;
		// Delay 0 and period 1 means the first check runs right away, then every second until
		// OnDisable cancels it.
		InvokeRepeating ("ProveriSpinDugme", 0, 1);
		stanjeDugmeta.PodesiStanjeDugmeta (true);
		logicKuhinja.SetNewElementsBadgeMainInterface ();
		PodesiModel ();
		if (Konstante.promenioOutFit)
		{
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit ();
		}
		else if (Konstante.promenioDecorSobe)
		{
			
			Konstante.promenioDecorSobe = false;
			animacije.PromenioDekorSobe ();
		}
		else if(!Konstante.posleLevelUp)
		{
			animacije.PustiIdle ("promenaSobe");
		}
		else
		{
			Konstante.posleLevelUp = false;
			animacije.PosleLevelUpAnim ();
		}
		PaliGasiTutorijal (true);
	}
	void OnDisable()
	{
		CancelInvoke ("ProveriSpinDugme");
		// When the game is being killed, everything after the cancel is skipped, including the
		// flag reset and the PlayerPrefs save.
		if (KontrolaEnergija.ubioIgru)
			return;
		
		trenutnoJeUKuhinji = false;
		stanjeDugmeta.PodesiStanjeDugmeta (false);
		PlayerPrefs.Save ();
		
		
		// A drag cut short by leaving the room puts the food back in its slot, so it isn't left at
		// the cursor.
		if(poceoHrana)
		{
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");
		kontrolaZvuka.ZaustaviSveZvuke();
		energije.UgasiSveEfekteKadIzadjeIzKuhinje ();



	}
		
	void Start () {
		logicKuhinja.GetActiveData();
		// Cached once; every swipe test uses Sirina/5. For example, on a 1080-pixel-wide screen a
		// swipe needs more than 216 pixels.
		Sirina = Screen.width;
	} 
	
	bool lerpujPogled = false;
	public GameObject rukaZaHranu;
	float PozicijaPogledaHranaTanjir;
	void Update () {
		// After an arrow press sets the gaze to ±7, it moves 20% toward 0 each frame, so the value
		// shrinks by a factor of 0.8. Starting at 7 it falls below 0.12 on the 19th frame, and
		// then the idle animation takes over.
		if (lerpujPogled) {
			PozicijaPogledaHranaTanjir = Mathf.Lerp (PozicijaPogledaHranaTanjir, 0, 0.2f);
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",PozicijaPogledaHranaTanjir / -1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",-0.5f);
			if (Mathf.Abs (PozicijaPogledaHranaTanjir) < 0.12f) {
				lerpujPogled = false;
				animacije.PustiIdle ("pratiTanjire");
			}
		}
		if(Input.GetKeyUp(KeyCode.Escape)) {
				if(Konstante.Chartboost)
				{
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
				else
				{
					if (Konstante.dialogActive == false && Konstante.drawerActive == false) 
					{
						Debug.Log ("ugasi igricu iz Kuhinje");
						kontrolaProtokaKrozEkrane.UpaliQuitDijalog ();
					}
				}
			}

		// On press, the tutorial hand is hidden and both cameras are raycast. A HUD hit takes
		// priority; the 3D result is only used when nothing on the HUD was hit.
		if(Input.GetMouseButtonDown(0))
		{
			PaliGasiTutorijal (false);
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			if(rez2dKamera == string.Empty)
			{
				if(rez3dKamera == "GlavaKol")
				{
					PoceoGlava = true;
				}			
				else if(rez3dKamera == "GlavaKol")
				{
					PoceoSwipe = true;
				}
				else if(rez3dKamera == string.Empty)
				{
					PoceoSwipePrazno = true;
				}
			}
			else
			{
				// izvrsi 2d stvari preko kamere
				if (rez2dKamera.Contains ("Hrana")) {
					vremeZaMerenjeKlika = Time.time;
					hranaJedna = GameObject.Find (rez2dKamera).transform;
					pocetnaPozHrana = hranaJedna.position;
					poceoHrana = true;
					PoceoJeHranu ();
				}
			}
		}
		
		if(poceoHrana)
		{			
			Vector3 lastHranaPos = hranaJedna.position;
			// The food follows the cursor at depth 10 in front of the HUD camera. The distance and
			// head-look values below use the cursor point at depth 0 and compare only x and y.
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,10));
			Vector2 posUsta = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			
			Vector3 novaPozicijaHranaKursor = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			
			Vector2 pozHrana = new Vector2(novaPozicijaHranaKursor.x,novaPozicijaHranaKursor.y);
			
			float distX = pozHrana.x - posUsta.x ;
			float distY = pozHrana.y - posUsta.y ;
			
			razdaljinaOdUsta = Vector2.Distance(posUsta,pozHrana);
			
			// The offsets become head blend values: food 1.5 units right of the mouth gives
			// horizontal -1, and 1.5 units above gives vertical 1.
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",distX/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",distY/1.5f);
		}
		if(Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			
			string rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraKraj = RaycastFunct3DCamera(Input.mousePosition);
			
			// A food drag always ends first. Swipe and head gestures are checked only if the press
			// started off the HUD. A HUD click counts only if release lands on the same object as
			// the press.
			if(poceoHrana)
			{
				ZavrshioJeHranu();
				poceoHrana = false;
			}
			else if(rez2dKamera == string.Empty)
			{
				if(PoceoSwipe)
				{
					ZavrshiSwipe();
					
				}
				else if(PoceoSwipePrazno)
				{
					ZavrshiSwipePrazno();

				}
				else if(PoceoGlava)
				{
					Glava();
				}
				else if(rez3dKamera == rez3dKameraKraj)
				{
					KlikNa3DObjekat(rez3dKameraKraj);
				}
			}
			else if(rez2dKamera == rez2dKameraKraj)
			{
				// izvrsi 2d stvari preko kamere
				KlikNa2DObjekat(rez2dKameraKraj);
			}
			
			// The release call un-presses whatever name was stored at press time. It does not use
			// the release hit.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	/// <summary>
	/// Potions, meaning any name containing "HranaPotions", always pass. Other food is refused when
	/// kitchen energy is at least 100 or bathroom energy is 5 or less; for example, kitchen 100
	/// means false.
	/// </summary>
	bool ProveriDaLiHoceiMozeDaJede()
	{
		if(energije.VratiEnergijuKuhinja()>=100 && ! hranaJedna.name.Contains("HranaPotions"))
		{
			Debug.Log("ProveriDaLiHoceiMozeDaJede: false1");
			return false;
		}
		
		if(energije.VratiEnergijuKupatilo()<= 5 && ! hranaJedna.name.Contains("HranaPotions"))
		{

			Debug.Log("ProveriDaLiHoceiMozeDaJede: false2");
			return false;
		}
		Debug.Log("ProveriDaLiHoceiMozeDaJede: true");
		return true;
	}
	
	/// <summary>
	/// Recomputes the swipe test from this release's position. Neither direction branch takes any
	/// action.
	/// </summary>
	void ZavrshiSwipePrazno()
	{
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
		bool svajpuje = IspitivanjeSvajpa();
		if(svajpuje)
		{
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
			{
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-1*Sirina/5))
			{
			}

		}
	}
	void PoceoJeHranu()
	{
		animacije.ZaustaviCekanje(0);
		animacije.PodigaoHranu();
		// When the pet needs the toilet, non-potion food triggers the unwilling reaction and skips
		// the eat/refuse animator choice below.
		if (Konstante.pishkiMuSe && ! hranaJedna.name.Contains ("HranaPotions"))
				{
					animacije.KadNeZeliNestoDaRadi ();

				}
				else
		if(ProveriDaLiHoceiMozeDaJede())
		{
			// Animator state 500 when the pet can eat; otherwise the delayed sound plays and state
			// 400 is set.
			avatarAnim.SetInteger("BrojAnimacije",500);
		}
		else
		{
			
			kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(88,0.2f);
			avatarAnim.SetInteger("BrojAnimacije",400);

		}
		
		// Looks the food up again by the name from the press and re-stores its start position.
		// This gives the same values the caller set.
		hranaJedna = GameObject.Find (rez2dKamera).transform;
		pocetnaPozHrana = hranaJedna.position;
	}
	
	/// <summary>
	/// Feeding happens only when the food is within 0.95 of the mouth and the eat check passes. In
	/// every other case the food snaps back and the interrupted-food animation plays.
	/// </summary>
	void ZavrshioJeHranu()
	{
		if( razdaljinaOdUsta < 0.95f)
		{		
			if(ProveriDaLiHoceiMozeDaJede())
			{

				if(hranaJedna.name.Contains("HranaPotions"))
				{
					PojeoHranuSaImenom (hranaJedna.name);
					// The food is moved back to its slot before it is hidden, so kontrolaHrane
					// gets it at its original place under its name.
					hranaJedna.position = pocetnaPozHrana;				
					animacije.JedeKrace();
					
					Debug.Log ("PojeoJeHranu generishi drugu ako ima");
					hranaJedna.gameObject.SetActive (false);
					kontrolaHrane.PojeoHranu (hranaJedna.name);
				}
				else if(energije.VratiEnergijuKuhinja() < 100 && energije.VratiEnergijuKupatilo() > 5)
				{			
					
					PojeoHranuSaImenom (hranaJedna.name);
					hranaJedna.position = pocetnaPozHrana;				
					animacije.JedeKrace();
					
					Debug.Log ("PojeoJeHranu generishi drugu ako ima " + pocetnaPozHrana);
					efekatHrana.SetActive(true);
					efekatHrana.transform.position = pocetnaPozHrana;
					
					hranaJedna.gameObject.SetActive (false);
					kontrolaHrane.PojeoHranu (hranaJedna.name);
					energije.SmanjiEnergijuKupatilo (2);
					energije.SmanjiEnergijuCistoceZuba (5);
					energije.SmanjiEnergijuCistoce (1);
				}
				else
				{
					Debug.Log ("nije gladan");
				}
				}
			else
			{
				animacije.PrekinuoHranu();
				hranaJedna.position = pocetnaPozHrana;
				
				Debug.Log ("NijePojeoHranu");
			}
			
		}
		else
		{
			animacije.PrekinuoHranu();
			hranaJedna.position = pocetnaPozHrana;
			
			Debug.Log ("NijePojeoHranu");
		}

		
			neceDaJede = false;
		
	}
	
	void PojeoHranuSaImenom(string ime)
	{
		Debug.Log("PojeoHranuSaImenom "+ime);
		// A regular food name is a category prefix followed by an item number. The category gives
		// tip 0 to 5, and Substring skips the prefix length. For example, "HranaDrinks3" is cut
		// after 11 characters, giving unutra 3. A suffix that is not a whole number makes
		// int.Parse throw.
		if(ime.Contains("HranaDrinks")||ime.Contains("HranaFast")||ime.Contains("HranaFruits")||ime.Contains("HranaMeals")||ime.Contains("HranaSweet")||ime.Contains("HranaVeggies"))
		{

			int tip = 0;
			int unutra =0;
			if(ime.Contains("HranaDrinks"))
			{
				tip = 0;
				unutra = int.Parse(ime.Substring(11));
			}
			else if(ime.Contains("HranaFast"))
			{
				tip = 1;
				unutra = int.Parse(ime.Substring(9));
			}
			else if(ime.Contains("HranaFruits"))
			{
				tip = 2;
				unutra = int.Parse(ime.Substring(11));
			}
			else if(ime.Contains("HranaMeals"))
			{
				tip = 3;
				unutra = int.Parse(ime.Substring(10));
			}
			else if(ime.Contains("HranaSweet"))
			{
				tip = 4;
				unutra = int.Parse(ime.Substring(10));
			}
			else if(ime.Contains("HranaVeggies"))
			{
				tip = 5;
				unutra = int.Parse(ime.Substring(12));
			}
			energije.DodajEnergijuKuhinja(frizideri.VratiEnergijuTrenutneHrane(tip,unutra));
		}
		else if(ime == "HranaPotions0")
		{
			if (MisijeGlavnaKontrola.kontrolaMisija != null) {
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission29_Use_each_potion_once, 1, 0);
			}
			kontrolaZvuka.PustiZvukInterface(194);
			energije.PopioPotionHungry();
		}
		else if(ime == "HranaPotions1")
		{
			if (MisijeGlavnaKontrola.kontrolaMisija != null) {
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission29_Use_each_potion_once, 1, 1);
			}
			Debug.Log("Popio baby potion");
			SmanjiModelNaBaby();

		}
		else if(ime == "HranaPotions2")
		{
			PovecajModelnaAdult();
			if (MisijeGlavnaKontrola.kontrolaMisija != null) {
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission29_Use_each_potion_once, 1, 2);
			}
			Debug.Log("Popio adult potion");

		}
		if(Konstante.ImaNet)
		{
		}
		
	}
	
	/// <summary>
	/// The old size is read before it is overwritten, so LerpujVelicinuModela gets the previous
	/// size while PlayerPrefs already holds the new size 1. The mouth position is then recomputed
	/// from the new saved size.
	/// </summary>
	void SmanjiModelNaBaby()
	{
		int Velicina = PlayerPrefs.GetInt("velicinaModela",1);
		PlayerPrefs.SetInt("velicinaModela",1);
		// Stores the current level at which the potion changed the size.
		PlayerPrefs.SetInt("prethodnoSmanjenaNaLevel",Konstante.level);
		energije.PopioPotionBaby ();
		kontrolaZvuka.PustiZvukInterface(192);

		podModela.LerpujVelicinuModela(Velicina);
		PodesiPozicijuUsta ();
	}
	
	/// <summary>
	/// Same order as SmanjiModelNaBaby, with size 6. It also stores a marker that the adult potion
	/// has been drunk at least once.
	/// </summary>
	void PovecajModelnaAdult()
	{	
		int Velicina = PlayerPrefs.GetInt("velicinaModela",1);
		PlayerPrefs.SetInt("velicinaModela",6);
		PlayerPrefs.SetInt("prethodnoSmanjenaNaLevel",Konstante.level);
		energije.PopioPotionAdult();
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(191);
		
		podModela.LerpujVelicinuModela(Velicina);
		PlayerPrefs.SetString("PopioJednomAdult","ssss");
		PodesiPozicijuUsta ();
	}
	
	IEnumerator UcitajScenuZaDedu()
	{
		yield return new WaitForSeconds(2.3f);
	}
	
	/// <summary>
	/// The head and ears are matched by their exact collider names; fridge and chest-of-drawers
	/// hits only log.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
		if(imeObjekta == "GlavaKol")
		{
			
			animacije.SamoUdaracUGlavu();
		}
		else if(imeObjekta == "LevoUvoKol")
		{

			animacije.LevoUvo();
		}
		else if(imeObjekta == "DesnoUvoKol")
		{

			animacije.DesnoUvo();
		}
		else if(imeObjekta.Contains("Frizider"))
		{
			Debug.Log("Pusti neki zvuk za frizider");
		}
		else if(imeObjekta.Contains("Komoda"))
		{
			Debug.Log("Pusti neki zvuk za komodicu");	
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		

		// Kept outside the else-if chain, so the left and right arrow buttons play sound 3 and
		// also reach their move branches further down.
		if(imeObjekta.Contains("Strelica"))
		{
			kontrolaZvuka.PustiZvukInterface(3);
		}
		if(imeObjekta == "DnevnaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if(imeObjekta == "KuhinjaSobaDugme")
		{			
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if(imeObjekta == "KupatiloSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if(imeObjekta == "SpavacaSobaDugme")
		{	
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();	
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if(imeObjekta == "StikeriSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuStikeri();
			kontrolaZvuka.PustiZvukInterface(0);
		}
		else if(imeObjekta == "LevelDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		}
		else if(imeObjekta == "ScreenshotDugme")
		{
			if (MisijeGlavnaKontrola.kontrolaMisija != null) {
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room, 1, 1);
			}
			kontrolaZvuka.PustiZvukInterface(1);
			screenShootKontroler.Slikaj ();
		}
		else if(imeObjekta == "SlikajSeDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();	
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if(imeObjekta == "DiamondsHolderDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaDijamante();
		}
		else if(imeObjekta == "SettingsDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
			
		}
		else if(imeObjekta == "DressUpDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu ();


		}
		else if(imeObjekta == "DecorDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);

			kontrolaProtokaKrozEkrane.UpaliDecorSobuKuhinju();
		}
		else if(imeObjekta == "WatchVideosDugme")
		{
			animacije.UgasiSlushanje();
		}
		else if(imeObjekta == "FreeShopDugme")
		{
	
			kontrolaProtokaKrozEkrane.UpaliShopZaDijamante();
		}
		else if(imeObjekta == "RecordVideosDugme")
		{

			animacije.UgasiSlushanje();
			animacije.PustiIdle ("everyPlayRecord");
		}
		else if(imeObjekta == "FriziderDugme")
		{
			friziderDugme.GetComponent<Animator> ().SetBool ("treperiDugme", false); 
			frizideri.PodesiPrviEkran (0);
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}
		else if(imeObjekta == "StrelicaLevoDugme")
		{

			PomeriLevo ();
		}
		else if(imeObjekta == "StrelicaDesnoDugme")
		{

			PomeriDesno ();
		}
		else if(imeObjekta == "DiscountDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}
		else if(imeObjekta == "OptionsDugme")
		{
			kontrolaProtokaKrozEkrane.UgasiSveBubblove ();
			kontrolaProtokaKrozEkrane.UgasiSveBubbloveZaSpavacu();
			// Toggles the options panel to the opposite of its current state after closing all
			// bubbles.
			if(GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState())
			{
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			}
			else
			{
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}
		}
		else if(imeObjekta == "GalleryDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);

			screenShootKontroler.Galerija ();
		}
		else if(imeObjekta == "PranjeZubaDugme")
		{
			Debug.Log("Otvara pranje zuba sobu");
			kontrolaProtokaKrozEkrane.PranjeZubaSoba();
		}
		else if(imeObjekta == "KupanjeDugme")
		{
			// SendMessage runs synchronously, so the bathroom energy check refreshes the toilet
			// and dirty flags before they are read. Toilet need wins over dirtiness, and if
			// neither is set nothing opens.
			GameObject.Find("KontrolaEnergija").SendMessage("ProveriEnergijuKupatilo");
			if(Konstante.pishkiMuSe)
			{
				kontrolaProtokaKrozEkrane.UpaliSobuGdePisa();
			}
			else if (Konstante.prljavJe)
			{
				kontrolaProtokaKrozEkrane.UpaliKupanjeSobu();
			}
			
		}
		else if(imeObjekta == "BojankaDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);

			kontrolaProtokaKrozEkrane.UpaliBojanke();
		}
		else if(imeObjekta == "MiniGamesDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		}
		else if(imeObjekta == "MisijeDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtokaKrozEkrane.UpaliMisijeEkran();
		}
		else if(imeObjekta == "FacebookEkranDugme")
		{
			kontrolaZvuka.PustiZvukInterface(0);			
			kontrolaProtokaKrozEkrane.UpaliFacebookEkran();
		}
		else if(imeObjekta == "MisijeNotifikacija")
		{
			kontrolaProtokaKrozEkrane.UpaliMisijeEkran();
		}
		
		else if(imeObjekta.Contains("Prazno"))
		{
			if(imeObjekta == "Prazno1")
			{
				frizideri.PodesiPrviEkran (0);
			}
			else if(imeObjekta == "Prazno2")
			{
				frizideri.PodesiPrviEkran (0);
			}
			else if(imeObjekta == "Prazno3")
			{
				frizideri.PodesiPrviEkran (0);
			}
			else if(imeObjekta == "Prazno4")
			{
				frizideri.PodesiPrviEkran (0);
			}
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}
		else if(imeObjekta == "emmaDugme")
		{
			OtvoriExternuIgru ("com.example.gameone", "prazno");
		}

		else if(imeObjekta == "dog2Dugme")
		{
			OtvoriExternuIgru ("com.example.gametwo", "prazno");
		}


		else if(imeObjekta == "mashaDugme")
		{
			OtvoriExternuIgru ("com.example.gamethree", "prazno");
		}

		else if(imeObjekta == "ladyDogDugme")
		{
			OtvoriExternuIgru ("com.example.gamefour", "prazno");
		}
		
		else if (imeObjekta == "SpinTheWheelDugme") {
			// The video location is set before the dialog opens so the dialog can read it.
			PlayerPrefs.SetString ("kliknuoPrviPutNaSpinDugme", "aaa");
			WatchVideoAwesome.lokacijaVideo = "tocakDugme";
			kontrolaProtokaKrozEkrane.UpaliNoviWatchVideoAwesomeDijalog ();
		}
	}
	/// <summary>
	/// Opens the app with the given package id when the Komunikacija object exists and reports it
	/// installed. Otherwise it opens the package's store page in the browser.
	/// </summary>
	void OtvoriExternuIgru(string arg,string linkIOS)
	{
		
		if (GameObject.Find ("Komunikacija") != null) {
			if (GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled (arg))
			{
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OpenExtern (arg);
			} 
			else
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id="+arg.ToString());
			}
		} else {
			Application.OpenURL("https://play.google.com/store/apps/details?id="+arg.ToString());
		}
	}
	/// <summary>
	/// Slides every plate left, shifts the food, and starts the eased gaze return from -7. The
	/// avatar animator gets 300 when bored, hungry or tired, and 200 otherwise.
	/// </summary>
	void PomeriLevo()
	{
		for (int i = 0; i < tanjiriAnim.Length; i++) {
			tanjiriAnim [i].SetTrigger ("idiLevo");
		}

		kontrolaHrane.StrelicaLevo ();
		PozicijaPogledaHranaTanjir = -7;

		if (Konstante.smorenJe || Konstante.gladanJe || Konstante.umoranJe) {
			avatarAnim.SetInteger("BrojAnimacije",300);

		} else {
			avatarAnim.SetInteger("BrojAnimacije",200);

		}
		lerpujPogled = true;

	}

	/// <summary>
	/// Mirror of PomeriLevo: plates slide right, and the gaze eases back from +7.
	/// </summary>
	void PomeriDesno()
	{
		for (int i = 0; i < tanjiriAnim.Length; i++) {
			tanjiriAnim [i].SetTrigger ("idiDesno");
		}
		kontrolaHrane.StrelicaDesno();
		PozicijaPogledaHranaTanjir = 7;

		if (Konstante.smorenJe || Konstante.gladanJe || Konstante.umoranJe) {
			avatarAnim.SetInteger("BrojAnimacije",300);

		} else {
			avatarAnim.SetInteger("BrojAnimacije",200);
		}

		lerpujPogled = true;

	}

	/// <summary>
	/// A tap or a horizontal swipe on the head plays the head reaction. A vertical-only swipe does
	/// nothing. The flag is always cleared.
	/// </summary>
	public void Glava()
	{
		if(IspitivanjeSvajpa() == false)
		{
			animacije.KlikNaGlavu();
		}
		else
		{
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
			{
				animacije.KlikNaGlavu();
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-1*Sirina/5))
			{
				animacije.KlikNaGlavu();
			}
		}
		
		PoceoGlava = false;
	}
	
	/// <summary>
	/// Horizontal movement is tested before vertical, and both axes use the width-based threshold.
	/// Only a horizontal swipe on the head triggers an animation; the other cases only log.
	/// </summary>
	public void ZavrshiSwipe()
	{		
		PozicijaMisKrajnja = Input.mousePosition;
		PoceoSwipe = false;
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
		{
			
			if(rez3dKamera == "GlavaKol")
			{
				animacije.KlikNaGlavu();
			}
			else
			{
				Debug.Log("Animacija:SwipeLevo");
			}
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-1*Sirina/5))
		{
			if(rez3dKamera == "GlavaKol")
			{
				animacije.KlikNaGlavu();
			}
			else
			{
				Debug.Log("Animacija:SwipeDesno");
			}
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina/5))
		{
			Debug.Log("SWIPE DOLE");
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < (-1*Sirina/5))
		{
			Debug.Log("SWIPE GORE");
		}
	}
	
	/// <summary>
	/// On press (on == 0) the name is remembered in pom. On release the stored name is used and arg
	/// is ignored, so the same button is un-pressed even if the pointer moved.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	// vraca na koji smo objekat kliknuli
	string RaycastFunct2DCamera(Vector3 tach)
	{
		// Physics.Raycast needs 3D colliders, so HUD buttons must have them too. The ray reaches
		// 30 units and returns the name of the first hit transform, or an empty string.
		RaycastHit hit;
		Ray PRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (PRay, out hit, 30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray PRay = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (PRay, out hit, 30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// True when the press-to-release movement on either axis is larger than a fifth of the screen
	/// width. For example, with width 1080 a 250-pixel drag left counts as a swipe.
	/// PozicijaMisKrajnja must already hold the release position.
	/// </summary>
	bool IspitivanjeSvajpa()
	{
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-1*Sirina/5))
		{
			return true;
		}
		
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina/5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < (-1*Sirina/5))
		{
			return true;
		}
		return false;
	}


	/// <summary>
	/// Showing needs the pet to be hungry with no food left (count below 1). Hiding always happens,
	/// and every press calls it with false.
	/// </summary>
	void PaliGasiTutorijal (bool arg)
	{
		if (arg) {
			if (Konstante.gladanJe && kontrolaHrane.VratiBrojHrana () < 1) {
				rukaZaHranu.SetActive (arg);
			}
		} else {
			rukaZaHranu.SetActive (arg);
		}
	}
}
