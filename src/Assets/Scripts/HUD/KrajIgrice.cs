/*
 * Runs the end dialog of a mini game. Start lays out the native-ad variant if an ad is ready,
 * adjusts for Amazon and Windows stores, stops background audio, updates counters in Konstante and
 * logs an event through Komunikacija. Update casts taps through Camera.main and acts on a button
 * only when press and release hit the same object name. Restart and quit also send an ad request
 * through PustiReklame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class KrajIgrice : MonoBehaviour {

	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	private string pom = string.Empty;
	private string rez;
	public int KojaIgrica;
	public GameObject loader;
	public GameObject leaderBoardDugme;
	public GameObject leaderBoardOkvir;
	public GameObject restartDugme;
	public GameObject restartOkvir;

	//native
	public GameObject dialogRegular;
	public GameObject dialogNative;
	public GameObject leaderBoardOkvirNative;
	public GameObject restartOkvirNative;
	public Transform tekstovi;
	public Transform isprekidanaObjekat;
	public Transform wonObjekat;
	public Transform closeDugme;
	public GameObject ctaButton;
	public GameObject iconButton;
	public GameObject adsenceButton;

	/// <summary>
	/// Switches to the native dialog only if Komunikacija.instance accepts the three ad buttons and
	/// reports the bubble ad as fully loaded. Otherwise the regular layout stays.
	/// </summary>
	private void ProveriNative(){

		if (! Komunikacija.instance.RegisterForBubble (ctaButton , iconButton , adsenceButton)) {
			return;
		}

		if (!Komunikacija.instance.unifiedNativeAdFullyLoadedBubble) {
			return;
		}

		// POMERI BTNOVE NA DOLE

		if(GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("PrikazanNativeBubbleAd");
		}
		// Swaps the dialogs and moves texts and buttons to fixed local y values to make room for
		// the ad. Only y changes; x and z are kept.
		dialogRegular.SetActive (false);
		dialogNative.SetActive (true);
		tekstovi.localPosition = new Vector3(tekstovi.localPosition.x, 1.06f,tekstovi.localPosition.z);
		wonObjekat.localPosition = new Vector3(wonObjekat.localPosition.x, 1.36f,wonObjekat.localPosition.z);
		closeDugme.localPosition = new Vector3(closeDugme.localPosition.x, 3.16f,closeDugme.localPosition.z);
		isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f,isprekidanaObjekat.localPosition.z);
		leaderBoardDugme.transform.localPosition = new Vector3(leaderBoardDugme.transform.localPosition.x,-4.068f,leaderBoardDugme.transform.localPosition.z);
		restartDugme.transform.localPosition =  new Vector3(restartDugme.transform.localPosition.x,-4.068f,restartDugme.transform.localPosition.z);
	}

	private void ProveriStore(){
		// Amazon and Windows builds hide the leaderboard button and frames and centre restart, at
		// x 0.205 in level 6 and 0 elsewhere.
		if (Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows) {
			
			leaderBoardDugme.SetActive(false);
			leaderBoardOkvir.SetActive(false);
			leaderBoardOkvirNative.SetActive (false);
			if (Application.loadedLevel == 6) {
				restartDugme.transform.localPosition = new Vector3 (0.205f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
			} else {
				restartDugme.transform.localPosition = new Vector3 (0f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
			}

			// Both restart frames move to x 1.61, so whichever dialog is shown matches the new
			// layout.
			restartOkvir.transform.localPosition = new Vector3 (1.61f, restartOkvir.transform.localPosition.y,restartOkvir.transform.localPosition.z);
			restartOkvirNative.transform.localPosition = new Vector3 (1.61f, restartOkvirNative.transform.localPosition.y,restartOkvirNative.transform.localPosition.z);
		}
	}

	void OnEnable(){
	}

	void OnDisable(){
	}

	void Start () {
        ProveriNative();
        // Must run after ProveriNative, since it changes only the restart button's x and keeps any
        // y that ProveriNative set.
        ProveriStore();
		if (pozadinskiZvuk != null) {
				pozadinskiZvuk.Stop();
		}
		Konstante.odigraoMiniIgricu = true;
		// Counts every finished round, replays included, since restarting reloads the scene and
		// runs Start again.
		Konstante.brojacPartijaMiniGames ++;
		if(GameObject.Find("Komunikacija") != null) {
			// The event name is KrajMiniIgre followed by the scene name.
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KrajMiniIgre"+Application.loadedLevelName);
		}

		if (Konstante.pustenVideoIzMiniIgrica) {
			Konstante.pustenVideoIzMiniIgrica = false;
		}
	}

	/// <summary>
	/// StartCoroutine runs this at once up to its first yield, so the ad message is sent before a
	/// LoadLevel later in the same frame. The 0.1 s wait comes after and delays nothing.
	/// </summary>
	IEnumerator PustiReklame(){
		//ads
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "mini_game_" + Application.loadedLevelName);
		}
		yield return new WaitForSeconds (0.1f);
	}


	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Konstante.Chartboost){
				loader.SetActive (true);
			} else {
				if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			// An empty name means no collider was hit, so nothing is animated or run.
			if (rez != string.Empty) {
				AnimacijaDugmeta (rez, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			// Compares with the name stored at press, so dragging off a button cancels it.
			if (rez != string.Empty) {
				string rez1 = RaycastFunct (Input.mousePosition);
				if (rez == rez1) {
					if (rez1 == "LeaderboardDugme") {
						KlikZvuk.Play ();
						if(GameObject.Find("Komunikacija") != null) {
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					} else if (rez1 == "RestartDugme") {
						//Reklame
						StartCoroutine("PustiReklame");
						KlikZvuk.Play ();
						// Reloads the current level, which starts the mini game again.
						Application.LoadLevel (Application.loadedLevel);
					} else if (rez1 == "QuitDugme") {
						//Reklame
						StartCoroutine("PustiReklame");
						KlikZvuk.Play ();
						loader.SetActive (true);
					} else if (rez1 == "DoubleCoinsDugme") {
						KlikZvuk.Play ();
						if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
					}else if (rez1 == "NativeInstallDugme") {
						Debug.Log ("NativeInstallDugme clicked");
						KlikZvuk.Play ();
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
						};
					}else if (rez1 == "AdSenceDugme") {
						Debug.Log ("AdSenceDugme clicked");
						KlikZvuk.Play ();
					}
				}
			}
			// Runs on every release, so the pressed look is always cleared for the name saved at
			// press.
			AnimacijaDugmeta (rez, 1);
		}
	}

	void OnApplicationPause(bool paused){
	}

	/// <summary>
	/// On 0 it stores the name in pom and sets dugmePritisnuto. Any other value clears the flag on
	/// that stored name.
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
	/// Casts up to 30 units from Camera.main and returns the name of the object hit, or an empty
	/// string.
	/// </summary>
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
