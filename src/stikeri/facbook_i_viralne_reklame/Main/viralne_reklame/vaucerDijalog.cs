/*
 * Runs a code-entry dialog that awards coins or diamonds. Opening it resets it to the input view
 * and raises Konstante.dialogActive, and closing it lowers the flag. Taps are read by raycasting
 * from HudCamera on press and on release. OkDugme sends non-empty input to FirebaseSve while the
 * loader shows, and PodesiStanjeDijaloga or PodesiDobitak then switch the view to an error or a
 * reward.
 */
using UnityEngine;

using UnityEngine.UI;
using ArabicSupport;

public class vaucerDijalog : MonoBehaviour 
{

	public GameObject greskaFirebase;
	public GameObject greskaPogresanKod;
	public GameObject poljeZaUnos;
	public GameObject dobitnoPolje;
	public GameObject ikonicaDijamant;
	public GameObject ikonicaNovcic;
	
	
	public TextMesh vrednostTxt;
	public GameObject okDugme;
	public GameObject collectDugme;
	public GameObject loaderFirebase;
	
	public Camera HudCamera;
	public InputField inputField;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	
	
	private string rez2dKamera;
	
	/// <summary>
	/// Clears the input and restores the entry view each time the dialog opens. It also asks
	/// Komunikacija, when it exists, to recheck the network.
	/// </summary>
	void OnEnable() //kreira dijalog
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
		}

			
		inputField.text = string.Empty;
		PonistiGreske();
		Konstante.dialogActive=true;
	}
	
	void OnDisable() //brise dijalog
	{

		Konstante.dialogActive=false;
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))//vraca na pocetnu stranu izlazi iz jednog dijaloga
		{
			// With Konstante.Chartboost set, Escape is passed to Komunikacija instead of closing
			// dialogs.
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			else
			{
				kontrolaProtoka.UgasiSveDijaloge();
			}
			
		}

		// A click counts only when press and release hit objects with the same name. If both miss,
		// both names are empty, so KlikNa2DObjekat still runs, plays the click sound and matches
		// nothing.
		if( Input.GetMouseButtonDown( 0 ) )
		{
		  rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if( Input.GetMouseButtonUp( 0 ) )
		{

			string rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == rez2dKameraKraj)
			{
				KlikNa2DObjekat(rez2dKameraKraj);
			}
		}	

	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if(imeObjekta=="OkDugme")
		{
			
			string unetoKodZaBonus = inputField.text.ToString();
			// Input is sent only when there is network and it is non-empty. The loader then stays
			// visible until PodesiStanjeDijaloga, PodesiDobitak or PonistiGreske hides it.
			if(Konstante.ImaNet)
			{
				if(inputField.text.Length != 0)
				{
					loaderFirebase.SetActive(true);
					FirebaseSve.firebaseSve.VratiSaFirebaseKodove(unetoKodZaBonus);
				}
				else
				{	
					Debug.Log ("Nista nije uneto");
					
				}
				
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
				
			}
		}
		else if(imeObjekta=="xDugme")
		{
			
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			
		}	
		else if(imeObjekta=="CollectDugme")
		{
			
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();	
		}		
	}
	
	public void PodesiStanjeDijaloga(string arg) //iz firebase rezultata
	{
		loaderFirebase.SetActive(false);
		
		// Any other arg value only hides the loader and leaves the current view.
		if (arg == "greska")
		{
			
			greskaPogresanKod.SetActive(false);
			greskaFirebase.SetActive(true);
		}
		else if(arg == "kodNijeUbazi")
		{
			
			greskaFirebase.SetActive(false);
			greskaPogresanKod.SetActive(true);
		}
		
		
	}
	
	/// <summary>
	/// koin true credits vrednost coins, and false credits diamonds. Either way, the entry field
	/// and OK button give way to the reward panel and Collect button.
	/// </summary>
	public void PodesiDobitak(bool koin, int vrednost)
	{
		
		loaderFirebase.SetActive(false);
		poljeZaUnos.SetActive(false);
		greskaFirebase.SetActive(false);
		greskaPogresanKod.SetActive(false);
		
		dobitnoPolje.SetActive(true);
		
		okDugme.SetActive(false);
		collectDugme.SetActive(true);
		
		if(koin)
		{
			ikonicaDijamant.SetActive(false);
			ikonicaNovcic.SetActive(true);
			KontrolaZvuka.kontrolaZvuka.PustiLoop(12);
			kontrolaNovcica.PovecajBrojKoina(vrednost);
		}
		else
		{
			ikonicaNovcic.SetActive(false);
			ikonicaDijamant.SetActive(true);
			KontrolaZvuka.kontrolaZvuka.PustiLoop(12);
			kontrolaNovcica.PovecajBrojDijamanata(vrednost);
		}
		
		vrednostTxt.text=vrednost.ToString();
		
		
	}
	public void KliknutoNaInputFiled()
	{
		Debug.Log ("KliknutoNaInputFiled ");
		PonistiGreske();
	}
	public void PonistiGreske()
	{
		loaderFirebase.SetActive(false);
		dobitnoPolje.SetActive(false);
		collectDugme.SetActive(false);
		
		greskaFirebase.SetActive(false);
		greskaPogresanKod.SetActive(false);
		
		poljeZaUnos.SetActive(true);
		
		okDugme.SetActive(true);
	}
	
	string RaycastFunct2DCamera(Vector3 tach)// za koje sam ekrane/fullScrenovi
	{
	  RaycastHit hit;
	  // Casts from the HUD camera up to 30 units and returns the hit transform's name, or an empty
	  // string on a miss.
	  Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
	
	  if( Physics.Raycast( ray, out hit, 30.0f) )
	  {
	   return hit.transform.name;
		}
		return string.Empty;
	}
}
