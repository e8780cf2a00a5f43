/*
 * Runs a screen where the player picks a year on a SnapujSlider and a side of a two-position
 * toggle, then saves and reports both. Update casts each tap through HudCamera, drags the toggle
 * and snaps it to an end. It passes button clicks to KlikNa2DObjekat, and a button fires only when
 * press and release hit the same object name. OkDugme, xDugme and Escape without Chartboost call
 * PodesiGodineIPol, which stores the year in PlayerPrefs and passes year and trenutniPol to
 * Komunikacija, and then they activate loaderGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GodineEkran : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = string.Empty;
	private Vector3 pocetnaPozicijaMis;
	private float vremeKlika;
	public AudioSource dugme;
	public GameObject loaderGame;

	public SnapujSlider slider;

	private bool dragSlider;
	private bool returnSlider;
	private bool goToLeft;

	public GameObject aktivanNeutralniPol;
	public GameObject aktivanMuskiPolGame;
	public GameObject aktivanZenskiPolGame;

	public GameObject toggleGame;
	/// <summary>
	/// Starts at 2, the value ScrollZenskiPol sets; ScrollMuskiPol sets 1.
	/// </summary>
	private int trenutniPol = 2;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				PodesiGodineIPol();
				loaderGame.SetActive (true);
			}
		}

		//Intercept tap to the screen

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
			// Starting a toggle drag records the real time and cancels any snap still in progress.
			if (rez2dKamera == "TogglePol") {
				vremeKlika = Time.realtimeSinceStartup;
				pocetnaPozicijaMis = Input.mousePosition;
				returnSlider = false;
				dragSlider = true;
			}
		} else if (Input.GetMouseButton (0)) {
			if (dragSlider) {
				Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
				float pomX = mousePos.x;
				// Keeps the toggle between its two end stops at plus and minus 0.791.
				pomX = Mathf.Clamp(pomX, -0.791f,0.791f);
				toggleGame.transform.localPosition = new Vector3(pomX, 1.744f, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (dragSlider) {
				dugme.Play();
				// A press shorter than 0.15 s counts as a tap and goes to the side opposite
				// trenutniPol, so 1 goes right and 2 goes left. A longer drag goes to the half it
				// was released in, so x 0.3 goes right.
				if(Time.realtimeSinceStartup - vremeKlika <0.15f){
					if (trenutniPol == 1) {
						goToLeft = false;
					} else {
						goToLeft = true;
					}
				}else{
					if(toggleGame.transform.localPosition.x > 0){
						goToLeft = false;
					}else{
						goToLeft = true;
					}
				}
				dragSlider = false;
				returnSlider = true;
			}

			string rez1 = RaycastFunct2DCamera(Input.mousePosition);
			// Fires only when the release lands on the object that was pressed, so sliding off a
			// button cancels it.
			if (rez2dKamera == rez1){
				KlikNa2DObjekat(rez1);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}

		// Moves 0.2 per frame toward the chosen end, so from x 0.3 it passes 0.5 and 0.7 and stops
		// at 0.791. Only then is the side committed to trenutniPol.
		if (returnSlider) {
			if(!goToLeft){
				toggleGame.transform.localPosition = Vector3.MoveTowards(toggleGame.transform.localPosition, new Vector3(0.791f, 1.744f, 0), 0.2f);
				if(toggleGame.transform.localPosition.x > 0.79f) {
					returnSlider = false;
					ScrollZenskiPol();
				}
			}else{
				toggleGame.transform.localPosition = Vector3.MoveTowards(toggleGame.transform.localPosition, new Vector3(-0.791f, 1.744f, 0), 0.2f);
				if(toggleGame.transform.localPosition.x < -0.79f){
					returnSlider = false;
					ScrollMuskiPol();
				}

			}

		}

	}

	/// <summary>
	/// xDugme saves without the click sound, and OkDugme plays it first.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugme") {
			PodesiGodineIPol();
			loaderGame.SetActive(true);
		} else if (imeObjekta == "OkDugme") {
			dugme.Play();
			PodesiGodineIPol();
			loaderGame.SetActive(true);
		} else if (imeObjekta == "StrelicaDoleDugme") {
			dugme.Play();
			slider.KlikStrelicaDole();
		} else if (imeObjekta == "StrelicaGoreDugme") {
			dugme.Play();
			slider.KlikStrelicaGore();
		} else if (imeObjekta == "DugmeMuskiPol") {
		} else if (imeObjekta == "DugmeZenskiPol") {
		}else if (imeObjekta == "PrivacyPolicyDugme") {
			dugme.Play();
			if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "PrivacyPolicy");
		}
	}

	private void KlikNaToggle(){

	}

	private void ScrollMuskiPol(){
		trenutniPol = 1;
		aktivanMuskiPolGame.SetActive (true);
		aktivanZenskiPolGame.SetActive (false);
		aktivanNeutralniPol.SetActive (false);
	}
	private void ScrollZenskiPol(){
		trenutniPol = 2;
		aktivanMuskiPolGame.SetActive (false);
		aktivanZenskiPolGame.SetActive (true);
		aktivanNeutralniPol.SetActive (false);
	}

	private void OsveziDugmiceZaPol(){
	}

	private void PodesiGodineIPol(){
		// The year comes from the slider's snapped index, not its live scroll position.
		int godina = slider.VratiTrenutnoGodishte ();
		Debug.Log("godishte: " + godina);
		Debug.Log("pol: " + trenutniPol);
		PlayerPrefs.SetInt("GodishteIgraca", godina);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PosaljiGodineIPol(godina,trenutniPol);
		}
	}

	/// <summary>
	/// On 0 the name is kept in pom, so the later release clears the same button even if the
	/// pointer has moved.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on){
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null) {
				GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null) {
				GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HudCamera ray, or an
	/// empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

}
