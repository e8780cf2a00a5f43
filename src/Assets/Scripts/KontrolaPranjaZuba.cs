/*
 * Runs a tooth-cleaning minigame. On enable it loads a saved cleanliness score, and a score below
 * 20 shows food pieces and a fully opaque stain tint. It then starts a repeating hint-hand
 * schedule. In Update, a mouse press raycast through HudCamera picks up the brush or the suction
 * tool. The held tool follows the pointer inside fixed bounds, steers the eyes and mouth
 * animation, and casts a ray forward to spawn foam on mouth colliders or suck up food. On release
 * the tool snaps back and the result is judged; a finished dirty set saves 35 and awards points
 * and coins.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZuba : MonoBehaviour
{
	public KontrolaAnimacija animacijePranjeZuba;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public GameObject penaPasta;
	/// <summary>
	/// Name of the transform hit by the press raycast; "Cetkica" picks the brush, "Sisaljka" the
	/// suction tool, and anything else picks nothing.
	/// </summary>
	string rez2dKamera;
	bool UzeoCetkicu;
	bool UzeoSisaljku;
	public Transform CetkicaCelaTransform;
	public Transform SisaljkaCelaTransform;
	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	public Transform vrhSisaljke;
	Quaternion pocetRot;
	Quaternion pocetRotSisaljka;
	/// <summary>
	/// Counts frames in which a held tool's ray hits a valid target; each fifth such frame acts.
	/// Brush and suction share this counter.
	/// </summary>
	int brojac;
	RaycastHit hit;
	float brzinaKretanja;
	/// <summary>
	/// Hysteresis flag for movement speed: it is set when speed rises above granica and cleared
	/// when speed falls below it, so the brush sound starts only on a rising edge.
	/// </summary>
	bool prekoGranice;
	Komunikacija kom;
	bool opraozubejednom;
	public GameObject efekatKadOpereZube;
	public Transform drzacPene;
	public GameObject okoLevoOriginal;
	public GameObject okoDesnoOriginal;
	public Transform okoLevo;
	public Transform okoDesno;
	bool prljaviSuMuZubi;
	public GameObject[] komadiciHrane;
	public Material strokaMaterijal;
	Color pomocnaBoja;
	public GameObject Hand;
	public GameObject HandSisaljka;
	bool activateHand;
	bool jesteCetkica;
	public Animator sisaljkaAnimator;
	public GameObject efekatSisaljke;
	public float blizinaLookAt;
	public bool velikiModel;
	/// <summary>
	/// Cleanliness on a 0..35 scale, where 35 counts as clean; it also drives the stain tint alpha.
	/// </summary>
	int cistoca;
	/// <summary>
	/// Makes the coin reward for finishing brushing happen at most once per enable.
	/// </summary>
	bool dodajNovcicPoslePranja;
	public GameObject novcicEfekat;
	float granica = 0.5f;
	/// <summary>
	/// Local positions applied to each tool when it is grabbed, so the tool starts from a fixed
	/// pose relative to its parent.
	/// </summary>
	Vector3 pocPozCetkice = new Vector3 (-0.07559907f, 0.100782f, 0.5042727f);
	Vector3 pocPozSisaljke = new Vector3 (0.01692927f, 0.06528527f, 0.5081598f);
	float timeStep = 5f;
	/// <summary>
	/// Starts negative so the 0.25 s sound throttle is already satisfied once Time.time passes
	/// 0.15.
	/// </summary>
	float vremePoslednjegZvukaCetkice = -0.1f;
	/// <summary>
	/// One-time coin reward for clearing all food pieces; it is turned off at start when the teeth
	/// are already clean.
	/// </summary>
	bool prviPutSisaljka = true;

	/// <summary>
	/// true shows the original eye objects; false shows the okoLevo and okoDesno transforms that
	/// Update aims with LookAt while a tool is held.
	/// </summary>
	void PodesiOci(bool original){
		if (original) {
			okoLevo.gameObject.SetActive (false);
			okoDesno.gameObject.SetActive (false);
			okoLevoOriginal.SetActive (true);
			okoDesnoOriginal.SetActive (true);
		} else {
			okoLevo.gameObject.SetActive (true);
			okoDesno.gameObject.SetActive (true);
			okoLevoOriginal.SetActive (false);
			okoDesnoOriginal.SetActive (false);
		}
	}

	/// <summary>
	/// A missing key reads as 35. A stored 12 is below 20, so the teeth count as dirty, cistoca
	/// stays 12 and food appears. A stored 25 counts as clean and cistoca is forced to 35.
	/// </summary>
	void PodesiPrljavostZubaNaPocetku(){
		Debug.Log ("trenutna vrednost cistoce zuba je " + PlayerPrefs.GetInt ("trenutnaVrednostCistoceZuba", 35));
		prljaviSuMuZubi = false;
		int vrednostCistoce = PlayerPrefs.GetInt ("trenutnaVrednostCistoceZuba", 35);
		if (vrednostCistoce < 20) {
			prljaviSuMuZubi = true;
			Konstante.prljaviZubi = true;
			cistoca = vrednostCistoce;
		} else {
			Konstante.prljaviZubi = false;
			cistoca = 35;
			prviPutSisaljka = false;
		}
		if (prljaviSuMuZubi) {
			for (int i = 0; i < komadiciHrane.Length; i++) {
				komadiciHrane [i].SetActive (true);
			}
			// pomocnaBoja is cached here and reused by PogodjeniZubi for the tint's RGB, so this
			// must run before any brushing hit.
			pomocnaBoja = strokaMaterijal.GetColor ("_TintColor");
			strokaMaterijal.SetColor ("_TintColor", new Color (pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1f));
		} else {
			for (int i = 0; i < komadiciHrane.Length; i++) {
				komadiciHrane [i].SetActive (false);
			}
			pomocnaBoja = strokaMaterijal.GetColor ("_TintColor");
			strokaMaterijal.SetColor ("_TintColor", new Color (pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 0f));
		}
	}

	/// <summary>
	/// While food pieces remain the hint points at the suction tool, otherwise at the brush; once
	/// brushing is finished, no hint is shown.
	/// </summary>
	void ActivateHand(){
		if (!DaLiJeZavrsioPranjeZuba ()) {
			Debug.Log ("nije zavrshio pranje");
			if (DaLiSisaljka ()) {
				HandSisaljka.SetActive (true);
			} else {
				Hand.SetActive (true);
			}
		}
	}

	void DeactivateHand(){
		HandSisaljka.SetActive (false);
		Hand.SetActive (false);
	}

	/// <summary>
	/// The first hint appears after 5 s, then the cycle repeats: shown 7 s, hidden 11 s. Callers
	/// start and stop it by its string name, which StopCoroutine needs to match.
	/// </summary>
	IEnumerator ScheduleHandActivation(){
		timeStep = 5f;
		yield return new WaitForSeconds (timeStep);
		timeStep = 11f;
		ActivateHand ();
		while (true) {
			yield return new WaitForSeconds (7f);
			DeactivateHand ();
			yield return new WaitForSeconds (timeStep);
			ActivateHand ();
		}
	}

	void DeactivateHandAndStopSchedule(){
		DeactivateHand ();
		StopCoroutine ("ScheduleHandActivation");
	}

	/// <summary>
	/// Order matters here: PodesiPrljavostZubaNaPocetku sets prljaviSuMuZubi, which the idle
	/// tool-animation check below reads.
	/// </summary>
	void OnEnable(){
		kojiZvuk.ZaustaviSveZvuke ();
		PodesiOci (true);
		DeactivateHand ();
		StartCoroutine ("ScheduleHandActivation");
		efekatKadOpereZube.SetActive (false);
		dodajNovcicPoslePranja = false;
		InvokeRepeating ("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
		// The tools' resting rotations are captured so release and OnDisable can restore them.
		pocetRot = CetkicaCelaTransform.localRotation;
		pocetRotSisaljka = SisaljkaCelaTransform.localRotation;
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		if (kom != null) {
			kom.LogujFlurryDogadjaj ("UsaoUPranjeZuba");
		}
		PodesiPrljavostZubaNaPocetku ();
		animacijePranjeZuba.PustiIdle ("pranje");
		if (prljaviSuMuZubi) {
			StopCoroutine ("AnimirajCetkicuEnum");
			StartCoroutine ("AnimirajCetkicuEnum", 3f);
		}
	}

	/// <summary>
	/// Clears food, foam and held-tool state and puts both tools back at the resting world
	/// positions held by zalepiLevoCasa and ZalepiDesnoCasa.
	/// </summary>
	void OnDisable(){
		kojiZvuk.ZaustaviSveZvuke ();
		kojiZvuk.PustiZvukInterface (0);
		for (int i = 0; i < komadiciHrane.Length; i++) {
			if (komadiciHrane [i] != null) {
				komadiciHrane [i].SetActive (false);
			}
		}
		if (kom != null) {
			kom.Reklame ("exit_teeth");
		}
		CancelInvoke ("ZvukKadNijeOpraoZube");
		UnistiPenu ();
		UzeoCetkicu = false;
		UzeoSisaljku = false;
		CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
		CetkicaCelaTransform.localRotation = pocetRot;
		SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
		SisaljkaCelaTransform.localRotation = pocetRotSisaljka;
		SisaljkaCelaTransform.GetChild (0).transform.localPosition = new Vector3 (-0.0053f, 0.0265f, -0.0021f);
	}

	void Update(){
		if (UzeoCetkicu) {
			Vector3 prethodnaPozicija = CetkicaCelaTransform.position;
			// Converts the pointer to a world point 17 units in front of HudCamera.
			Vector3 pozicijaMisa = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 17f));
			float misX = pozicijaMisa.x;
			float misY = pozicijaMisa.y;
			// The brush follows the pointer only inside x 99..102 and y -2.6..-0.5. Outside that
			// box it stays at its last spot, but the rest of the frame still runs.
			if (misY > -2.6f && misY < -0.5f && misX > 99f && misX < 102f) {
				CetkicaCelaTransform.position = new Vector3 (misX, misY, -8f);
				// The eyes look at a point blizinaLookAt units toward -z from the tool.
				Vector3 tackaPogleda = new Vector3 (CetkicaCelaTransform.position.x, CetkicaCelaTransform.position.y, CetkicaCelaTransform.position.z - blizinaLookAt);
				okoDesno.LookAt (tackaPogleda);
				okoLevo.LookAt (tackaPogleda);
				Debug.DrawLine (okoDesno.position, tackaPogleda, Color.blue);
				Debug.DrawLine (okoLevo.position, tackaPogleda, Color.cyan);
			}
			// Scaled speed is 0.05 * distance / deltaTime. Moving 0.3 units in 0.02 s gives 0.75,
			// which is above granica 0.5 and starts sound 185. Moving 0.2 units gives exactly 0.5,
			// which does not count as above.
			brzinaKretanja = 0.05f * Vector3.Distance (CetkicaCelaTransform.position, prethodnaPozicija) / Time.deltaTime;
			if (!prekoGranice) {
				if (brzinaKretanja > granica) {
					prekoGranice = true;
					// Sound 185 restarts at most every 0.25 s. While the brush is slow, it is
					// stopped once 0.25 s have passed since the last start.
					if (Time.time - vremePoslednjegZvukaCetkice > 0.25f) {
						vremePoslednjegZvukaCetkice = Time.time;
						kojiZvuk.PustiZvuk (185);
					}
				} else if (Time.time - vremePoslednjegZvukaCetkice > 0.25f) {
					kojiZvuk.ZaustaviJedanZvuk (185);
				}
			} else if (brzinaKretanja < granica) {
				prekoGranice = false;
			}

			Quaternion ciljnaRotacija;
			float pozicijaX = CetkicaCelaTransform.position.x;
			float lokalnoY = CetkicaCelaTransform.localPosition.y;
			// Picks a target tilt from the brush position: a default outside x 99..102.4, and
			// otherwise one per side (x below 101) within two local-y bands.
			if (pozicijaX <= 99f || pozicijaX > 102.4f) {
				ciljnaRotacija = new Quaternion (-0.6f, -0.7f, 0.2f, -0.2f);
			} else if (lokalnoY > 0.083f && lokalnoY < 0.115f) {
				if (pozicijaX < 101f) {
					ciljnaRotacija = new Quaternion (-0.6f, -0.7f, 0.4f, 0.1f);
				} else {
					ciljnaRotacija = new Quaternion (-0.7f, -0.7f, 0f, -0.2f);
				}
			} else if (lokalnoY > 0.055f && lokalnoY <= 0.083f) {
				if (pozicijaX < 101f) {
					ciljnaRotacija = new Quaternion (-0.4f, -0.8f, 0.4f, 0f);
				} else {
					ciljnaRotacija = new Quaternion (-0.7f, -0.5f, 0.3f, -0.4f);
				}
			} else {
				ciljnaRotacija = new Quaternion (-0.6f, -0.7f, 0.2f, -0.2f);
			}
			// Lerp with deltaTime * 10 eases toward the target tilt instead of snapping.
			CetkicaCelaTransform.localRotation = Quaternion.Lerp (CetkicaCelaTransform.localRotation, ciljnaRotacija, Time.deltaTime * 10f);

			// The ray goes along +z from the brush tip; only colliders whose name contains
			// "UstaKol" count as mouth hits.
			if (Physics.Raycast (vrhCetkice.position, Vector3.forward, out hit)) {
				Debug.DrawRay (vrhCetkice.position, Vector3.forward * 1000f, Color.red);
				if (hit.collider.name.Contains ("UstaKol")) {
					brojac++;
					if (brojac % 5 == 0) {
						// Foam is parented to drzacPene and moved to the holder's depth, then each
						// mouth zone sets its own scale range and depth offset. velikiModel
						// enlarges foam in the middle zones.
						GameObject pena = Instantiate<GameObject> (penaPasta, new Vector3 (vrhCetkice.position.x, vrhCetkice.position.y, vrhCetkice.position.z), ciljnaRotacija);
						pena.transform.parent = drzacPene;
						pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z);
						string imeKolajdera = hit.collider.gameObject.name;
						if (imeKolajdera == "UstaKolDoleDesno") {
							float skala = Random.Range (0.1f, 0.2f);
							pena.transform.localScale = new Vector3 (skala, skala, skala);
							pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z + 0.2f);
							PogodjeniZubi (9);
						} else if (imeKolajdera == "UstaKolDoleSredina") {
							float skala = Random.Range (0.15f, 0.25f);
							if (velikiModel) {
								skala += 0.05f;
							}
							pena.transform.localScale = new Vector3 (skala, skala, skala);
							pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z - 0.05f);
							PogodjeniZubi (10);
						} else if (imeKolajdera == "UstaKolDoleLevo") {
							float skala = Random.Range (0.1f, 0.2f);
							pena.transform.localScale = new Vector3 (skala, skala, skala);
							pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y + 0.1f, drzacPene.transform.position.z + 0.2f);
							PogodjeniZubi (11);
						} else if (imeKolajdera == "UstaKolGoreLevo") {
							float skala = Random.Range (0.1f, 0.2f);
							pena.transform.localScale = new Vector3 (skala, skala, skala);
							pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z);
							PogodjeniZubi (8);
						} else if (imeKolajdera == "UstaKolGoreDesno") {
							float skala = Random.Range (0.1f, 0.2f);
							pena.transform.localScale = new Vector3 (skala, skala, skala);
							pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z);
							PogodjeniZubi (6);
						} else if (imeKolajdera == "UstaKolGoreSredina") {
							float skala = Random.Range (0.15f, 0.25f);
							if (velikiModel) {
								skala += 0.05f;
							}
							pena.transform.localScale = new Vector3 (skala, skala, skala);
							pena.transform.position = new Vector3 (pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z - 0.15f);
							PogodjeniZubi (7);
						}
					}
				}
			}
			// The tip's XY offset from the mouth, divided by 1.5, drives the mouth animation
			// horizontally and vertically.
			Vector2 usta = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector2 vrh = new Vector2 (vrhCetkice.position.x, vrhCetkice.position.y);
			float razlikaX = vrh.x - usta.x;
			float razlikaY = vrh.y - usta.y;
			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno (razlikaX / 1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno (razlikaY / 1.5f);
		}
		if (UzeoSisaljku) {
			Vector3 prethodnaPozicija = SisaljkaCelaTransform.position;
			Vector3 pozicijaMisa = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 17f));
			float misX = pozicijaMisa.x;
			float misY = pozicijaMisa.y;
			// The suction tool has wider bounds than the brush: x 98..102 and y down to -4.6.
			if (misY > -4.6f && misY < -0.5f && misX > 98f && misX < 102f) {
				SisaljkaCelaTransform.position = new Vector3 (misX, misY, -8f);
				Vector3 tackaPogleda = new Vector3 (SisaljkaCelaTransform.position.x, SisaljkaCelaTransform.position.y, SisaljkaCelaTransform.position.z - blizinaLookAt);
				okoDesno.LookAt (tackaPogleda);
				okoLevo.LookAt (tackaPogleda);
				Debug.DrawLine (okoDesno.position, tackaPogleda, Color.blue);
				Debug.DrawLine (okoLevo.position, tackaPogleda, Color.cyan);
			}
			brzinaKretanja = 0.05f * Vector3.Distance (SisaljkaCelaTransform.position, prethodnaPozicija) / Time.deltaTime;
			if (!prekoGranice) {
				if (brzinaKretanja > granica) {
					prekoGranice = true;
				}
			} else if (brzinaKretanja < granica) {
				prekoGranice = false;
			}
			// The animator gets the x offset from 100, so a tool at x 100.5 passes 0.5.
			sisaljkaAnimator.SetFloat ("PozicijaSisaljka", SisaljkaCelaTransform.position.x - 100f);
			if (Physics.Raycast (vrhSisaljke.position, Vector3.forward, out hit)) {
				Debug.DrawRay (vrhSisaljke.position, Vector3.forward * 1000f, Color.red);
				// Only colliders whose name contains "komadici" are food; every fifth hitting
				// frame tells that piece to be sucked up.
				if (hit.collider.name.Contains ("komadici")) {
					brojac++;
					if (brojac % 5 == 0) {
						hit.collider.gameObject.GetComponent<KomadiciHraneKretanje> ().UsisajSe ();
					}
				}
			}
			Vector2 usta = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector2 vrh = new Vector2 (vrhSisaljke.position.x, vrhSisaljke.position.y);
			float razlikaX = vrh.x - usta.x;
			float razlikaY = vrh.y - usta.y;
			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno (razlikaX / 1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno (razlikaY / 1.5f);
		}
		// Any press first cancels the idle tool animation, the hint schedule and the clean effect,
		// then raycasts to see which tool was touched.
		if (Input.GetMouseButtonDown (0)) {
			StopCoroutine ("AnimirajCetkicuEnum");
			ZavrsiAnimacijuCetkice ();
			DeactivateHandAndStopSchedule ();
			efekatKadOpereZube.SetActive (false);
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == "Cetkica") {
				PodesiOci (false);
				CetkicaCelaTransform.localPosition = pocPozCetkice;
				StopCoroutine ("PustiIdlePranjeZuba");
				CancelInvoke ("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				animacijePranjeZuba.PoceoPranjeZuba ();
			} else if (rez2dKamera == "Sisaljka") {
				PodesiOci (false);
				SisaljkaCelaTransform.GetChild (0).transform.localPosition = new Vector3 (0f, -0.01f, 0f);
				SisaljkaCelaTransform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				SisaljkaCelaTransform.localPosition = pocPozSisaljke;
				StopCoroutine ("PustiIdlePranjeZuba");
				CancelInvoke ("ZvukKadNijeOpraoZube");
				UzeoSisaljku = true;
				efekatSisaljke.SetActive (true);
				animacijePranjeZuba.PoceoPranjeZuba ();
				kojiZvuk.PustiLoop (186);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (prljaviSuMuZubi) {
				StopCoroutine ("AnimirajCetkicuEnum");
				StartCoroutine ("AnimirajCetkicuEnum", 3f);
			}
			StartCoroutine ("ScheduleHandActivation");
			if (UzeoCetkicu) {
				kojiZvuk.ZaustaviJedanZvuk (185);
				PodesiOci (true);
				UnistiPenu ();
				UzeoCetkicu = false;
				CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
				CetkicaCelaTransform.localRotation = pocetRot;
				// With already clean teeth this is also true, since cistoca is 35, but the reward
				// block below runs only when the teeth started dirty.
				if (DaLiJeZavrsioPranjeZuba ()) {
					animacijePranjeZuba.OpraoZube ();
					efekatKadOpereZube.SetActive (true);
					if (prljaviSuMuZubi) {
						// The saved score becomes 35, so the next enable starts clean. The level
						// controller also gets 35 points.
						PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", 35);
						Konstante.prljaviZubi = false;
						prljaviSuMuZubi = false;
						GameObject.Find ("KontrolaEnergija").GetComponent<KontrolaEnergija> ().levelKontroler.PovecajPoene (35);
						if (kom != null) {
							kom.LogujFlurryDogadjaj ("ZavrsioPranjeZuba");
						}
					}
					StartCoroutine ("ZvukKadSuDobroPraniZubi");
				} else {
					efekatKadOpereZube.SetActive (false);
					Debug.Log ("NIJe");
					StartCoroutine ("ZvukKadNijeOpraoZube");
				}
				animacijePranjeZuba.ResetujZubiBrojac ();
				animacijePranjeZuba.PustiIdle ("pranje3");
			} else if (UzeoSisaljku) {
				kojiZvuk.ZaustaviJedanZvuk (186);
				PodesiOci (true);
				UnistiPenu ();
				UzeoSisaljku = false;
				efekatSisaljke.SetActive (false);
				SisaljkaCelaTransform.position = ZalepiDesnoCasa.pocPozCetkice;
				SisaljkaCelaTransform.localRotation = pocetRotSisaljka;
				SisaljkaCelaTransform.GetChild (0).localPosition = new Vector3 (-0.0053f, 0.0265f, -0.0021f);
				if (DaLiJeZavrsioPranjeZuba ()) {
					animacijePranjeZuba.OpraoZube ();
					efekatKadOpereZube.SetActive (true);
					if (prljaviSuMuZubi) {
						PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", 35);
						Konstante.prljaviZubi = false;
						prljaviSuMuZubi = false;
						GameObject.Find ("KontrolaEnergija").GetComponent<KontrolaEnergija> ().levelKontroler.PovecajPoene (35);
					}
					StartCoroutine ("ZvukKadSuDobroPraniZubi");
				} else if (!DaLiSisaljka () && prviPutSisaljka) {
					prviPutSisaljka = false;
					DodajNovcice ();
				} else {
					efekatKadOpereZube.SetActive (false);
					Debug.Log ("NIJe");
					StartCoroutine ("ZvukKadNijeOpraoZube");
				}
				animacijePranjeZuba.ResetujZubiBrojac ();
				animacijePranjeZuba.PustiIdle ("pranje3");
			}
		}
	}

	/// <summary>
	/// Checks for food right away and again 0.3 s later, so a piece that becomes inactive within
	/// that delay still triggers the one-time reward.
	/// </summary>
	public void ProveriKomadice(){
		Debug.Log ("ProveriKomadice");
		if (!DaLiSisaljka () && prviPutSisaljka) {
			prviPutSisaljka = false;
			DodajNovcice ();
		}
		StartCoroutine ("ProveriKomadicePonovo");
	}

	IEnumerator ProveriKomadicePonovo(){
		yield return new WaitForSeconds (0.3f);
		if (!DaLiSisaljka () && prviPutSisaljka) {
			prviPutSisaljka = false;
			DodajNovcice ();
		}
	}

	IEnumerator ZvukKadSuDobroPraniZubi(){
		yield return new WaitForSeconds (0.2f);
	}

	/// <summary>
	/// Turning the effect off before turning it back on makes its enable run again even when it was
	/// already active.
	/// </summary>
	public void PrikaziDaSuCistiZubiIPustiZvuk(){
		efekatKadOpereZube.SetActive (false);
		animacijePranjeZuba.OpraoZube ();
		StartCoroutine ("ZvukKadSuDobroPraniZubi");
		efekatKadOpereZube.SetActive (true);
	}

	IEnumerator ZvukKadNijeOpraoZube(){
		yield return new WaitForSeconds (0.6f);
	}

	IEnumerator PustiIdlePranjeZuba(){
		yield return new WaitForSeconds (2.04f);
	}

	/// <summary>
	/// Returns false while any food piece is active; after that, it returns true only when cistoca
	/// has reached 35.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba(){
		if (DaLiSisaljka ()) {
			Debug.Log ("DaLiSisaljka");
			return false;
		}
		bool zavrsio = true;
		if (cistoca == 35) {
			zavrsio = true;
		} else {
			zavrsio = false;
		}
		return zavrsio;
	}

	/// <summary>
	/// Returns true if any food piece is active in the hierarchy; an empty array gives false.
	/// </summary>
	bool DaLiSisaljka(){
		bool imaKomadica = false;
		for (int i = 0; i < komadiciHrane.Length; i++) {
			if (komadiciHrane [i].activeInHierarchy) {
				imaKomadica = true;
			}
		}
		return imaKomadica;
	}

	/// <summary>
	/// Plays the idle hint animation on the tool the player should use next: the suction tool while
	/// food remains, otherwise the brush.
	/// </summary>
	public void AnimirajCetkicu(){
		if (DaLiSisaljka ()) {
			SisaljkaCelaTransform.gameObject.GetComponent<Animator> ().enabled = true;
			SisaljkaCelaTransform.gameObject.GetComponent<Animator> ().SetBool ("param", false);
		} else {
			CetkicaCelaTransform.gameObject.GetComponent<Animator> ().enabled = true;
			CetkicaCelaTransform.gameObject.GetComponent<Animator> ().SetBool ("param", false);
		}
	}

	/// <summary>
	/// Stops both tool animators and resets their child poses, so an interrupted animation leaves
	/// no offset on the held tool.
	/// </summary>
	public void ZavrsiAnimacijuCetkice(){
		kojiZvuk.ZaustaviJedanZvuk (184);
		CetkicaCelaTransform.gameObject.GetComponent<Animator> ().SetBool ("param", true);
		CetkicaCelaTransform.gameObject.GetComponent<Animator> ().enabled = false;
		SisaljkaCelaTransform.gameObject.GetComponent<Animator> ().SetBool ("param", true);
		SisaljkaCelaTransform.gameObject.GetComponent<Animator> ().enabled = false;
		SisaljkaCelaTransform.GetChild (0).transform.localPosition = new Vector3 (-0.0053f, 0.0265f, -0.0021f);
		SisaljkaCelaTransform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3 (-9.019f, 25.5979f, 8.2115f));
		CetkicaCelaTransform.GetChild (0).transform.localPosition = new Vector3 (0f, 0f, 0f);
		CetkicaCelaTransform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3 (350.981f, 25.5979f, 8.2115f));
	}

	/// <summary>
	/// Callers pass 3 s; the animation plays only if, by then, the teeth are still dirty and
	/// unfinished.
	/// </summary>
	IEnumerator AnimirajCetkicuEnum(float t){
		yield return new WaitForSeconds (t);
		if (prljaviSuMuZubi && !DaLiJeZavrsioPranjeZuba ()) {
			AnimirajCetkicu ();
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays constant during the loop
	/// and each index stays valid.
	/// </summary>
	void UnistiPenu(){
		if (drzacPene.childCount > 0) {
			for (int i = 0; i < drzacPene.childCount; i++) {
				Destroy (drzacPene.GetChild (i).gameObject);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first transform hit within 30 units, or an empty string when nothing
	/// is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit pogodak;
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (zrak, out pogodak, 30f)) {
			return pogodak.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Ignored while food remains. Each call adds 2, capped at 35, and the stain alpha is 1 -
	/// cistoca/35: cistoca 12 becomes 14, giving alpha 0.6. Since only every fifth hitting frame
	/// calls this, going from 12 to 35 takes 12 calls, or 60 hitting frames.
	/// </summary>
	void PogodjeniZubi(int pozicijaKojaJePogodjena){
		if (DaLiSisaljka ()) {
			return;
		}
		cistoca += 2;
		if (cistoca > 35) {
			cistoca = 35;
		}
		strokaMaterijal.SetColor ("_TintColor", new Color (pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1f - cistoca / 35f));
		GameObject.Find ("KontrolaEnergija").GetComponent<KontrolaEnergija> ().PodesiVrednostCistoceZuba (cistoca);
		// The coin reward for finishing brushing dirty teeth is paid once, when cistoca first
		// reaches 35.
		if (DaLiJeZavrsioPranjeZuba () && prljaviSuMuZubi) {
			if (!dodajNovcicPoslePranja) {
				dodajNovcicPoslePranja = true;
				DodajNovcice ();
			}
		}
	}

	/// <summary>
	/// Shows the coin effect and adds 10 coins.
	/// </summary>
	void DodajNovcice(){
		novcicEfekat.SetActive (true);
		kontrolaNovcica.PovecajBrojKoina (10);
	}
}
