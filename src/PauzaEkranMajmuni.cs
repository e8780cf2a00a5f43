/*
 * Pause screen for the monkey game. Enabling it hides the shake effect, calls PuzirajLoop(0) and
 * ZaustaviZvuk(7), and sets kontrolaMajmuni.pauza. UgasiPauzu undoes this: it clears the flag,
 * calls PustiLoop(0), restarts sound 7 and the shake only while a bomb is active, and asks
 * kontrolaEkrana for screen 3. Escape and the resume buttons call UgasiPauzu, exit shows the
 * loader, restart reloads the scene and the sound button is forwarded to MiniGamesSoundButton. A
 * click counts only when press and release hit the same object name.
 */
using UnityEngine;

public class PauzaEkranMajmuni : MonoBehaviour 
{
	public Camera HudCamera;
	string rez2dKamera, pom = string.Empty;
	
	public kontrolaEkrana upaliEkran;
	public kontrolaZvukaMajmuni zvuci;
	public GameObject shakeEfekat;
	public GameObject Loader;
	 
	void Awake () 
	{
		
	}
	
	void OnDisable()
	{
	}
	
	void OnEnable ()
	{
		shakeEfekat.SetActive(false);
		
		if(zvuci != null) zvuci.PuzirajLoop(0);
		if(zvuci != null) zvuci.ZaustaviZvuk(7);
		kontrolaMajmuni.pauza = true;
	}
	
	/// <summary>
	/// The pause flag is cleared before screen 3 is requested, so gameplay is no longer paused when
	/// the next screen appears.
	/// </summary>
	void UgasiPauzu ()
	{
		kontrolaMajmuni.pauza = false;
		
		if(zvuci != null) zvuci.PustiLoop(0);
		// Sound 7 and the shake are restored only for an active bomb, matching what OnEnable
		// turned off.
		if(kontrolaMajmuni.aktivnaBomba)
			if(zvuci != null) zvuci.PustiZvuk(7);
		
		upaliEkran.UpaliEkran (3);
		
		if(kontrolaMajmuni.aktivnaBomba)
			shakeEfekat.SetActive(true);
	}
	
	void Update () 
	{
		// Escape is handled before mouse input. While the Chartboost flag is set, Escape only asks
		// for it to be closed and does not resume.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
				UgasiPauzu();			
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}	
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct(Input.mousePosition);
			
			if(rez2dKamera == rez2dKamera2)
			{
				KlikNaObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);			
		}
	}
	
	void KlikNaObjekat (string imeObjekta)
	{
		// Both resume names take the same path.
		if(imeObjekta == "ExitDugme")
        {
			if(zvuci != null) zvuci.PustiZvuk(1);
			Loader.SetActive(true);
        }
        else if(imeObjekta == "ResumeDugme1")
        {
			if(zvuci != null) zvuci.PustiZvuk(1);
            UgasiPauzu();
        }
		else if(imeObjekta == "ResumeDugme")
        {
			if(zvuci != null) zvuci.PustiZvuk(1);
            UgasiPauzu();
        }
		
		// This chain is separate from the one above, but no name matches both, so at most one
		// action runs.
		if(imeObjekta == "RestartDugme")
        {
			if(zvuci != null) zvuci.PustiZvuk(1);
            kontrolaMajmuni.restart = true;
            // The restart flag is set before the reload so the reloaded scene can read it from the
            // static field.
            Application.LoadLevel(Application.loadedLevel);
        }
		else if(imeObjekta == "SoundOnOffDugme")
		{
			if(MiniGamesSoundButton.soundButtonInstance != null)
			{
				if(MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
				{
					MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
				}
			}
			
			if(zvuci != null)
				zvuci.PustiZvuk(1);
		}
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{		
		// on 0 remembers arg in pom and sets the pressed bool; other values clear it on the
		// remembered object.
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray2dKamera = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		// Returns the name of the first 3D collider within 30 units, or an empty string on a miss.
		if (Physics.Raycast(ray2dKamera, out hit, 30))
		{
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
