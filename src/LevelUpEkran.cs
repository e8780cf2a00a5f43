/*
 * Runs the level-up screen. On enable it stops other animations, closes dialogs, prepares the
 * unlocked items and blocks clicks for four seconds. Press and release are raycast as on other
 * screens. A click on "Unlocked<n>" goes to element n−1, and any other click, even on nothing,
 * returns to the previous room. On disable it records progress on three missions, requests an ad,
 * stops sounds and triggers an autosave.
 */
using UnityEngine;

public class LevelUpEkran : MonoBehaviour {

	public KontrolaAnimacija animacije;
	public LevelKontroler levelKontrola;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	bool mozeKlik;
	public Camera HudCamera; 
	string rez2dKamera;
	public ItemsControllScript itemsControll;
	public ElementsToUnlockInterface[] dugmiciElementi;


	private string pom = string.Empty;

	void OnEnable(){
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		animacije.PaliGasiDeloveLevelUp (false);
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
		itemsControll.SetLevelUp ();
		mozeKlik = false;
		// Until OmoguciKlik runs, releases are ignored, though the press animation still plays.
		Invoke ("OmoguciKlik", 4f);
		kojiZvuk.PustiZvuk (198);
	}
	void OmoguciKlik(){
		Debug.Log ("sad moze");
		mozeKlik = true;
	}
	void OnDisable(){
		if (MisijeGlavnaKontrola.kontrolaMisija != null) {
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission3_Level_up_3_times, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times, 1, 0);
		}
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "level_up");
		}
		kojiZvuk.ZaustaviSveZvuke ();
		if (GameObject.Find ("GooglePlay") != null) {
			GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().AutoSave ();
		}
	}

	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == pom && mozeKlik) {
				KlikNa2DObjekat (pom);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		// Runs for every accepted click, before the object name is examined.
		levelKontrola.OmoguciPovecanjeLevela ();
		kojiZvuk.PustiZvukInterface (0);
		if (imeObjekta.Contains("Unlocked")) {
			// "Unlocked" is eight characters, so "Unlocked2" yields 2 and selects
			// dugmiciElementi[1].
			int br = int.Parse (imeObjekta.Substring (8));
			Debug.Log("kliknuto na Level up dugme: "+(br-1));
			dugmiciElementi[br-1].KliknutoNaTebe();
		}else{
			SrediPosleLevelUp();
		}
	}
	void SrediPosleLevelUp(){
		// Sets the flag before returning to the previous room.
		Konstante.posleLevelUp = true;
		kojiZvuk.PustiZvukInterface (0);
		kontrolaProtoka.UpaliPrethodnuSobu ();
	}
	void ProveriZaAchivement(){

	}

	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
			GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f)){ 
			return hit.transform.name;
		} 
		return string.Empty;

	}

}
