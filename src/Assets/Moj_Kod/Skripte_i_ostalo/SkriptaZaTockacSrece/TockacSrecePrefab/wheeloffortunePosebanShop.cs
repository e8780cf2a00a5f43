/*
 * Runs a wheel-of-fortune screen. On enable it resets the wheel animator and starts it after a
 * short delay. FixedUpdate raises the animator speed to a cap of 10 while spinning, then lowers it
 * after a stop request until ZaustaviTocak ends the spin. Update turns clicks seen by the HUD
 * camera into button actions. okreciTocak means the wheel is moving and vrtiTocak means no stop
 * has been requested yet; together they decide what Close and Stop do. Rewards, leaving the screen
 * and video ads are handed to tocak and the Komunikacija object.
 */
using System.Collections;
using UnityEngine;

public class wheeloffortunePosebanShop : MonoBehaviour {


	public Camera HudCamera;
	string rez2dKamera;

	public Animator animTocka;
	public tocakSrecePosebanShop tocak;

	float vreme;
	bool okreciTocak = false;
	public Transform strelica;

	public float vremeZaustavljanja = 3f;
	public float brzina = 10f;
	public float ubrzanje = 200f;

	public Animation lampiceGore;
	public Animation lampiceDole;
	bool vrtiTocak = true;

	public KontrolaZvuka kontrolaZvuka;

	float resetBrzina;

	// Use this for initialization
	void OnEnable () {

		vrtiTocak = true;
		ResetujStanjeTocka ();
		LampiceAnimacija (1);

		StartCoroutine ("PokreniTocak");


		kontrolaZvuka.PustiLoop (138);

	}

	/// <summary>
	/// States 1, 2 and 3 play the clips named in each branch on both light strips. Every clip is
	/// stopped first, so any other value leaves the lights off.
	/// </summary>
	void LampiceAnimacija(int stanje){

		lampiceGore.Stop ("LampiceTocakSeNeOkrece");
		lampiceDole.Stop ("LampiceTocakSeNeOkrece");
		lampiceGore.Stop ("LampiceTocakSeOkrece");
		lampiceDole.Stop ("LampiceTocakSeOkrece");
		lampiceGore.Stop ("LampiceKadTrebaKolektuje");
		lampiceDole.Stop ("LampiceKadTrebaKolektuje2");


		if (stanje == 1) {
			lampiceGore.Play ("LampiceTocakSeOkrece");
			lampiceDole.Play ("LampiceTocakSeOkrece");
		} else if(stanje == 2) {
			lampiceGore.Play ("LampiceTocakSeNeOkrece");
			lampiceDole.Play ("LampiceTocakSeNeOkrece");
		} else if(stanje == 3) {
			lampiceGore.Play ("LampiceKadTrebaKolektuje");
			lampiceDole.Play ("LampiceKadTrebaKolektuje2");
		}

	}

	public void PodesiVremeZaustavljanja(float vreme){
		vremeZaustavljanja = vreme;
	}
	 

	private void FixedUpdate() {
	
		if(okreciTocak){

			if(vrtiTocak == false){

				// Each step removes ubrzanje*deltaTime*brzina*r/5, with r between 0.8 and 1. With
				// the defaults and a 0.02 s fixed step that is 6.4 to 8, so from 10 the wheel
				// stops in about two steps.
				animTocka.speed -= ((ubrzanje * Time.deltaTime) * brzina) * Random.Range (0.8f, 1f)/5;

				// The light clip slows in proportion to the wheel speed and jumps back to 1 once
				// it reaches zero.
				if (lampiceGore["LampiceTocakSeNeOkrece"].speed > 0) {
					lampiceGore["LampiceTocakSeNeOkrece"].speed -= (animTocka.speed / 2500);
					lampiceDole["LampiceTocakSeNeOkrece"].speed -= (animTocka.speed / 2500);
				} else {
					lampiceGore["LampiceTocakSeNeOkrece"].speed = 1;
					lampiceDole["LampiceTocakSeNeOkrece"].speed = 1;
				}


				if (animTocka.speed <= 0) {
					ZaustaviTocak ();
				}

			} else {

				if (animTocka.speed < 10) {
					// With the defaults the increment is 40 per step, so speed goes from 1 to 41
					// and is clamped to 10 on the next step.
					animTocka.speed += ((ubrzanje * Time.deltaTime) * brzina);
				} else {
					animTocka.speed = 10;
				}

				// The light clip speeds up with the wheel until it passes 2.4.
				if (lampiceGore["LampiceTocakSeNeOkrece"].speed <= 2.4f) {
					lampiceGore["LampiceTocakSeNeOkrece"].speed += (animTocka.speed / 1000);
					lampiceDole["LampiceTocakSeNeOkrece"].speed += (animTocka.speed / 1000);
				}
			}

			vreme += Time.deltaTime;
		}
	}




	// Update is called once per frame
	void Update () {
		// A press records the hit object's name and sets its pressed state. A release clicks only
		// if it hits that same object, then always clears the pressed state.
		if(Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);


		} else if(Input.GetMouseButtonUp (0)) {

			string pom = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == pom) {
				KlikNa2DObjekat (pom);

			}
			AnimacijaDugmeta (rez2dKamera, 1);

		}

		if (Input.GetKeyUp (KeyCode.Space)) {
			tocak.ResetujPoljaZaPonovnoOkretanje ();
		}

	}


	void ProveriVideoReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriVideoReklame ("sss");
		}
	}

	public void OdgledaoJeVideo(){
		tocak.OdgledaoJeVideo ();
	}


	/// <summary>
	/// Buttons are matched by substring of the hit object's name; an empty name matches none.
	/// </summary>
	void KlikNa2DObjekat(string arg){


		if (arg.Contains ("WatchDugme")) {

			if (!okreciTocak) {
				// With no Komunikacija object the video counts as watched at once; if
				// imaVideoReklame is false, nothing happens.
				if (Konstante.imaVideoReklame== true) {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("tocakSrece");
					} else {
						OdgledaoJeVideo ();
					}
				}
			}


		}else if (arg.Contains ("CloseDugme")) {
			// Close while stopped collects the reward and leaves. While spinning with no stop yet,
			// it acts like Stop. During the slowdown it does nothing.
			if (!okreciTocak) {

				KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);

				tocak.SakupiNagradu ();
				tocak.IzadjiIzEkrana ();
			} else if (okreciTocak && vrtiTocak == true) {

				KontrolaZvuka.kontrolaZvuka.PustiZvuk (0);

				vrtiTocak = false;
				tocak.KliknuoStop ();

				KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk (138);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk (139);

			}
		}else if (arg.Contains ("StopDugme")) {

			// Sound 0 plays on every Stop press, even when the check below ignores the press.
			kontrolaZvuka.PustiZvuk (0);


			if (okreciTocak && vrtiTocak == true) {
				vrtiTocak = false;
				tocak.KliknuoStop ();


				kontrolaZvuka.ZaustaviJedanZvuk (138);
				kontrolaZvuka.PustiZvuk (139);
			}

		}else if (arg.Contains ("CollectDugme")) {
			if (!okreciTocak) {

				tocak.SakupiNagradu ();

			}
		}


	}

	IEnumerator PokreniTocak(){


		LampiceAnimacija (2);
		vreme = 0;
		animTocka.speed = 1;
		animTocka.SetBool ("pokreniTocak", false);
		// Waiting 0.1 s with pokreniTocak false before setting it true lets the animator see the
		// bool change.
		yield return new WaitForSeconds (.1f);
		animTocka.enabled = true;
		animTocka.SetBool ("pokreniTocak", true);
		okreciTocak = true;

	}


	/// <summary>
	/// Disabling the animator freezes the wheel where it stopped. strelica is zeroed before tocak
	/// is told, and the lights switch to state 3.
	/// </summary>
	void ZaustaviTocak(){

		okreciTocak = false;
		animTocka.enabled = false;
		strelica.localEulerAngles = new Vector3 (0, 0, 0);
		tocak.StaoJeTocak ();
		LampiceAnimacija (3);


	}


	void ResetujStanjeTocka(){

		vreme = 0;
		animTocka.enabled = true;
		animTocka.speed = 1;
		animTocka.SetBool ("pokreniTocak", false);
	}




	/// <summary>
	/// Returns the name of the first object hit within 30 units along the HUD camera's ray, or an
	/// empty string on a miss.
	/// </summary>
	string RaycastFunct2DCamera ( Vector3 tach){
		RaycastHit hit;

		Ray ray = HudCamera.ScreenPointToRay (tach+(Vector3.forward*4.71f));

		if (Physics.Raycast (ray, out hit, 30)) {

			return (hit.transform.name);
		} else {
			return string.Empty;
		}
	}

	/// <summary>
	/// Keeps the pressed object's name so the release clears the same button even if the pointer
	/// moved.
	/// </summary>
	string pom= string.Empty;
	void AnimacijaDugmeta(string arg, int on){

		if (on == 0) {
			pom = arg;

			// Names not found, or objects without an Animator, are skipped.
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);

			}
		} else {
			if(GameObject.Find(pom)!= null  && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);

			}
		}

	}


}
