/*
 * Runs the pause menu for Draw lines. The running flag of the shared NoviTajmer is cleared while
 * the menu is active and set again when it closes, unless the player is leaving the round. Buttons
 * are recognised by the name a HUD-camera raycast hits, and the action runs only when press and
 * release hit the same object.
 */
using UnityEngine;


public class PauseDrawLines : MonoBehaviour 
{
	public AudioSource KlikZvuk;
	private string rez;
	/// <summary>
	/// Set before restart or exit so that OnDisable, which runs as the menu goes away, does not
	/// start the timer again.
	/// </summary>
	private bool napustaPartiju = false;
	public GameObject HUD;
	public Camera HUDCamera;
	public GameObject loader;
	public UIEvents eventsSkripta;

	/// <summary>
	/// Activation alone stops the countdown, whatever opened the menu.
	/// </summary>
	void OnEnable()
	{
		NoviTajmer.tajmerUpaljen = false;
	}

	void OnDisable()
	{
		if (!napustaPartiju)
			NoviTajmer.tajmerUpaljen = true;
	}

	string pom = string.Empty;

	void Update() 
	{
		// When the Konstante.Chartboost flag is off, Escape resumes exactly like the resume
		// buttons. When it is on, it only sends "SkloniChartboost".
		if( Input.GetKeyUp(KeyCode.Escape) )
		{
			if (!Konstante.Chartboost) {
				Time.timeScale = 1.0f;
				HUD.SetActive (true);
				eventsSkripta.ResumeGameButtonEvent ();
				this.gameObject.SetActive (false);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				} 
			}
		}



		if (Input.GetMouseButtonDown (0) == true) {

			rez = RaycastFunct(Input.mousePosition);

			if (rez != string.Empty)
				AnimacijaDugmeta (rez, 0);

		}

		else if (Input.GetMouseButtonUp (0) == true) {
			if (rez != string.Empty) {
				string rez2 = RaycastFunct(Input.mousePosition);

				if (rez == rez2) {

					// tajmerUpaljen stays false from OnEnable, so after the reload
					// NoviTajmer.Start resets the bar to full with 15 seconds.
					if (rez2 == "RestartDugme") {
						napustaPartiju = true;
						KlikZvuk.Play ();
						NoviTajmer.sekundeDoKraja = 13f;
						SelectLevelManualy.partijaPoRedu = 0;
						SelectLevelManualy.brojOsvojenihPoena = 0;
						SelectLevelManualy.brojOsvojenihNovcica = 0;
						if (GameObject.Find ("HUD") != null) {
							GameObject.Find ("HUD").GetComponent<HudKontrola> ().PodesiNovcice ();
						}
						if (GameObject.Find ("HUD") != null) {
							GameObject.Find ("HUD").GetComponent<HudKontrola> ().PodesiPoene ();
						}
						Application.LoadLevel (Application.loadedLevel);
					}
					// Sets the time scale back to 1 before the loader is shown.
					if (rez2 == "ExitDugme") {
						napustaPartiju = true;
						KlikZvuk.Play ();
						Time.timeScale = 1.0f;
						NoviTajmer.sekundeDoKraja = 13f;
						SelectLevelManualy.partijaPoRedu = 0;
						SelectLevelManualy.brojOsvojenihPoena = 0;
						SelectLevelManualy.brojOsvojenihNovcica = 0;
						if (GameObject.Find ("HUD") != null) {
							GameObject.Find ("HUD").GetComponent<HudKontrola> ().PodesiNovcice ();
						}
						if (GameObject.Find ("HUD") != null) {
							GameObject.Find ("HUD").GetComponent<HudKontrola> ().PodesiPoene ();
						}
						loader.SetActive (true);
					}



					// Deactivating this object last calls OnDisable, which starts the timer again
					// because napustaPartiju is still false.
					if (rez2 == "ResumeDugme") {
						KlikZvuk.Play ();
						Time.timeScale = 1.0f;
						HUD.SetActive (true);
						eventsSkripta.ResumeGameButtonEvent ();
						this.gameObject.SetActive (false);
					}

					// Gives a second button name the same resume behaviour.
					if (rez2 == "ResumeDugme1") {
						KlikZvuk.Play ();
						Time.timeScale = 1.0f;
						HUD.SetActive (true);
						eventsSkripta.ResumeGameButtonEvent ();
						this.gameObject.SetActive (false);
					}

					// Toggling sound goes through the shared sound-button instance, and only when
					// it and its component exist.
					if (rez2 == "SoundOnOffDugme") {

						if(MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null){
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked ();
						}

						KlikZvuk.Play();

					}

				}

			}

			// The release animation targets the name stored on press, even when this press hit
			// nothing.
			AnimacijaDugmeta (rez, 1);
		}
	}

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
	/// Returns the name of the first object hit within 30 units through HUDCamera, or an empty
	/// string on a miss.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray =  HUDCamera.ScreenPointToRay(tach+ Vector3.forward * 4.71f); 

		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}

		return string.Empty;
	}

}
