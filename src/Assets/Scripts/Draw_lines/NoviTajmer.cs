/*
 * Counts down the round time and shrinks the "LoaderSkale" bar to match. The static fields keep
 * the remaining time, the running flag and the bar step across scene reloads. When time runs out
 * it hides the HUD and opens either the review screen or the end screen.
 */
using UnityEngine;

public class NoviTajmer : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value across scene reloads. The restart and quit handlers set it
	/// back to 13.
	/// </summary>
	public static float sekundeDoKraja = 13f;
	public static bool tajmerUpaljen;
	public static float korakLoadera;
	public GameObject pocetniObjekat;
	bool poginuoJeFinal;

	public GameObject revievEkran;
	public GameObject krajEkran;
	public GameObject hudCeo;


	public AudioSource poginuoZvuk;
	// Use this for initialization
	void Start ()
	{
		// Each Start adds 2 seconds, so the 13 set on reset begins the round at 15.
		sekundeDoKraja += 2f;

		// When the timer is stopped the bar is reset to a width of 11.55, with step 11.55 / 15 =
		// 0.77 per second. When it is running, the bar is rebuilt as step × remaining seconds so
		// its width matches the time left.
		if (!tajmerUpaljen) {
			if (GameObject.Find ("LoaderSkale") != null) {
				Transform trans = GameObject.Find ("LoaderSkale").GetComponent<Transform> ();
				trans.localScale = new Vector3 (11.55f, 1f, 1f);
				korakLoadera = (trans.localScale.x) / sekundeDoKraja;
			}
		} else {
			if (GameObject.Find ("LoaderSkale") != null) {
				Transform trans = GameObject.Find ("LoaderSkale").GetComponent<Transform> ();	
				float konacanX = (korakLoadera * sekundeDoKraja);
				trans.localScale = new Vector3 (konacanX, 1f, 1f);
			}
		}

		if (GameObject.Find ("tajmerTXT") != null) {
			GameObject.Find ("tajmerTXT").GetComponent<TextMesh> ().text = (Mathf.RoundToInt(sekundeDoKraja)).ToString();
		}
	}


	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			if (pocetniObjekat.activeInHierarchy == true) {
				pocetniObjekat.SetActive (false);
				tajmerUpaljen = true;
			} 
		}


		if (tajmerUpaljen == true) {
			sekundeDoKraja -=  Time.deltaTime;	
			if (GameObject.Find ("LoaderSkale") != null) {
				Transform trans = GameObject.Find ("LoaderSkale").GetComponent<Transform> ();
				// The step is recomputed every frame as the current width divided by the time
				// left. For example, a width of 7.7 with 10 s left gives 0.77, which keeps the bar
				// on course to reach zero at the end.
				korakLoadera = (trans.localScale.x)/sekundeDoKraja;
			}    
			if (sekundeDoKraja<0f) {
				// Guards KrajIgre so it runs once; on later frames the time goes negative again
				// and Update returns here.
				if (poginuoJeFinal)
					return;
				poginuoJeFinal = true;
				sekundeDoKraja = 0;
				KrajIgre ();
			}
			if (GameObject.Find ("LoaderSkale") != null) {
				Transform trans = GameObject.Find ("LoaderSkale").GetComponent<Transform> ();
				float prviX = trans.localScale.x;
				float drugiX = trans.localScale.x - korakLoadera;
				// Lerp over deltaTime removes about step × deltaTime. At 0.77 and 0.02 s, the
				// width drops by 0.0154.
				float trecaX = Mathf.Lerp (prviX, drugiX, Time.deltaTime);
				trans.localScale = new Vector3 (trecaX, 1f, 1f);

				if (GameObject.Find ("tajmerTXT") != null) {
					GameObject.Find ("tajmerTXT").GetComponent<TextMesh> ().text = (Mathf.RoundToInt(sekundeDoKraja)).ToString();
				}	
			}
		}
	}


	void OnDisable()
	{
		if (hudCeo != null) {
			hudCeo.SetActive (true);
		}
	}


	/// <summary>
	/// The HUD object is stored in hudCeo so OnDisable can show it again. The review screen is
	/// chosen only when video ads are available and at least one coin was earned.
	/// </summary>
	void KrajIgre()
	{
		GameManager.isRunning = false;
		hudCeo = HudKontrola.hudKontrola.gameObject;
		hudCeo.SetActive (false);

		if (Konstante.imaVideoReklame && SelectLevelManualy.brojOsvojenihNovcica > 0) {
			poginuoZvuk.Play ();
			revievEkran.SetActive (true);
		} else {

			poginuoZvuk.Play ();
			krajEkran.SetActive (true);
		}

	}

}
