/*
 * Tutorial overlay. It sets kontrolaMajmuni.tutorijal while active and clears it when disabled.
 * Mouse clicks are ignored while the Chartboost flag is set. Escape or the xDugmeTutEkran button
 * asks kontrolaEkrana for screen 3, and Escape first asks for Chartboost to be closed when that
 * flag is set.
 */
using UnityEngine;

public class TutorijalEkran : MonoBehaviour 
{
	public Camera HudCamera;
	string rez2dKamera, pom = string.Empty;
	
	public kontrolaEkrana upaliEkran;
	public kontrolaZvukaMajmuni pustiZvuk;
	
	void Start () 
	{
		
	}
	
	void OnEnable ()
	{
		kontrolaMajmuni.tutorijal = true;
	}
	void OnDisable()
	{
		kontrolaMajmuni.tutorijal = false;
	}
	
	void Update () 
	{
		// Press and release both check the flag, so a release during Chartboost does not complete
		// a click started before it.
		if(Input.GetMouseButtonDown(0)&& !Konstante.Chartboost)
		{
			rez2dKamera = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}	
		else if(Input.GetMouseButtonUp(0)&& !Konstante.Chartboost)
		{
			string rez2dKamera2 = RaycastFunct(Input.mousePosition);
			
			// Two misses give two empty names, which are equal, so a tap on empty space still
			// reaches KlikNaObjekat.
			if(rez2dKamera == rez2dKamera2)
			{
				KlikNaObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);			
		}
		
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
			{
				upaliEkran.UpaliEkran(3);			
			}
		}
	}
	
	void KlikNaObjekat (string imeObjekta)
	{
		// The sound plays for any completed click, including a miss or a non-button name; only
		// xDugmeTutEkran closes the tutorial.
		if(pustiZvuk != null) pustiZvuk.PustiZvuk(1);
		
        if(imeObjekta == "xDugmeTutEkran")
        {
            upaliEkran.UpaliEkran(3);			
        }
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{		
		// on 0 stores arg in pom and sets the pressed bool; other values clear it on the stored
		// object.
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
