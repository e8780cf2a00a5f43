/*
 * Drives a mini-game pause menu that casts taps through Camera.main and acts when press and
 * release hit the same object name. It handles resume, restart, exit, how-to and sound buttons,
 * and closing hands control back to HUD by deactivating this object. Sound toggling goes through
 * the static MiniGamesSoundButton.soundButtonInstance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour {

	public AudioSource KlikZvuk;
	public GameObject HUD;
	public GameObject sveMaster;
	public GameObject sveMasterTut;
	private string pom = string.Empty;
	private string rez;
	public GameObject loader;
	public AudioSource mraz;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Plays mraz, if assigned, each time the menu opens.
	/// </summary>
	void OnEnable(){
		if (mraz != null) {
			mraz.Play();
		}
	}

	/// <summary>
	/// Runs whenever the menu is deactivated, including from Resume or Escape below. In the
	/// 8.TapTheColor scene it tells HolderTapTheColor to resume.
	/// </summary>
	void OnDisable(){
		if (SceneManager.GetActiveScene().name == "8.TapTheColor") {
			GameObject.Find("HolderTapTheColor").SendMessage("Odpauziraj");
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Konstante.Chartboost){
				HUD.SetActive (true);
				this.gameObject.SetActive (false);
			} else {
				if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty) {
				AnimacijaDugmeta (rez, 0);
			}
				
		} else if (Input.GetMouseButtonUp (0)) {
			if (rez != string.Empty) {
				string rez1 = RaycastFunct (Input.mousePosition);
				if (rez == rez1) {
					if (rez1 == "RestartDugme") {
						KlikZvuk.Play ();
						Application.LoadLevel (Application.loadedLevel);
					} else if (rez1 == "ExitDugme") {
						KlikZvuk.Play ();
						// Sets time scale back to 1 before showing the loader.
						Time.timeScale = 1f;
						loader.SetActive(true);
					} else if (rez1 == "ResumeDugme") {
						KlikZvuk.Play ();
						Time.timeScale = 1f;
						HUD.SetActive(true);
						this.gameObject.SetActive(false);
					} else if (rez1 == "ResumeDugme1") {
						KlikZvuk.Play ();
						Time.timeScale = 1f;
						HUD.SetActive(true);
						this.gameObject.SetActive(false);
					} else if (rez1 == "HowToDugme") {
						KlikZvuk.Play ();
						if(sveMasterTut!=null){
							sveMasterTut.SetActive(true);
						}

						if (sveMaster != null) {
							sveMaster.SetActive (false);
						}
					}
					else if (rez1 == "SoundOnOffDugme") {
						// soundButtonInstance is set in that button's Start, so it stays null
						// until one has started.
						if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null) {
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						KlikZvuk.Play ();
					}
				}
			}
			// Runs on every release and clears the pressed look of the name stored at press.
			AnimacijaDugmeta (rez, 1);
		}
	}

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
	
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
