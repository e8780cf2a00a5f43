/*
 * A share-offers dialog that gives a one-time coin or diamond reward for each invite or share the
 * player starts, with claimed offers saved as PlayerPrefs keys "ponudaShare" plus the offer
 * number. An offer is shown only while unclaimed and while the PlayerPrefs key named in its
 * kljucZaApp exists. Clicks come from raycasts through the HUD camera: a press records the hit
 * object's name, and the release acts on it only if the same object is hit. A share button sets a
 * flag and messages the "Komunikacija" object, and the reward is paid when the app resumes from
 * pause. Each payout refreshes the offers, which closes the dialog once none remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Malee;
using UnityEngine.UI;

public class SharePonudeDijalog : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera; 			   //Ortho kamera za start ekran
	/// <summary>
	/// Holds the object name hit on press, so Update can compare it with the name hit on release.
	/// </summary>
	private string rez2dKamera;            //Raycast 2d za X dugme

	private bool blokirajKlik = false;

	public ShopZaCoinsEkran shopZaCoins;

	/// <summary>
	/// Set when a share starts and cleared on the next resume in OnApplicationPause, which handles
	/// at most one flag per resume, in the order FB, Instagram, Twitter, default.
	/// </summary>
	private bool poceoFBShare = false;
	private bool poceoInstaShare = false;
	private bool poceoTwitterShare = false;
	private bool poceoDefaultShare = false;

	/// <summary>
	/// Becomes true in Start, so pause events that arrive before Start are ignored.
	/// </summary>
	private bool pauza;

	public Transform[] sveponude;
	public Transform[] holderiZaPonude;

	[Header("Colors")]
	public Color textColorForNumbers;
	public Color outlineColorForNumbers;
 
	[System.Serializable]
	public class Sorter{
		public string ime_Elementa;
		public int RedniBroj;
		public int vrednostNovcici;
		public int vrednostDijmanti;
		public TextMesh vrednostTXT;
		public GameObject icoCoin;
		public GameObject icoDijamant;
		public string kljucZaApp;
		public bool imaAppInstaliranu;
	}
	[System.Serializable]
	public class SorterFinal : ReorderableArray<Sorter>{}
	[Reorderable]
	public SorterFinal sorter;

	void Start () {
		pauza = true;
	}

	void OnEnable () {
		
		// Must run before PodesiPonude, because the offer filter reads the imaAppInstaliranu
		// values set here.
		ProveriInstaliraneApp();
		PodesiKoineIliDijamantPonudu();
		blokirajKlik = false;

		Konstante.dialogActive = true;
		PodesiPonude();

		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("ProveriNet");
		}
	}
 
 
	/**** Coroutines ****/
	IEnumerator zatvoriDijalog(){
		// Waits one frame, so a close requested from OnEnable or a click handler happens after the
		// current frame's work.
		yield return null;
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
	}

	void OnDisable () {
		Konstante.dialogActive = false;

		// Refreshes the coin shop's buttons whenever the dialog is hidden, including after the
		// last offer is claimed.
		shopZaCoins.PodesiDugmicePosleProvere();
	}

	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// While the Konstante.Chartboost flag is set, Escape only asks Komunikacija to dismiss
			// that overlay and leaves the dialog open.
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				StartCoroutine("zatvoriDijalog");
			}
		}
 
 
		/********************** Detektuj dodir za 2d GUI kameru ******************************/ 
	    if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string res2dKameraUp= RaycastFunct2DCamera(Input.mousePosition);

			// A press and release that both miss give two empty names, which pass this check and
			// then only play the interface sound.
			if(rez2dKamera == res2dKameraUp){
				KlikNa2DObjekat(res2dKameraUp);
			}
			// Releases the button animation of the object stored at press time, even when the
			// click did not count.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
 
 
 
	/**  Funkcija koja detektuje koji je objekat kliknut na za 2d kameru */
	private void KlikNa2DObjekat(string imeObjekta){
		// Played for every counted click, including misses and the X button.
		kontrolaZvuka.PustiZvukInterface(0);

		if(imeObjekta == "xDugmeSharePonude"){
			StartCoroutine("zatvoriDijalog");
		}
		else if(imeObjekta == "Polje2"){

			// Each share button works only when Konstante.ImaNet is set; otherwise a no-internet
			// toast is requested and no flag is set.
			if(Konstante.ImaNet){
				poceoFBShare = true;

				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeFBIzSharePonude");
				}

			}else{
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
		}
		else if(imeObjekta == "Polje3"){
			if(Konstante.ImaNet){
				poceoInstaShare = true;

				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeINIzSharePonude");
				}

			}else{
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
		}

		else if(imeObjekta == "Polje4"){
			if(Konstante.ImaNet){
				poceoTwitterShare = true;

				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeTwitterIzSharePonude");
				}

			}else{
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
		}

		else if(imeObjekta == "Polje5"){
			if(Konstante.ImaNet){
				poceoDefaultShare = true;

				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","DefaultShareSlikeIzSharePonude");
				}

			}else{
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
		}

		else if(imeObjekta == "Polje1"){
			// The invite sets no flag; its reward arrives only through UspesanGoogleInvite.
			if(Konstante.ImaNet){

				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("PozoviGoogleInvite");
				}

			}else{
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
		}
	}

	////////////////////////// Reward Options
	public void UspesanGoogleInvite(){
		// Offer numbers map as 0 invite, 1 Facebook, 2 Instagram, 3 Twitter, 4 default share;
		// saving the key marks the offer claimed for every filter below.
		PlayerPrefs.SetString("ponudaShare0","sss");

		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		}
		// May close the dialog if this was the last open offer, before the reward dialog is shown
		// with the same amount.
		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanFacebookShare(){
		PlayerPrefs.SetString("ponudaShare1","sss");

		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		}
		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanInstagramShare(){
		PlayerPrefs.SetString("ponudaShare2","sss");

		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		}
		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanTwitterShare(){
		PlayerPrefs.SetString("ponudaShare3","sss");
		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		}

		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanDefaultShare(){
		PlayerPrefs.SetString("ponudaShare4","sss");
		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		}

		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	void OnApplicationPause(bool paused){
		// Runs only on resume (paused is false). For example, after Polje2 sets poceoFBShare,
		// returning to the app calls UspesanFacebookShare, which saves ponudaShare1 and pays the
		// "FBShare" amount.
		if(pauza && !paused){
			if(poceoFBShare){
				poceoFBShare = false;
				UspesanFacebookShare();
			}
			else if(poceoInstaShare){
				poceoInstaShare = false;
				UspesanInstagramShare();
			}
			else if(poceoTwitterShare){
				poceoTwitterShare = false;
				UspesanTwitterShare();
			}else if(poceoDefaultShare){
				poceoDefaultShare = false;
				UspesanDefaultShare();
			}
			// Runs on every resume, so the panel also follows keys or installs that changed while
			// the app was paused.
			PodesiPonude();

			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("ProveriNet");
			}
		}
	}


	public string VratiBrojKoinaZaShare(){

		// Adds vrednostNovcici of each entry that is installed and not yet claimed, and returns
		// the total as a string.
		int zbir = 0;
		for(int i = 0; i < sorter.Length; i++){
			int redniBr = sorter[i].RedniBroj;

			if(!PlayerPrefs.HasKey("ponudaShare" + redniBr) && sorter[i].imaAppInstaliranu){
				zbir+=sorter[i].vrednostNovcici;
			}
		}

		return zbir.ToString();
	}

	public string VratiBrojDijamnataZaShare(){
		int zbir = 0;
		for(int i = 0; i < sorter.Length; i++){
			int redniBr = sorter[i].RedniBroj;

			if(!PlayerPrefs.HasKey("ponudaShare" + redniBr) && sorter[i].imaAppInstaliranu){
				zbir+=sorter[i].vrednostDijmanti;
			}
		}

		return zbir.ToString();
	}


	/// <summary>
	/// Uses the same unclaimed-and-installed test as the sums, so a zero here means nothing can be
	/// shown.
	/// </summary>
	public int PrebrojAktivnePonude(){
		int brojac = 0;
		for(int i = 0; i < sorter.Length; i++){
			int redniBr = sorter[i].RedniBroj;

			if(!PlayerPrefs.HasKey("ponudaShare" + redniBr) && sorter[i].imaAppInstaliranu){
				brojac++;
			}
		}
		return brojac;
	}

	private void PodesiPonude(){

		int brojac = PrebrojAktivnePonude();
		Debug.Log("brojAktPon: " + brojac);
		if(brojac == 0){
			StartCoroutine("zatvoriDijalog");
		}else{

			int brojetkica = 0;

			for(int i = 0; i < sveponude.Length; i++){
				// Pairs sveponude[i] with sorter[i] and key "ponudaShare"+i by position, not by
				// RedniBroj, so both arrays must share the same order and sorter must be at least
				// as long as sveponude.
				if(!PlayerPrefs.HasKey("ponudaShare" + i) && sorter[i].imaAppInstaliranu){ //ako ga nema u playerprefs dodaj ga u panel ponude
					sveponude[i].gameObject.SetActive(true);
					brojetkica++;
				}else{
					sveponude[i].gameObject.SetActive(false);
				}
			}
				
			// Height in steps of 0.61 with a floor of two steps: 1 shown gives 0.61, 2 give 1.22,
			// 3 also give 1.22, and 4 give 1.83.
			float visina = (brojetkica - 1)*0.61f;
			if(brojetkica < 3){
				visina = visina + 0.61f;
			}

			// Needs a PodesiVelicinuDijaloga component on this same object.
			gameObject.GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(visina);


		}
	}


	private void PodesiKoineIliDijamantPonudu(){

		// If neither Konstante.coinsShop nor Konstante.diamondsShop is set, labels and icons keep
		// their previous state.
		for(int i = 0; i < sorter.Length; i++){
			if(Konstante.coinsShop){
				sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
				sorter[i].icoDijamant.SetActive(false);
				sorter[i].icoCoin.SetActive(true);
			}else if(Konstante.diamondsShop){
				sorter[i].vrednostTXT.text = sorter[i].vrednostDijmanti.ToString();
				sorter[i].icoDijamant.SetActive(true);

				// The diamond icon's child at index 1 must carry both a Text and a NicerOutline
				// component, which take the inspector colours.
				Transform tx = sorter[i].icoDijamant.transform.GetChild(1);
				tx.GetComponent<Text>().color = textColorForNumbers;
				tx.GetComponent<NicerOutline>().effectColor = outlineColorForNumbers;

				sorter[i].icoCoin.SetActive(false);
			}
		}

	}

	public void ProveriInstaliraneApp(){

		// Creating this key means any entry whose kljucZaApp is "DefaultShare" counts as installed
		// from now on.
		if(!PlayerPrefs.HasKey("DefaultShare")){
			PlayerPrefs.SetString("DefaultShare" ,"sss");
		}

		for(int i = 0; i < sorter.Length; i++){
			if(!PlayerPrefs.HasKey(sorter[i].kljucZaApp)){
				sorter[i].imaAppInstaliranu = false;
			}else{
				sorter[i].imaAppInstaliranu = true;
			}
		}
	}

	private int NadjiIndkesDugmetaIVratiVrednost(string ime){
		int indeks = 0;
		// If no entry has the given name, indeks stays 0 and the first entry's value is returned.
		for(int i = 0 ; i < sorter.Length; i++){
			if(sorter[i].ime_Elementa == ime){
				indeks = i;
				break;
			}
		}

		int vrednost = 0;
		// Any state other than Konstante.coinsShop yields diamonds here, while
		// PodesiKoineIliDijamantPonudu checks diamondsShop explicitly.
		if(Konstante.coinsShop){
			vrednost = sorter[indeks].vrednostNovcici;
		}else{
			vrednost = sorter[indeks].vrednostDijmanti;
		}

		return vrednost;
	}

	/**
	 * koini == true -> vracace se koini
	 * koini == false -> vracace se dijamanti
	 * */
	public int VratiVrednostSvihDostupnihPonuda(bool koini){
		int zbir = 0;

		if(koini){
			for(int i = 0; i < sorter.Length; i++){
				int redniBr = sorter[i].RedniBroj;

				if(!PlayerPrefs.HasKey("ponudaShare" + redniBr) && sorter[i].imaAppInstaliranu){
					zbir+=sorter[i].vrednostNovcici;
				}
			}
			return zbir;
		}else{
			for(int i = 0; i < sorter.Length; i++){
				int redniBr = sorter[i].RedniBroj;

				if(!PlayerPrefs.HasKey("ponudaShare" + redniBr) && sorter[i].imaAppInstaliranu){
					zbir+=sorter[i].vrednostDijmanti;
				}
			}
			return zbir;
		}
	}

	/// <summary>
	/// Name of the object pressed most recently, kept so the release can reset the same Animator.
	/// </summary>
	private string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on){
		// An on value of 0 sets "dugmePritisnuto" on the named object; any other value clears it
		// on the object stored by the last press.
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	// Raycast 2D Camera	    
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hitt;
		// Physics.Raycast is the 3D one, so buttons need 3D colliders within 30 units along the
		// HUD camera's ray; a miss returns an empty name.
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f));
		
		if (Physics.Raycast(ray, out hitt, 30f)){
			return hitt.transform.name;
		}else{
			return string.Empty;
		}
	}

}
