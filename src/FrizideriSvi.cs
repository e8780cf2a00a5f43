/*
 * Runs a food shop screen whose six categories (plus a potions entry) are paged with arrows and
 * whose items are bought with coins, diamonds or a watched video. Update raycasts from the HUD
 * camera on both press and release and acts only when both hit the same object and no slider drag
 * was flagged. A purchase spawns a falling copy of the item and raises a per-category count held
 * in arrays, which are loaded from PlayerPrefsX on enable and saved on disable. KupioHranu picks
 * the array from the one-hot flags set by SetujAktivnuHranu, so the active category must be set
 * before any purchase is counted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FrizideriSvi : MonoBehaviour {

	/// <summary>
	/// Per-item settings: the payment kind and price used by KupiHranu, the energy returned by
	/// VratiEnergijuTrenutneHrane, and the button script that PodesiCeneEnergije configures.
	/// </summary>
	[System.Serializable]
	public class PodesavanjaHrane{

		public string imeHrane;
		public TipKupovineHrane tipOtkljucavanja;
		public int cenaHrane;	
		public int energijaHrane;
		public PodesiDugmeHrana dugmePodesavanje;
	}

	public enum TipKupovineHrane{
		Novcic,
		Dijamanti,
		Video,
	}
	/// <summary>
	/// One category. While zakljucanaHrana is set, nothing in it can be bought; OnEnable clears the
	/// flag once Konstante.level reaches zakljucanaHranaDoNivoa. PodesiCeneEnergije expects
	/// ekraniSaHranama to hold the items as children 0–5 and a group of extra sprites as child 8.
	/// </summary>
	[System.Serializable]
	public class TipHrane{
		public string vrstaHrane;
		public bool zakljucanaHrana;
		public int zakljucanaHranaDoNivoa;
		public GameObject ekraniSaHranama;
		public PodesavanjaHrane[] podHrane;
	}

	public xmlParserKojiVracaTekst xmlparser;
	public Text imeKategorije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler kontrolaNovcica;
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera; 
	/// <summary>
	/// Name of the object under the pointer at press time, compared with the name hit on release.
	/// </summary>
	string rez2dKamera;
	bool aktivnaHranaPotioni;
	public Color zakljucanaBoja;



	public Transform[] hraneZaPozicije;
	public GameObject[] TipoviHrane;
	public TipHrane[] tipHrane;
	Vector3 pocetnaPozicijaMisa;
	/// <summary>
	/// Set from outside through AktivanSlajder and cleared on every press; if it is still true at
	/// release, the click is dropped.
	/// </summary>
	bool aktivanSlajder;
	/// <summary>
	/// Shared index into tipHrane, TipoviHrane and imenaEkrana; the arrow buttons keep it between 0
	/// and 5.
	/// </summary>
	int trenutniEkran;
	int trenutnaHranaZaVideo;

	/// <summary>
	/// Bought counts per item position in each category, replaced in OnEnable by the stored arrays
	/// (default 0, length 8, or 3 for potions).
	/// </summary>
	int[] kolicinaNamirnicaDrinks = new int[8];
	int[] kolicinaNamirnicaFastFood = new int[8];
	int[] kolicinaNamirnicaFruits = new int[8];
	int[] kolicinaNamirnicaMeals = new int[8];
	int[] kolicinaNamirnicaSweets = new int[8];
	int[] kolicinaNamirnicaVeggies = new int[8];
	int[] kolicinaNamirnicaPotions = new int[3];

	/// <summary>
	/// The order must match tipHrane and TipoviHrane, because trenutniEkran indexes all three.
	/// </summary>
	string[] imenaEkrana = new string[7]{ "DrinksDugme", "FastFoodDugme", "FruitsDugme", "MealsDugme","SweetsDugme","VeggiesDugme","PotionsDugme"};

	/// <summary>
	/// Name of the pressed object, kept from press to release so that AnimacijaDugmeta can reset
	/// the same button.
	/// </summary>
	private string pom = string.Empty;
	public Transform parentZaSvuHranu;
	/// <summary>
	/// Page shown last; UpaliTipHrane compares against it to choose the animation.
	/// </summary>
	int prethodnaStranica;
	bool aktivnaHranaDrinks;
	bool aktivnaHranaFastFood;
	bool aktivnaHranaFrutis;
	bool aktivnaHranaMeals;
	bool aktivnaHranaSweet;
	bool aktivnaHranaVeggies;
	// ----------------------------- main functions ------------------------
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Runs every second while the screen is enabled (started in OnEnable, cancelled in OnDisable).
	/// </summary>
	void ProveravajVideoReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}
	}

	void OnEnable () {
		InvokeRepeating ("ProveravajVideoReklame", 0.0f, 1.0f);

		// Unlocking by level comes before PodesiCeneEnergije, so the tints and buttons reflect the
		// current level.
		for (int i = 0; i < tipHrane.Length; i++) {
			if (tipHrane [i].zakljucanaHrana && tipHrane [i].zakljucanaHranaDoNivoa <= Konstante.level) {
				tipHrane [i].zakljucanaHrana = false;
			}
		}

		PodesiCeneEnergije ();
		SetujAktivnuHranu (imenaEkrana [trenutniEkran]);

		UpaliTipHrane (trenutniEkran, true);
		kolicinaNamirnicaDrinks = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaDrinks", 0, 8);
		kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaFastFood", 0, 8);
		kolicinaNamirnicaFruits = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaFruits", 0, 8);
		kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaMeals", 0, 8);
		kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaSweets", 0, 8);
		kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaVeggies", 0, 8);
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 3);

		kontrolaZvuka.ZaustaviSveZvuke ();
	}

	void OnDisable () {
		CancelInvoke ("ProveravajVideoReklame");
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaDrinks", kolicinaNamirnicaDrinks);
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaFastFood", kolicinaNamirnicaFastFood);
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaFruits", kolicinaNamirnicaFruits);
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaMeals", kolicinaNamirnicaMeals);
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaSweets", kolicinaNamirnicaSweets);
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaVeggies", kolicinaNamirnicaVeggies);
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}
	/// <summary>
	/// Checks the flags in a fixed order and increments the first active category's array at
	/// kojaHrana; if no flag is set, nothing is counted. kojaHrana must be below that array's
	/// length.
	/// </summary>
	void KupioHranu(int kojaHrana){
		//probaj prvo kod drinks tipa
		if (aktivnaHranaDrinks) {
			kolicinaNamirnicaDrinks[kojaHrana]++;
			return;
		}
		if (aktivnaHranaFastFood) {
			kolicinaNamirnicaFastFood[kojaHrana]++;
			return;
		}
		if (aktivnaHranaFrutis) {
			kolicinaNamirnicaFruits[kojaHrana]++;
			return;
		}
		if (aktivnaHranaMeals) {
			kolicinaNamirnicaMeals[kojaHrana]++;
			return;
		}
		if (aktivnaHranaSweet) {
			kolicinaNamirnicaSweets[kojaHrana]++;
			return;
		}
		if (aktivnaHranaVeggies) {
			kolicinaNamirnicaVeggies[kojaHrana]++;
			return;
		}
		if (aktivnaHranaPotioni) {
			kolicinaNamirnicaPotions[kojaHrana]++;
			return;
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Konstante.Chartboost){
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
		}

		// A name that contains "Hrana" is read as "Hrana" followed by digits: "Hrana3" yields 3,
		// which presses item button 3 of the current category.
		if (Input.GetMouseButtonDown (0)) {
			aktivanSlajder = false;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if(rez2dKamera.Contains("Hrana")){
				int br = int.Parse(rez2dKamera.Substring(5));
				AnimirajDugme (br);
			}
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			if(rez2dKamera.Contains("Hrana")){
				int br = int.Parse(rez2dKamera.Substring(5));
				OdAnimirajDugme (br);
			}
			// A drag between press and release still lifts the button animation but skips the
			// click.
			if (aktivanSlajder) {
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera, 1);
				return;
			} else if (rez2dKamera == pom) {
				KlikNa2DObjekat (pom);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	public void AktivanSlajder(bool arg){
		aktivanSlajder = arg;
	}

	public void PodesiPrviEkran(int ekran){
		trenutniEkran = ekran;
	}

	public void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugmeFoodShop") {
			kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UpaliPrethodnuSobu ();
		}else if (imeObjekta == "StrelicaLevoDugme") {
			Debug.Log (trenutniEkran);
			kontrolaZvuka.PustiZvukInterface (3);
			// The left arrow wraps from 0 to 5; the right arrow wraps from 5 to 0. Each passes a
			// different direction flag to UpaliTipHrane.
			trenutniEkran--;
			if (trenutniEkran < 0) {
				trenutniEkran = 5;
			}
			Debug.Log (trenutniEkran);
			SetujAktivnuHranu (imenaEkrana[trenutniEkran]);
			UpaliTipHrane (trenutniEkran, true);
		} else if (imeObjekta == "StrelicaDesnoDugme") {
			kontrolaZvuka.PustiZvukInterface (3);
			trenutniEkran++;
			if (trenutniEkran == 6) {
				trenutniEkran = 0;
			}
			SetujAktivnuHranu (imenaEkrana [trenutniEkran]);
			UpaliTipHrane (trenutniEkran, false);
		}else if (imeObjekta == "DrinksDugme") {
			SetujAktivnuHranu (imeObjekta);
		}else if (imeObjekta == "FastFoodDugme") {
			SetujAktivnuHranu (imeObjekta);
		}else if (imeObjekta == "FruitsDugme") {
			SetujAktivnuHranu (imeObjekta);
		}else if (imeObjekta == "MealsDugme") {
			SetujAktivnuHranu (imeObjekta);
		}else if (imeObjekta == "SweetsDugme") {
			SetujAktivnuHranu (imeObjekta);
		}else if (imeObjekta == "VeggiesDugme") {
			SetujAktivnuHranu (imeObjekta);
		}else if (imeObjekta.Contains ("Hrana")) {
			int br = int.Parse(imeObjekta.Substring(5));
			KupiHranu (br);
		}else if (imeObjekta == "CoinsHolderDuggme") {
			// Flags that the coin or diamond shop was opened from this screen.
			Konstante.shopIzFrizidera = true;
			kontrolaProtoka.UpaliShopZaCoins ();
		}else if (imeObjekta == "DiamondsHolderDugme") {
			Konstante.shopIzFrizidera = true;
			kontrolaProtoka.UpaliShopZaDijamante ();
		}
	}

	/// <summary>
	/// Completes a video purchase for the item remembered in KupiHranu. It uses the current
	/// category and flags at the time of the call, so changing pages before this runs counts the
	/// item under the new category.
	/// </summary>
	public void OdgledaoVideoHrana(){
		Debug.Log("OdgledaoVideoHrana: "+trenutnaHranaZaVideo);
		kontrolaZvuka.PustiZvukInterface (8);
		InstancirajHranu (trenutnaHranaZaVideo);
		KupioHranu(trenutnaHranaZaVideo);
	}

	void AnimirajDugme(int kojaHrana){
		tipHrane[trenutniEkran].podHrane [kojaHrana].dugmePodesavanje.AnimirajSe ();
	}
	void OdAnimirajDugme(int kojaHrana){
		tipHrane[trenutniEkran].podHrane [kojaHrana].dugmePodesavanje.OdAnimirajSe ();
	}

	/// <summary>
	/// Refuses everything in a locked category. For coins or diamonds, CoinsKontroler both checks
	/// the balance and charges it; on success a copy is spawned and counted, and on failure (for
	/// diamonds too) the not-enough-coins dialog opens. For video, the item is remembered; the
	/// first tap ever only shows an intro dialog and sets a PlayerPrefs key, and later taps ask
	/// Komunikacija to play an ad.
	/// </summary>
	void KupiHranu(int kojaHrana){
		int cenaProdavanja = 0;
		if (tipHrane[trenutniEkran].zakljucanaHrana) {
			Debug.Log ("Hrana je zakljucana, ne moze da kupi");
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (4);
			return;
		}

		cenaProdavanja = tipHrane[trenutniEkran].podHrane[kojaHrana].cenaHrane;
		if (tipHrane[trenutniEkran].podHrane [kojaHrana].tipOtkljucavanja == TipKupovineHrane.Novcic) {
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoinaIKupi (cenaProdavanja)) {
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (8);
				InstancirajHranu(kojaHrana);
				KupioHranu (kojaHrana);
			} else {
				Konstante.shopIzFrizidera = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (2);
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog ();
			}
		}else if (tipHrane[trenutniEkran].podHrane [kojaHrana].tipOtkljucavanja == TipKupovineHrane.Dijamanti) {
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi (cenaProdavanja)) {
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (8);
				InstancirajHranu(kojaHrana);
				KupioHranu (kojaHrana);
			} else {
				Konstante.shopIzFrizidera = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (2);
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog ();
			}
		}else if (tipHrane [trenutniEkran].podHrane [kojaHrana].tipOtkljucavanja == TipKupovineHrane.Video) {
			if (Konstante.imaVideoReklame) {
				trenutnaHranaZaVideo = kojaHrana;
				if (PlayerPrefs.HasKey ("kliknuoPrviPutNaWatchFoodDugme")) {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("food");
					} else {
						Debug.Log ("Ne moze da pusti video, nije aktivna komunikacija");
					}
				}else {
					PlayerPrefs.SetString ("kliknuoPrviPutNaWatchFoodDugme", "aaa");
					WatchVideoAwesome.lokacijaVideo = "food";
					kontrolaProtoka.UpaliNoviWatchVideoAwesomeDijalog ();
				}
			}else {
				Debug.Log ("Nema video reklame");
				// With no ad available, the no-network toast is shown only when offline and
				// Komunikacija exists.
				if(!Konstante.ImaNet && GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije","NemaNetToast");
				}
			}
		}
	}
	/// <summary>
	/// Clones every item of every category, removing the collider and setting the sprite sorting
	/// order to 3, and adds falling behaviour.
	/// </summary>
	void NapraviPrefaboveZaHranu(){
		for (int i = 0; i < tipHrane.Length; i++) {
			for (int j = 0; j < tipHrane[i].podHrane.Length; j++) {
				GameObject pom = Instantiate (tipHrane[i].ekraniSaHranama.transform.GetChild(j).gameObject);
				Destroy (pom.GetComponent<BoxCollider> ());
				pom.transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = 3;
				pom.AddComponent<PadajHrano> ();
			}
		}
	}
	/// <summary>
	/// Clones the item in place and removes its collider, so the raycast in Update cannot hit the
	/// copy. It then parents the copy under holderZaKupljenuHranu as its first child and attaches
	/// PadajHrano.
	/// </summary>
	void InstancirajHranu(int kojaHrana){
		GameObject tekucaHrana = tipHrane[trenutniEkran].ekraniSaHranama.transform.GetChild(kojaHrana).gameObject;
		GameObject instanciranaHrana;
		Vector3 poli = tipHrane [trenutniEkran].ekraniSaHranama.transform.GetChild (kojaHrana).position;
		instanciranaHrana = Instantiate (tekucaHrana, poli, Quaternion.identity)as GameObject;
		Destroy(instanciranaHrana.GetComponent<BoxCollider>());
		instanciranaHrana.transform.parent = holderZaKupljenuHranu;
		instanciranaHrana.transform.SetAsFirstSibling ();
		instanciranaHrana.AddComponent<PadajHrano> ();
	}

	/// <summary>
	/// Sets the title from interface text 188+arg (page 2 uses 190). Re-showing the same page sets
	/// state 5. Going right, the new page gets 2, the one before it gets 3 and the one before that
	/// gets 0; for example arg 0 gives 5 and 4. Going left, the page gets 1, the next one gets 4
	/// and the one after that gets 0; for example arg 5 gives 0 and 1.
	/// </summary>
	void UpaliTipHrane(int arg, bool levo){
		Debug.Log("UpaliTipHrane: "+arg +" levo: "+levo);
		imeKategorije.text = xmlparser.VratiMiTekstInterfejs(188+arg);
		if (prethodnaStranica == arg) {
			TipoviHrane[arg].GetComponent<Animator> ().SetInteger ("Stanje", 5);
		} else if (!levo) {
			int pom2 = arg - 1;
			if (pom2 < 0) {
				pom2 = 5;
			}
			int pom3 = pom2-1;
			if (pom3 < 0) {
				pom3 = 5;
			}
			TipoviHrane [arg].GetComponent<Animator> ().SetInteger("Stanje", 2);
			TipoviHrane [pom2].GetComponent<Animator> ().SetInteger("Stanje", 3);
			TipoviHrane [pom3].GetComponent<Animator> ().SetInteger ("Stanje", 0);
		} else {
			int pom2 = arg+1;
			if (pom2 > 5) {
				pom2 = 0;
			}
			int pom3 = pom2+1;
			if (pom3 > 5) {
				pom3 = 0;
			}
			TipoviHrane [arg].GetComponent<Animator> ().SetInteger("Stanje", 1);
			TipoviHrane[pom2].GetComponent<Animator> ().SetInteger ("Stanje", 4);
			TipoviHrane [pom3].GetComponent<Animator> ().SetInteger ("Stanje", 0);
		}
		prethodnaStranica = arg;
	}
	/// <summary>
	/// Leaves exactly one flag true for a known screen name; any other name leaves all flags as
	/// they were.
	/// </summary>
	void SetujAktivnuHranu(string arg){
		Debug.Log ("imeEkrana: "+arg);
		if (arg == "DrinksDugme") {
			aktivnaHranaDrinks = true;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}else if (arg == "FastFoodDugme") {
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = true;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}else if (arg == "FruitsDugme") {
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = true;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}else if (arg == "MealsDugme") {
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = true;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}else if (arg == "SweetsDugme") {
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = true;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = false;
		}else if (arg == "VeggiesDugme") {
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = true;
			aktivnaHranaPotioni = false;
		}else if (arg == "PotionsDugme") {
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			aktivnaHranaPotioni = true;
		}
	}

	/// <summary>
	/// Tints the sprite under each of the first six item children, and every child of child 8, with
	/// zakljucanaBoja when the category is locked and white otherwise. It then passes each item's
	/// payment kind, price, lock state and unlock level to its button.
	/// </summary>
	void PodesiCeneEnergije(){
		bool jelZakljucano = false;
		for (int i = 0; i < tipHrane.Length; i++) {
			for (int j = 0; j < 6; j++) {
				if (tipHrane [i].zakljucanaHrana) {
					tipHrane [i].ekraniSaHranama.transform.GetChild (j).GetChild (0).GetComponent<SpriteRenderer> ().color = zakljucanaBoja;
				} else {
					tipHrane [i].ekraniSaHranama.transform.GetChild (j).GetChild (0).GetComponent<SpriteRenderer> ().color = Color.white;
				}
			}
			int vilice = tipHrane [i].ekraniSaHranama.transform.GetChild (8).childCount;
			for (int k = 0; k < vilice; k++) {
				if (tipHrane [i].zakljucanaHrana) {
					tipHrane [i].ekraniSaHranama.transform.GetChild (8).GetChild (k).GetComponent<SpriteRenderer> ().color = zakljucanaBoja;
				} else {
					tipHrane [i].ekraniSaHranama.transform.GetChild (8).GetChild (k).GetComponent<SpriteRenderer> ().color = Color.white;
				}
			}
			for (int j = 0; j < tipHrane[i].podHrane.Length; j++) {
				TipKupovineHrane tip = tipHrane[i].podHrane [j].tipOtkljucavanja;
				int cena = tipHrane[i].podHrane [j].cenaHrane;
				tipHrane[i].podHrane[j].dugmePodesavanje.PodesiDugme (tip, cena,tipHrane[i].zakljucanaHrana,tipHrane[i].zakljucanaHranaDoNivoa);
			}
		}
	} 

	/// <summary>
	/// Reads the energy value for item arg of category tip; no bounds are checked.
	/// </summary>
	public int VratiEnergijuTrenutneHrane(int tip, int arg){
		int pom = tipHrane[tip].podHrane[arg].energijaHrane;
		return pom;
	}

	/// <summary>
	/// When on is 0, the pressed name is stored and its Animator bool is set. Any other value
	/// clears the bool on the stored object, even if the release hit something else.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
			GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the name of the first collider the HUD-camera ray hits within 30 units, or an empty
	/// string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f)){ 
			return hit.transform.name;
		} 
		return string.Empty;

	}
	/// <summary>
	/// Reports categories that are still locked and unlock exactly at level, as Hrana elements
	/// holding the category index. Categories already unlocked by OnEnable are no longer reported.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level){
		List<LevelElement> elementsToReturn = new List<LevelElement> ();
		for (int i = 0; i < tipHrane.Length; i++) {
			if (tipHrane [i].zakljucanaHrana && tipHrane [i].zakljucanaHranaDoNivoa == level) {
				LevelElement pom = new LevelElement ();
				pom.level = level;
				pom.nameOfElementIndex = i;
				pom.sizeOfName = 1;
				pom.typeOfElement = TypeOfDressElement.Hrana;
				elementsToReturn.Add (pom);
			}
		}
		return elementsToReturn;
	}
}

/// <summary>
/// JednakiSu matches on category and position only, ignoring quantity and id. Because this is a
/// struct, SmanjiKolicinuZaJedan changes only the copy it is called on.
/// </summary>
public struct JednaHrana{
	public int tipHrane;
	public int redniBrojHrane;
	public int kolicinaHrane;
	public int idHrane;

	public bool JednakiSu(JednaHrana pom2){
		if (tipHrane == pom2.tipHrane && redniBrojHrane == pom2.redniBrojHrane) {
			return true;
		}
		return false;
	}

	public void SmanjiKolicinuZaJedan(){
		kolicinaHrane--;
	}
}
