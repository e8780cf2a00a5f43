/*
 * Shows the first offer screen after a round, with the pause button disabled while it is up. No
 * and Escape lead to the missing-bonus screen when 50 or more coins were earned, and to the end
 * screen otherwise. Yes asks for a video when video ads are available, or shows a no-connection
 * toast when there is no net.
 */
using UnityEngine;
using UnityEngine.UI;

public class RevievEkranPrvi : MonoBehaviour 
{

	public Camera HudCamera;
	public GameObject krajEkran;
	public GameObject missingBonus;
	public GameObject pauseDugme;

	/// <summary>
	/// Disables only the Button component, so the pause button stays visible but does not react.
	/// </summary>
	void Start()
	{
		pauseDugme.GetComponent<Button> ().enabled = false;
	}

	string rez2dKamera = string.Empty;
	string pom = string.Empty;

	void Update()
	{


		if(Input.GetKeyUp(KeyCode.Escape) ) 
		{
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				} 
			} else {
				// The check is greater than 49, so 50 coins open missingBonus and 49 go straight
				// to the end screen.
				if (SelectLevelManualy.brojOsvojenihNovcica > 49) {

					missingBonus.SetActive (true);
					this.gameObject.SetActive (false);

				}else{
					krajEkran.SetActive (true);
					this.gameObject.SetActive (false);
				}
			}
		}


		if (Input.GetMouseButtonDown (0) == true) {
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			if (rez2dKamera.Contains ("Dugme"))
				AnimacijaDugmeta (rez2dKamera, 0);
		
		}


		else if (Input.GetMouseButtonUp (0) == true) {
				string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 1);
			}

			// Two misses both give an empty name and count as a match, but no branch handles an
			// empty name, so nothing happens.
			if (rez2dKamera == rez2dKamera2) {
				KlikNa2DObjekat (rez2dKamera2);
			}
			
		}


	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Uses the same 50-coin split as Escape, so both exits reach the same next screen.
		if (imeObjekta == "NoDugme") {
			if (SelectLevelManualy.brojOsvojenihNovcica > 49) {
				
				missingBonus.SetActive (true);
				this.gameObject.SetActive (false);
				
			}else{
				krajEkran.SetActive (true);
				this.gameObject.SetActive (false);
			}
		}

		if (imeObjekta == "YesDugme") {
			if (Konstante.imaVideoReklame) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
				}
			} else {
				if (!Konstante.ImaNet) {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije","NemaNetToast");
					}
				}
			}

		}
	}

	/// <summary>
	/// When on is 0, the name is stored and "dugmePritisnuto" is set true. Any other value clears
	/// it on the stored object and ignores arg.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		}
		else
		{

			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}

		}
	}


	/// <summary>
	/// Returns the name of the first object hit within 30 units through HudCamera, or an empty
	/// string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray =  HudCamera.ScreenPointToRay(tach+ Vector3.forward * 4.71f); 

		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}


}
