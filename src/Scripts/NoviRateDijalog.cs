/*
 * Shows a rating dialog in one of two visual versions, picked at random each time it is enabled
 * and reported as an event to the Komunikacija object. OnEnable also fills two texts. textIgre
 * gets a store-specific interface string with the game name substituted and wrapped, and textIgre2
 * gets a store-specific entry from the xmlParserUIText on this object. OkDugme sends RateUS to
 * RazneFunkcije, logs a click for the version shown, and closes the dialogs. xDugme and Escape
 * only close them.
 */
using UnityEngine;

public class NoviRateDijalog : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom=string.Empty;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public xmlParserKojiVracaTekst xmlParser;
	public TextMesh textIgre;
	public UnityEngine.UI.Text textIgre2;

	public GameObject verzijaA;
	public GameObject verzijaB;
	/// <summary>
	/// Chosen in OnEnable and read again in KlikNa2DObjekat, so the click event names the same
	/// version that was shown.
	/// </summary>
	private bool verzijaAAktivna=true;


	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		// Random.Range with integers excludes 100, so the values 0 to 49 out of 0 to 99 give
		// version A half the time.
		if(Random.Range(0,100)<50)
			verzijaAAktivna=true;
		else
			verzijaAAktivna=false;		

		verzijaA.SetActive(verzijaAAktivna);
		verzijaB.SetActive(!verzijaAAktivna);
		
		if(GameObject.Find("Komunikacija")!=null)
		{
			if(verzijaAAktivna)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","PrikazanStariRate");
			else
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","PrikazanNoviRate");
		}
		
		
		Konstante.dialogActive=true;
		// Interface text 220 supplies the game name substituted into the store message below.
		string source=this.xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(220);
		int tekstID=283;
		
		// Each store picks both the textIgre2 entry and the textIgre message. GooglePlay and
		// GooglePlayPro use 283 and 208, Windows uses 285 and 210, Amazon uses 286 and 209, and
		// any other store uses 284 and 209.
		if(Konstante.tipStora==Konstante.TipStora.GooglePlay || Konstante.tipStora==Konstante.TipStora.GooglePlayPro)
		{
			tekstID=283;
			textIgre.text=xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(208);	
		}
		else if(Konstante.tipStora==Konstante.TipStora.Windows)
		{
			tekstID=285;
			textIgre.text=xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(210);	
		}
		else if(Konstante.tipStora==Konstante.TipStora.Amazon)
		{
			tekstID=286;
			textIgre.text=xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(209);	
		}
		else
		{
			tekstID=284;
			textIgre.text=xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(209);	
		}

		
		string myString=string.Empty; 
		string jezik=PlayerPrefs.GetString("jezik","Engleski");
		// Arabski text is searched for Game Name without brackets. Every other language, including
		// the default Engleski when no jezik preference is saved, replaces [Game Name].
		if(jezik=="Arapski")
		{
			myString=textIgre.text.ToString().Replace("Game Name",source);
		}else
		{
			myString=textIgre.text.ToString().Replace("[Game Name]",source);
		}
		
		textIgre.text=myString;
		// The wrap runs after substitution, so it measures the message with the real game name.
		textIgre.text=xmlParser.GetComponent<WrapText>().SrediDuzinuTekstaCookie(textIgre.text.ToString());
		
		textIgre2.text=GetComponent<xmlParserUIText>().VratiMiTekst(tekstID);
	}
	void OnDisable()
	{
		Konstante.dialogActive=false;
	}


	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtoka.UgasiSveDijaloge();
			}
			
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string pom=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==pom)
			{
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		kojiZvuk.PustiZvukInterface(0);
		
		if(imeObjekta=="xDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
		//TU SE ODGOVARA NA 2D INTERFEJS
		else if(imeObjekta=="OkDugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","RateUS");
				
			}
			
			if(GameObject.Find("Komunikacija")!=null)
			{
				// Sends the same version choice made in OnEnable, pairing each click event with
				// the matching shown event.
				if(verzijaAAktivna)
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KliknuoNaStariRate");
				else
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KliknuoNaNoviRate");
			}
			
			kontrolaProtoka.UgasiSveDijaloge();
			
		}
		
	}
	
	//TU SE ANNIMIRA BOJA DUGMETA KOD PRITISKA MENJA SA PUSTENO NA PRITISNUTO
	private void AnimacijaDugmeta(string arg, int on)
	{
		
		if(on==0)
		{	
			pom=arg;
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);		
		if (Physics.Raycast(ray, out hit, 30f)) {					
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
