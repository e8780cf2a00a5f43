/*
 * Drives a dialog that offers a rewarded video. Enabling it marks a dialog as active, hides both
 * bubbles and shows one of three texts chosen by the static lokacijaVideo. Disabling it restores
 * the time scale and clears the flags. A click is found by raycasting from HudCamera on both press
 * and release, and it counts only when both rays hit the same object name. The OK button asks the
 * "Komunikacija" object to play the video for lokacijaVideo, then closes the dialogs.
 */
using UnityEngine;

public class WatchVideoAwesome : MonoBehaviour {
	
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = string.Empty;
	public GameObject [] tekstovi;
	public static bool prikazanVideoAwesome = false;
	/// <summary>
	/// Any value other than "food" or "dressup" shows the first text.
	/// </summary>
	public static string lokacijaVideo = "kutija";

	void Start () 
	{

	}
	void OnEnable()
	{
		Konstante.dialogActive = true;
		prikazanVideoAwesome = true;
		kontrolaProtoka.SkloniObeBubble();
		if(lokacijaVideo == "food")
		{
			tekstovi[0].SetActive(false);
			tekstovi[1].SetActive(true);
			tekstovi[2].SetActive(false);
		}
		else if(lokacijaVideo == "dressup")
		{
			tekstovi[0].SetActive(false);
			tekstovi[1].SetActive(false);
			tekstovi[2].SetActive(true);
		}
		else
		{
			tekstovi[0].SetActive(true);
			tekstovi[1].SetActive(false);
			tekstovi[2].SetActive(false);
		}
	}
	
	void OnDisable()
	{
		Time.timeScale = 1.0f;
		Konstante.dialogActive = false;
		prikazanVideoAwesome = false;
	}
	void Update () 
	{
		// Escape sends SkloniChartboost to Komunikacija when Konstante.Chartboost is set, and
		// otherwise closes all dialogs.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if( GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string	rez3dKamera= RaycastFunct2DCamera(Input.mousePosition);
			// Two misses both return the empty string and so match, which calls KlikNa2DObjekat
			// with no button name. That call still plays the interface sound.
			if(rez2dKamera == rez3dKamera)
			{
				KlikNa2DObjekat(rez3dKamera);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		kontrolaZvuka.PustiZvukInterface(0);
		if(imeObjekta == "xDugmeWatchDijalog")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if(imeObjekta == "OKDugme")
		{
			Konstante.pustenVideoNaKutiju = true;
			
			if( GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame(lokacijaVideo);
			}
			
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}
	/// <summary>
	/// On 0 it stores the pressed name in pom and sets dugmePritisnuto. Any other value clears the
	/// flag on that stored object, not on the object under the release.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
			
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
			
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		// Casts a 3D physics ray of up to 30 units through the screen point, and returns the hit
		// object's name or the empty string.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
			
		if (Physics.Raycast(ray, out hit, 30))
		{					
			GameObject obj = hit.transform.gameObject;
			return obj.name;
		}
		return string.Empty;
	}
}
