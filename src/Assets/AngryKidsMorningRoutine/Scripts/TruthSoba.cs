/*
 * Drives a screen where tapping a ball plays a timed animation sequence with sounds and shows a
 * random fortune text. A click counts only if the same object is under the pointer on press and on
 * release, checked by raycasting through both the HUD camera and the main camera. HUD hits take
 * precedence over 3D ones. The mozeKlik flag blocks all input while the sequence coroutine runs.
 * Enabling shows the intro dialog only while its PlayerPrefs key is missing, and disabling stops
 * sounds and hides the message and effect objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TruthSoba : MonoBehaviour 
{
	public Camera HudCamera;
	public Camera MainCamera;
	private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject introDijalog;
	public UnityEngine.UI.Text truthText;
	public Animator modelAnim;
	/// <summary>
	/// Reset to true on every enable; chooses between activating porukaDijalog the first time and
	/// re-showing it through its Animator on later runs.
	/// </summary>
	private bool nijeOdradioSekvencu = true;
	public GameObject porukaDijalog;
	public GameObject duhEfekat;
	/// <summary>
	/// Cleared for the whole of OdradiTruthSekvencu, so Escape and clicks are ignored until it
	/// finishes.
	/// </summary>
	private bool mozeKlik = true;
	/// <summary>
	/// Name of the button whose Animator AnimacijaDugmeta resets; only its on == 0 branch assigns
	/// it.
	/// </summary>
	private string pom = string.Empty;
	public xmlParserKojiVracaTekst xmlParser;
	
	void OnEnable()
	{
		// Only the presence of the key is checked, not its value, so once it is set the intro
		// never shows on its own again.
		if(!PlayerPrefs.HasKey("prikazaoDijalogTruth"))
		{
			PlayerPrefs.SetString("prikazaoDijalogTruth", "aaa");
			introDijalog.SetActive(true);
		}
		
		// Integer Random.Range excludes its maximum, so the text index is 0 to 50.
		truthText.text = xmlParser.VratiMiTekstFortuneTeller(Random.Range(0,51));
		nijeOdradioSekvencu = true;
		kontrolaProtoka.UgasiSveBubblove();
		kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
	}
	
	void OnDisable()
	{
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		porukaDijalog.SetActive(false);
		duhEfekat.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape) && mozeKlik)
		{
			// Escape first dismisses the Chartboost overlay when that flag is on, otherwise closes
			// an open intro, otherwise calls kontrolaProtoka.UpaliSobuDnevnu.
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(introDijalog.activeInHierarchy)
			{
				introDijalog.SetActive(false);
			}
			else
			{
				kontrolaProtoka.UpaliSobuDnevnu();
			}
		}
		
		if(Input.GetMouseButtonDown(0) && mozeKlik)
        {
			// The press stores what each camera hit so the release can confirm the same target.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
        }
		else if(Input.GetMouseButtonUp(0) && mozeKlik)
		{
			string curRez2Dkamera = RaycastFunct2DCamera(Input.mousePosition);
			string curRez3DKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			// An empty HUD result means no UI object was pressed, so only the 3D hit matters;
			// pressing on the ball and releasing off it gives two different names and nothing
			// fires.
			if(rez2dKamera == string.Empty)
			{
				if(rez3dKamera == curRez3DKamera)
				{
					KlikNa3DObjekat(curRez3DKamera);
				}
			}
			else
			{
				if(rez2dKamera == curRez2Dkamera)
				{
					KlikNa2DObjekat(curRez2Dkamera);
				}
				
				// Runs whenever the press hit a HUD object, even when the release landed
				// elsewhere.
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
		if(imeObjekta == "MagicBallColl")
		{
			StartCoroutine("OdradiTruthSekvencu");
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(177,0.3f);//pusti otvaranje lopte
			
			// Three delayed sounds with near-equal odds: 0 to 32, 33 to 65, 66 to 99.
			int rezBroj = Random.Range(0,100);
			if(rezBroj < 33)
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(115,0.5f);
			else if(rezBroj < 66)
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(116,0.5f);
			else
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(117,0.5f);
		}
		else if(imeObjekta == string.Empty)
		{
		
		}
	}
	
	IEnumerator OdradiTruthSekvencu()
	{
		mozeKlik = false;
		
		
		Debug.Log("OdradiTruthSekvencu");
		modelAnim.SetTrigger("BallClicked");
		// On repeat runs the previous effect and message are hidden before showing again.
		if(!nijeOdradioSekvencu)
		{
			duhEfekat.SetActive(false);
			porukaDijalog.GetComponent<Animator>().SetBool("Show", false);
		}
		// Waits total 2 + 2 + 1.33 = 5.33 seconds before clicks are allowed again.
		yield return new WaitForSeconds(2.0f);

		duhEfekat.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		if(nijeOdradioSekvencu)//prvi put
		{
			Debug.Log("PrviPUT FORTUNE");
			nijeOdradioSekvencu = false;
			porukaDijalog.SetActive(true);//aktivirani sa animacijom - koristi show bool
			yield return new WaitForSeconds(1.33f);
		}
		else
		{
			Debug.Log("SvakiOStali PUT FORTUNE");
			// A new fortune is picked only on repeats; the first run shows the one chosen in
			// OnEnable.
			truthText.text = xmlParser.VratiMiTekstFortuneTeller(Random.Range(0,51));
			porukaDijalog.GetComponent<Animator>().SetBool("Show", true);//aktivirani sa animacijom - koristi show bool
			yield return new WaitForSeconds(1.33f);
		}
		mozeKlik = true;
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "CloseDuggme")
		{
			kontrolaProtoka.UpaliSobuDnevnu();
		}
		else if(imeObjekta == "xDugmeTruthIntro")
		{
			introDijalog.SetActive(false);
		}
		else if(imeObjekta == "OKDugmeIntro")
		{
			introDijalog.SetActive(false);
		}
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}	
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
    {
		// ScreenPointToRay ignores the z offset; the ray reaches 30 units and yields the hit
		// object's name, or empty when nothing is hit.
		Vector3 pomo = tach +  Vector3.forward * 4.71f;
		
        Ray r = HudCamera.ScreenPointToRay(pomo);
        RaycastHit hit;
        if(Physics.Raycast (r, out hit, 30f))
        {
            return hit.transform.name; 
        }

        return string.Empty;
    }
	
	string RaycastFunct3DCamera(Vector3 tach)
    {
		Vector3 pomo = tach +  Vector3.forward * 4.71f;
		
        // Same as the HUD version but cast through MainCamera.
        Ray r = MainCamera.ScreenPointToRay(pomo);
        RaycastHit hit;
        if(Physics.Raycast (r, out hit, 30f))
        {
            return hit.transform.name; 
        }

        return string.Empty;
    }
}
