using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LevelKontroler : MonoBehaviour {

	public Text levelNumberText;

	public static bool levelUpPrelaziUVelikiModel=false; //da bi znao da nakon LevelUpa bas u PlayerController ode u veliki model

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	public ChargeControll chargeFill;


	private int Poeni;



	private float[] MaxPoeniLevel = new float[] {100f, 150f, 200f, 250f, 300f,300f, 350f,400f,400f,400f,500f,550f,600f,600f,650f,650f,700f,750f,800f,800f,800f,850f,950f,900f,900f,950f,1000f,1200f,1200f};

	float pomlevel;
	float OdnosTemp;
	bool test;

	bool zaTestiranje;

	public Transform scaleModel;
	Vector3 pocetnaSkala;
	Vector3 finalnaSkala;
	Vector3 medjuSkala;

	bool dozvoljenoPovecanjeLevela = true;
	bool mozeAnimacija=true;
	bool RasteSad;
	public DnevnaSoba dnevnaScript;


	float vremetrajanja;

	bool rasteScale;
	bool smanjujeSeScale;

	public TextMesh vreme;
	public TextMesh vreme2;
	float hour;
	float min;
	float sec;
	float brojac;
	bool pokreniBrojac;
	bool testSpecialOffer;
	public GameObject specialOfferDugme;


	// Use this for initialization
	public void UcitajNaAwakeIzEnergijaKontrolera () {
		Poeni = PlayerPrefs.GetInt ("TrenutniPoeni", 1);
		Debug.Log ("Poeni na Ulazu: " + Poeni);

		Konstante.level = PlayerPrefs.GetInt ("TrenutniLevel", 1);

	}

	private void OnDisable(){

	}




	void Start () {

		pauza = true;


		chargeFill.SetProgress (0);

		dozvoljenoPovecanjeLevela = true;
		levelNumberText.text = Konstante.level.ToString ();

		if (levelUpPrelaziUVelikiModel) {

			levelUpPrelaziUVelikiModel = false;

			animacije.LevelUpAnimacija ();

			pomlevel = 0;
			PovecajLevel ();
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (198);

		}
	}



	public void PovecajPoene (int broj) {

		Poeni = Poeni + broj;
		PlayerPrefs.SetInt ("TrenutniPoeni", Poeni); //ppt za svaki slucaj

		chargeFill.PointsAdded (broj);

	}


	public bool DaLiMozeLevelUp(){
		if (dozvoljenoPovecanjeLevela && !Konstante.spavaAvatar && !Konstante.dialogActive && !Konstante.dressUpSobaAktivna  && !Konstante.uPranjeZubaJe && !Konstante.drawerActive && !Konstante.fullscreenActive) {
			return true;
		}

		return false;
	}


	public void ProveriPoene () {

		if (DaLiMozeLevelUp()) {

			dozvoljenoPovecanjeLevela = false;

			float tajm = 0;

			if (Konstante.level <= MaxPoeniLevel.Length) {
				if (Poeni >= MaxPoeniLevel [Konstante.level - 1]) { StartCoroutine ("PovecaLevelZa", tajm); }
			} else if (Poeni>=1300) {
				StartCoroutine ("PovecaLevelZa", tajm);
			}

			chargeFill.SetProgress (0);
		} else {
			Debug.Log ("Ne moze da poveca Level nije dozvoljeno " + dozvoljenoPovecanjeLevela);
			Debug.Log ("Ne moze da poveca Level nije dozvoljeno spavanje" + Konstante.spavaAvatar);

		}



	}


	public void OsveziTekstove(){
		levelNumberText.text = Konstante.level.ToString ();
	}






	bool DaLiRaste(){
		int velicinaModela=PlayerPrefs.GetInt ("velicinaModela", 1);
		int zadnjiLevelSmanjenjaModela = PlayerPrefs.GetInt ("prethodnoSmanjenaNaLevel", -1);
		Debug.Log ("Dali Raste Konstante.level: " + Konstante.level);
		Debug.Log ("Dali Raste prethodnoSmanjenaNaLevel: " + zadnjiLevelSmanjenjaModela);

		if ((Konstante.level+1-zadnjiLevelSmanjenjaModela) %4==1 && (Konstante.level+1-zadnjiLevelSmanjenjaModela)>1 &&  velicinaModela<5) {
			Debug.Log ("*********** RASTE SAD *************: " + zadnjiLevelSmanjenjaModela);
			return true;

		} else {
			return false;
		}

	}


	IEnumerator RastAnimacija(){
			yield return null;
		int velicinaModela=PlayerPrefs.GetInt ("velicinaModela", 1);

		velicinaModela++;
		if (velicinaModela < 6) { //oni su max, ali i dalje ostaju levelupovi u igri, svaki drugi, negde na 64, pa na 74. Posle 84 ide onda rast
			PlayerPrefs.SetInt ("velicinaModela", velicinaModela);
		}


	}


	IEnumerator PovecaLevelZa (float timme) {

		animacije.ResetujIdleBrojace (); //ovo ce da resetuje brojace za batman i painting da ih ne bi zbunjivalo kad padne Lvl up

		if (dnevnaScript != null) {
			dnevnaScript.PrekiniMazenjeZbogLevelUp ();
		}

			Konstante.animacijaLevelUpUToku = true;



		Konstante.posleLevelUp = true;

		Konstante.levelUpAktivan = true;

		if (DaLiRaste ()) {

			int velicinaModela=PlayerPrefs.GetInt ("velicinaModela", 1);

			velicinaModela++;
			if (velicinaModela < 6) { //oni su max, ali i dalje ostaju levelupovi u igri, svaki drugi, negde na 64, pa na 74. Posle 84 ide onda rast
				PlayerPrefs.SetInt ("velicinaModela", velicinaModela);
			}




			if (velicinaModela == 4) {
				Debug.Log ("prelazi u veliki model");
				levelUpPrelaziUVelikiModel = true;
				kontrolaProtoka.UcitajScenuVelikiKadRaste ();
			} else {
				kontrolaProtoka.UpaliRasteEkran ();
			}


			yield return new WaitForSeconds (5.0f);

		}

			animacije.LevelUpAnimacija ();

			Konstante.animacijaLevelUpUToku = false;




			pomlevel = 0;
			PovecajLevel ();
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (198);

	}





	public void OmoguciPovecanjeLevela(){
		dozvoljenoPovecanjeLevela = true;
	}




	public void PovecajLevel () {
		
		Poeni = 0;
		Konstante.level++;

		levelNumberText.text = Konstante.level.ToString ();


		string levelPutNacin = string.Empty; //flurry fishka

		if (Konstante.level < 10) {

			levelPutNacin = "00" + Konstante.level.ToString ();

			if ( GameObject.Find ("Komunikacija")!=null ) {
				GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("Level_ " + levelPutNacin + "_completed"); 
			}
			
		} else if (Konstante.level < 100) {


			if (Konstante.level < 20) {


				levelPutNacin = "0" + Konstante.level.ToString ();

				if ( GameObject.Find ("Komunikacija")!=null ) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("Level_ " + levelPutNacin + "_completed"); 
				}

			} else {


				if (Konstante.level % 5 == 0) {


					levelPutNacin = "0" + Konstante.level.ToString ();

					if ( GameObject.Find ("Komunikacija")!=null ) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("Level_ " + levelPutNacin + "_completed"); 
					}

				}
			}




		} else if (Konstante.level < 200) {



			if (Konstante.level % 5 == 0) {

				levelPutNacin = Konstante.level.ToString ();

				if ( GameObject.Find ("Komunikacija")!=null ) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("Level_ " + levelPutNacin + "_completed"); 
				}

			}
		}
	
		PlayerPrefs.SetInt ("TrenutniLevel", Konstante.level);
		PlayerPrefs.SetInt ("TrenutniPoeni", 0);
		OdnosTemp = 0;

		chargeFill.SetProgress (OdnosTemp);

		if (Konstante.level <= Konstante.maksimalniLevel) {
			
			kontrolaProtoka.UpaliPrethodnuSobu();

			kontrolaProtoka.UpaliLevelUp();



		} else {

			kontrolaProtoka.UpaliPrethodnuSobu();

			kontrolaProtoka.UpaliLevelUpMaxNivoi ();

		}



		if (!testSpecialOffer) { 
			if (!PlayerPrefs.HasKey ("IkadBioSpecialOffer")) { //ovo je da ne bi imala vise puta special offer, kada dodje sa sajta da mu je placena igrica
				if (Konstante.level == 5 && !PlayerPrefs.HasKey ("KupioIgru") && !PlayerPrefs.HasKey ("KupioIgruSpecial")) {

					PlayerPrefs.SetString("UpaliSpecialOffer","sss");
					ProveriSpecialOffer ();
				} 
			}
		} else {
			if (testSpecialOffer) {
				if (!PlayerPrefs.HasKey ("KupioIgru")&& !PlayerPrefs.HasKey ("KupioIgruSpecial")) {

					PlayerPrefs.SetString("UpaliSpecialOffer","sss");
					ProveriSpecialOffer ();

				}
			}

	}

}







	public void PovecajLevelExterno(){
		StartCoroutine ("PovecaLevelZa", 0.1f); 
	}





	void Update () {

		if (rasteScale) {
			scaleModel.localScale=Vector3.Lerp (scaleModel.localScale,medjuSkala,0.1f);

		}

		if (smanjujeSeScale) {
			scaleModel.localScale =Vector3.Lerp( scaleModel.localScale,finalnaSkala,0.1f);
		}



		if (Input.GetKeyUp (KeyCode.Y)) {
			StartCoroutine ("PovecaLevelZa", 0.1f); 
		}



		if (pokreniBrojac) {

			brojac = brojac - Time.deltaTime;
			int temp = Mathf.CeilToInt (brojac);

			hour = temp / 3600;
			min = (temp / 60) % 60;
			sec = temp % 60;




			if (brojac <= 0) {

				pokreniBrojac = false;


				UgasiSpecialOffer ();

			}
		}



		if (Konstante.level < Konstante.maksimalniLevel) {
			pomlevel = (float)Poeni / MaxPoeniLevel [Konstante.level - 1];

		} else {
			pomlevel = (float)Poeni / 1500f;

		}


		pomlevel = Mathf.Clamp (pomlevel, 0, 1.03f); //ovde sam stavila da je Maksimalni level 1.03 da bi se video i nego sto sam pisala definitivno resenje, a to smo na kraju i proiveli


		OdnosTemp=  Mathf.Lerp (OdnosTemp, pomlevel, .05f);//sporije je da se vidi charge pranja, ne tako brzo da scepa


		if(OdnosTemp>1){

			ProveriPoene ();
	}

		if(pomlevel-OdnosTemp>0.001f) {
			float fil = OdnosTemp;
			chargeFill.SetProgress ( fil);



		}

	}

    void OnEnable() {


		System.DateTime danas = System.DateTime.Now;

		if (danas.DayOfWeek == System.DayOfWeek.Friday || danas.DayOfWeek == System.DayOfWeek.Saturday || danas.DayOfWeek == System.DayOfWeek.Sunday) {

			Konstante.prikaziSpecial = true;
		}
			else {

			Konstante.prikaziSpecial = false;
	}

    }


	private void ProveriSpecialOffer(){
		

		if (!PlayerPrefs.HasKey ("UpaliSpecialOffer")) { //Ne postoji vreme
			UgasiSpecialOffer ();
			return;
		}



		if (ProveriVreme ()) { //imas prihvatljivo vreme 48 h
			
			NastaviSpecialOffer ();

		} else if (!PlayerPrefs.HasKey ("IkadBioSpecialOffer")) { //ne postoji vreme, a da je nekada postojao

			UpaliSpecialOffer ();

		} 
		else {

			UgasiSpecialOffer ();
		}



	}

	bool ProveriVreme(){

				System.DateTime tempVreme = System.DateTime.Now;
				long gasEnjenonjeVreme = System.Convert.ToInt64 (PlayerPrefs.GetString ("VremeGasenjaSpecialOffera", System.DateTime.Now.ToBinary ().ToString ()));

				System.DateTime dateTime = System.DateTime.FromBinary (gasEnjenonjeVreme);


				System.TimeSpan difference = dateTime.Subtract (tempVreme);

				int PocRazlikaVremena = (int)difference.TotalSeconds;


				Debug.Log (" Special Offer ################ " + PocRazlikaVremena);
				if(PocRazlikaVremena <= 0) {
					return false;
					}



				PodesiSpecialOfferBrojac(PocRazlikaVremena);


				return true;

	}

	void UpaliSpecialOffer(){

	}

	void NastaviSpecialOffer(){

	}

	public void UgasiSpecialOffer(){


		Konstante.prikaziSpecial = false;
		pokreniBrojac=false;
		if(specialOfferDugme!=null) {
			specialOfferDugme.SetActive(false);
		}

		PlayerPrefs.DeleteKey ("UpaliSpecialOffer");
	}




	void PodesiSpecialOfferBrojac(int trenutnibrojac){

		brojac = trenutnibrojac;

		int temp = Mathf.CeilToInt ((float) trenutnibrojac);

		hour = temp / 3600;
		min = (temp / 60) % 60;
		sec = temp % 60;

	}




	void PodesiPoslePause(){

		System.DateTime tempVreme = System.DateTime.Now;
		long gasEnjenonjeVreme= System.Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera",System.DateTime.Now.ToBinary().ToString()));

		System.DateTime dateTime = System.DateTime.FromBinary(gasEnjenonjeVreme);


		System.TimeSpan difference = dateTime.Subtract(tempVreme);

		int PocRazlikaVremena = (int)difference.TotalSeconds;



		if(PocRazlikaVremena <= 0) {

			UgasiSpecialOffer ();
		}

		ProveriSpecialOffer ();



	}
	#region Pause
	bool pauza;
#if UNITY_ANDROID || UNITY_IOS
	void OnApplicationPause(bool arg){
		if (pauza) {
			if (arg) {

			}
			if (!arg) {
				PodesiPoslePause ();
			}
		}
	}



#endif
	#endregion







	public GameObject[] cakeNumbers;
	public void SetCakeLevel(int level)
	{
		if(level > 9 && level <= 99)
		{
			//2 numbers
			SetNumber(0,level%10-1);
			SetNumber(1,level/10-1); 
			SetNumber(2,-1);
			SetNumberPositions(1);
		}
		else if(level <= 9)
		{
			//1 number
			SetNumber(0,level-1);
			SetNumber(1,-1);
			SetNumber(2,-1); 
			SetNumberPositions(0);
		}
		else if(level > 99 && level <= 999)
		{
			//3 numbers
			SetNumber(0,level%10-1);
			SetNumber(1,level/10%10-1);
			SetNumber(2,level/100-1);
			SetNumberPositions(2);
		}
		else
		{
			//Hide text
			SetNumberPositions(3);
		}
	}
	IEnumerator Pomocna() //masina za samo nivoe za tort
	{
		for(int i=0;i<200;i++)
		{
			yield return new WaitForSeconds(0.3f);
			SetCakeLevel(i+1);
		}
	}
	private void SetNumberPositions(int stanje)
	{
		if(stanje == 0)
		{
			cakeNumbers[0].transform.localPosition = new Vector3(0f,-0.067f,0.022f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(false);
			cakeNumbers[2].SetActive(false);
		}
		else if(stanje == 1)
		{
			cakeNumbers[0].transform.localPosition = new Vector3(-0.013f,-0.067f,0.022f);
			cakeNumbers[1].transform.localPosition = new Vector3(0.013f,-0.067f,0.022f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(true);
			cakeNumbers[2].SetActive(false);
		}
		else if(stanje == 2)
		{
			cakeNumbers[0].transform.localPosition = new Vector3(-0.025f,-0.067f,0.022f);
			cakeNumbers[1].transform.localPosition = new Vector3(0.0f,-0.067f,0.022f);
			cakeNumbers[2].transform.localPosition = new Vector3(0.025f,-0.067f,0.022f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(true);
			cakeNumbers[2].SetActive(true);
		}
		else
		{
			cakeNumbers[0].SetActive(false);
			cakeNumbers[1].SetActive(false);
			cakeNumbers[2].SetActive(false);
		}
	}
	private void SetNumber(int idNum,int number)
	{
		for(int i=0;i<9;i++)
		{
			if(i==number)
			{
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
			}
			else
			{
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);

			}
		}
	}






}
