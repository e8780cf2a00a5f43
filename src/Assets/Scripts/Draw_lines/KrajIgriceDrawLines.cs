/*
 * Runs the end-of-round screen for Draw lines. Start picks the dialog layout from ad and store
 * state and shows this round's coins, score and stored best score. It also adds the coins to the
 * saved total and reports the score and the end of the mini-game to the "Komunikacija" object.
 * Update turns a press and release on the same named object into a button action. Restart and quit
 * reset the static round state shared with NoviTajmer and SelectLevelManualy, then reload the
 * scene or show the loader.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KrajIgriceDrawLines : MonoBehaviour 
{
	public Camera hudCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	private string rez;
	public int KojaIgrica; 
	public GameObject loader;
	public TextMesh novcicTxt;
	public TextMesh scoreTxt;
	public TextMesh highscoreTxt;
	public GameObject pauseDugme;
	public GameObject leaderBoardDugme;
	public GameObject leaderBoardOkvir;
	public GameObject restartDugme;
	public GameObject restartOkvir;
	public GameObject dialogRegular;
	public GameObject dialogNative;
	public Transform tekstovi;
	public Transform isprekidanaObjekat;
	public Transform wonObjekat;
	public Transform closeDugme;
	public GameObject leaderBoardOkvirNative;
	public GameObject restartOkvirNative;
	public GameObject ctaButton;
	public GameObject iconButton;
	public GameObject adsenceButton;

	/// <summary>
	/// Changes the layout only when the ad both registers and reports itself fully loaded;
	/// otherwise the regular dialog and its positions stay as they are. When it does change, the
	/// regular dialog is swapped for the native one and its texts and buttons move to fixed heights
	/// that fit it.
	/// </summary>
	void ProveriNative()
	{
		if (!Komunikacija.instance.RegisterForBubble(ctaButton, iconButton, adsenceButton))
			return;

		if (!Komunikacija.instance.unifiedNativeAdFullyLoadedBubble)
			return;

		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("PrikazanNativeBubbleAd");
		}

		dialogRegular.SetActive(false);
		dialogNative.SetActive(true);
		tekstovi.localPosition = new Vector3(tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
		wonObjekat.localPosition = new Vector3(wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
		closeDugme.localPosition = new Vector3(closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
		isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);
		leaderBoardDugme.transform.localPosition = new Vector3(leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
		restartDugme.transform.localPosition = new Vector3(restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
	}

	/// <summary>
	/// For the Amazon and Windows store types the leaderboard button and its frame are hidden. The
	/// restart button then moves to x 0 and its frame to x 1.61, so the remaining button sits
	/// alone.
	/// </summary>
	void ProveriStore()
	{
		if (Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows) {
			
			leaderBoardDugme.SetActive (false);
			leaderBoardOkvir.SetActive (false);

			restartDugme.transform.localPosition = new Vector3 (0f, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
			restartOkvir.transform.localPosition = new Vector3 (1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);

		}
	}

	/// <summary>
	/// OnEnable runs before Start, so mission progress is counted as soon as the screen appears.
	/// Each of the three missions gets one play added, and only when the mission controller exists.
	/// </summary>
	void OnEnable()
	{
		pauseDugme.GetComponent<Button> ().enabled = false;

		if (MisijeGlavnaKontrola.kontrolaMisija != null) {
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission28_Play_the_game_Draw_lines_5_times, 1,0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission38_Play_the_game_Draw_lines_10_times, 1,0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission52_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times, 1,0);
		}	
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Holds the name of the object pressed last, so the release animation can reach the same
	/// object.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// ProveriStore runs after ProveriNative, so it sets the restart button's x while keeping the y
	/// that the native layout may just have set.
	/// </summary>
	void Start()
	{
		ProveriNative ();
		ProveriStore ();


		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}
			
		// The flag is cleared right after doubling so the bonus applies once. For example, 7 coins
		// with the flag set become 14, and those 14 are shown and banked.
		if (SelectLevelManualy.odgledaoVideoDrawLines)
		{
			SelectLevelManualy.brojOsvojenihNovcica*=2;
			SelectLevelManualy.odgledaoVideoDrawLines = false;
		}


		novcicTxt.text = SelectLevelManualy.brojOsvojenihNovcica.ToString ();
		scoreTxt.text = SelectLevelManualy.brojOsvojenihPoena.ToString ();

		// The stored best score is overwritten only by a strictly higher score. The text below
		// reads it back, so it shows whichever value is larger.
		if(PlayerPrefs.GetInt ("scoreDrawLines", 0)<SelectLevelManualy.brojOsvojenihPoena)
		{
			PlayerPrefs.SetInt ("scoreDrawLines", SelectLevelManualy.brojOsvojenihPoena);
		}

		highscoreTxt.text = (PlayerPrefs.GetInt ("scoreDrawLines", 0)).ToString ();

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaDrawLines",SelectLevelManualy.brojOsvojenihPoena);
		}
		// GetInt returns 0 when the key is absent, so the first round starts the total at the
		// round's coins. For example, a stored 100 plus 14 saves 114.
		int trenutniBrojNovcica = PlayerPrefs.GetInt ("brojKoina");
		int konacniBrojKoina = trenutniBrojNovcica + SelectLevelManualy.brojOsvojenihNovcica;
		PlayerPrefs.SetInt ("brojKoina", konacniBrojKoina);

		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames++;

		if (GameObject.Find ("Komunikacija") != null) 
		{
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj","KrajMiniIgre"+Application.loadedLevelName);
		}

		// When a video was started from the mini-games, the flag is consumed here and Start ends
		// early.
		if (Konstante.pustenVideoIzMiniIgrica) {
			Konstante.pustenVideoIzMiniIgrica = false;
			return;
		}

		if (Konstante.brojacPartijaMiniGames % 2 == 0) {
		}

	}


	/// <summary>
	/// Asks "Komunikacija" to show ads with a tag built from the loaded scene's name, then waits
	/// 0.1 s before the coroutine ends.
	/// </summary>
	IEnumerator PustiReklame() {

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "mini_game_" + Application.loadedLevelName );
		} 

		yield return new WaitForSeconds (0.1f);


	}



	void Update()
	{

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Konstante.Chartboost) {
				loader.SetActive (true);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				} 
			}
		}

		// A press records the hit object's name; on release the action runs only if the same name
		// is hit again, so dragging off a button cancels it.
		if (Input.GetMouseButtonDown (0) == true) {

			rez = RaycastFunct(Input.mousePosition);

			if (rez != string.Empty)
				AnimacijaDugmeta (rez, 0);
		}

		else if (Input.GetMouseButtonUp (0) == true) {

			if (rez != string.Empty) {
				string rez2 = RaycastFunct(Input.mousePosition);

				if (rez == rez2) {

					if (rez2 == "LeaderboardDugme") {
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					}

					// The reset values are read after the reload: NoviTajmer.Start adds 2 to the
					// 13 seconds, giving 15. Because tajmerUpaljen is false, the timer bar also
					// starts full again.
					if (rez2 == "RestartDugme") {
						StartCoroutine("PustiReklame");


						KlikZvuk.Play ();
						NoviTajmer.sekundeDoKraja = 13f;
						SelectLevelManualy.partijaPoRedu = 0;
						SelectLevelManualy.brojOsvojenihPoena = 0;
						SelectLevelManualy.brojOsvojenihNovcica = 0;
						NoviTajmer.tajmerUpaljen = false;
						if (GameObject.Find ("HUD") != null) {
							GameObject.Find ("HUD").GetComponent<HudKontrola> ().PodesiNovcice ();
						}
						if (GameObject.Find ("HUD") != null) {
							GameObject.Find ("HUD").GetComponent<HudKontrola> ().PodesiPoene ();
						}
						Application.LoadLevel (Application.loadedLevel);
					}

					// Quitting applies the same reset as restarting, but it activates the loader
					// instead of reloading this scene.
					if (rez2 == "QuitDugme") {
						StartCoroutine("PustiReklame");

						KlikZvuk.Play ();
						NoviTajmer.sekundeDoKraja = 13f;
						SelectLevelManualy.partijaPoRedu = 0;
						SelectLevelManualy.brojOsvojenihPoena = 0;
						SelectLevelManualy.brojOsvojenihNovcica = 0;
						NoviTajmer.tajmerUpaljen = false;
						loader.SetActive (true);
					}

					if (rez2 == "DoubleCoinsDugme") {
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").SendMessage ("InAppKupovina","DoubleCoins");
						}
					}

					if (rez2 == "NativeInstallDugme") {
						Debug.Log("NativeInstallDugme clicked");
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriNativeAd();
						}
					}

					if (rez2 == "AdSenceDugme") {
						Debug.Log("AdSenceDugme clicked");
						KlikZvuk.Play ();
					}

				}

			}

			// The release is sent even when nothing was hit on press. AnimacijaDugmeta then uses
			// the name it stored at the last press.
			AnimacijaDugmeta (rez, 1);
		}
	}


	void OnApplicationPause(bool paused) {
	}


	/// <summary>
	/// When on is 0, the name is stored and the object's "dugmePritisnuto" is set true. Any other
	/// value ignores arg and sets it false on the stored object, which must have both a GameObject
	/// and an Animator to respond.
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
	/// Casts through hudCamera up to 30 units and returns the hit object's name, or an empty string
	/// on a miss. Buttons are matched by GameObject name, so renaming an object in the scene
	/// changes which branch it triggers.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray =  hudCamera.ScreenPointToRay(tach+ Vector3.forward * 4.71f); 

		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}

		return string.Empty;
	}



}
