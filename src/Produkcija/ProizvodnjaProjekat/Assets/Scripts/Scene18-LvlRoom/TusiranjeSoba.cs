/*
 * Runs the shower room. Dragging SapunCeoTransform over the character spawns foam under drzacPene,
 * and dragging TusCeoTransform turns on vodaTus; rinsing counts as finished when no foam children
 * remain. Update moves whichever tool is held, turns presses and releases into actions through
 * raycasts from HudCamera and MainCamera, and grants each coin reward once per enable. PoceoSapun
 * and PoceoTus mark the held tool, nasapunjan records that foam remained after soaping, and washed
 * stops the hint hands after a finished rinse. The hint hands cycle on a coroutine between
 * presses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TusiranjeSoba : MonoBehaviour
{
	/// <summary>
	/// Foam spawns only while SapunCeoTransform's y lies strictly between minVisinaPena and
	/// maxVisinaPena, and its x between −4.5 and 4.5.
	/// </summary>
	private float maxVisinaPena = -3.5f;

	private float minVisinaPena = -22f;

	private float granica = 0.5f;

	public DressCharacter dressCharacter;

	public GameObject kapa;

	/// <summary>
	/// Raises the soap reward threshold from more than 20 foam blobs to more than 35.
	/// </summary>
	public bool velikoKuceTusiranje;

	public Camera HudCamera;

	public Camera MainCamera;

	public PodesavanjeModela podModel;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaAnimacija animacije;

	public KontrolaEnergija energije;

	public KontrolaZvuka kontrolaZvuka;

	public ScreenShotKontroler screenShootKontroler;

	public Animator strelicaAnim;

	public Transform SapunCeoTransform;

	public GameObject senkaSundjer;

	public GameObject[] penaPrefab;

	public GameObject vodaTus;

	public Transform drzacPene;

	public Transform TusCeoTransform;

	public Transform pozicijaUsta;

	/// <summary>
	/// Set in OnEnable when cleanliness energy is below 10; no coin reward is given unless it is
	/// true.
	/// </summary>
	private bool prljavJe;

	/// <summary>
	/// Counts frames the tool spends inside the foam area; every tenth such frame may spawn a blob.
	/// </summary>
	private int brojac;

	private bool dodatiNovcicZaTusiranje;

	/// <summary>
	/// True once a press on empty space has been held for 0.3 seconds; its release then ends the
	/// head follow instead of counting as a tap.
	/// </summary>
	private bool pratiGlavom;

	private bool dodajNovciceZaSapun;

	public GameObject novcicEfekat;

	public CoinsKontroler kontrolaNovcica;

	public GameObject Hand1;

	public GameObject Hand2;

	/// <summary>
	/// Set by a finished rinse, after which ActivateHand shows no more hints for this enable.
	/// </summary>
	private bool washed;

	private string rez2dKamera;

	private string rez3dKamera;

	private bool activateHand = false;

	private bool drziPristisnuto;

	private bool OnemoguciKlik;

	private bool PoceoSapun;

	private bool PoceoTus;

	/// <summary>
	/// True while the tool is outside the foam area, which selects the rotation used there.
	/// </summary>
	private bool SundjerVan;

	private Vector3 PozicijaMisPocetna;

	private Vector3 PozicijaMisKrajnja;

	private Vector3 PozicijaKlika;

	private Vector3 pocetnaPozSapun;

	private Vector3 pocetnaPozTus;

	private bool nasapunjan;

	private float Sirina;

	private Quaternion pocetRot;

	private float brzinaKretanja;

	private bool prekoGranice;

	private bool velikaJe;

	/// <summary>
	/// Delay before a hint reappears: 5 seconds the first time, 11 after that.
	/// </summary>
	private float timeStep = 5f;

	private string pom = string.Empty;

	private void UpaliBlinkanjeStrelice()
	{
		strelicaAnim.SetBool("treperiDugme", true);
	}

	public bool VratiDaLiJensapunjan()
	{
		return nasapunjan;
	}

	private void PodesiModel()
	{
		podModel.PodesiModelTusiranje();
	}

	private void OnEnable()
	{
		kapa.SetActive(true);
		novcicEfekat.SetActive(false);
		dressCharacter.DisableAllEllements();
		// Build index 18 gets the adult outfit and, through velikaJe, the smaller foam sizes.
		if (SceneManager.GetActiveScene().buildIndex == 18)
		{
			velikaJe = true;
			dressCharacter.PodesiStandardniOutfitAdult();
		}
		washed = false;
		DeactivateHands();
		// Hint hands appear after the scheduled delay, and any press stops them.
		StartCoroutine("ScheduleHandActivation");
		dodatiNovcicZaTusiranje = false;
		dodajNovciceZaSapun = false;
		senkaSundjer.SetActive(true);
		PoceoSapun = false;
		PoceoTus = false;
		vodaTus.SetActive(false);
		nasapunjan = false;
		SundjerVan = false;
		RenderSettings.ambientLight = Color.white;
		PodesiModel();
		// Home positions of both tools are captured so that releases and OnDisable can put them
		// back.
		pocetnaPozSapun = SapunCeoTransform.position;
		pocetRot = SapunCeoTransform.rotation;
		pocetnaPozTus = TusCeoTransform.position;
		animacije.PustiIdle("tusiranjeSoba");
		// Cleanliness below 10 makes the coin rewards available; at 10 or above none are given.
		if (energije.VratiEnergijuCistoce() < 10)
		{
			prljavJe = true;
		}
		else
		{
			prljavJe = false;
		}
	}

	private void OnDisable()
	{
		kapa.SetActive(false);
		dressCharacter.GetActiveData();
		if (drzacPene != null)
		{
			if (drzacPene.childCount > 0)
			{
				// Destroy takes effect at the end of the frame, so childCount stays fixed during
				// the loop and every blob is removed.
				for (int i = 0; i < drzacPene.childCount; i++)
				{
					if (drzacPene.GetChild(i) != null)
					{
						UnityEngine.Object.Destroy(drzacPene.GetChild(i).gameObject);
					}
				}
			}
		}
		else
		{
			nasapunjan = false;
		}
		// Tools return to their home positions so the next enable starts from them.
		SapunCeoTransform.position = pocetnaPozSapun;
		SapunCeoTransform.rotation = pocetRot;
		TusCeoTransform.position = pocetnaPozTus;
	}

	private void Start()
	{
		Sirina = Screen.width;
	}

	private void Update()
	{
		if (PoceoSapun)
		{
			Vector3 position = SapunCeoTransform.position;
			// The cursor is projected at a fixed depth and the tool is placed at a fixed z, so it
			// only moves in x and y.
			Vector3 pozicijaMisa = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 86.38271f));
			float x = pozicijaMisa.x;
			float y = pozicijaMisa.y;
			SapunCeoTransform.position = new Vector3(x, y, 66.29999f);
			Quaternion rotation = Quaternion.Euler(90f, 45f, 0f);
			// Target pose is one rotation outside the foam area and another on each side of x = 1.
			// A Lerp of 0.1 per frame eases the tool toward it.
			if (SundjerVan)
			{
				rotation = Quaternion.Euler(348.6f, 191.2015f, 90.00001f);
			}
			else if (SapunCeoTransform.position.x < 1f)
			{
				rotation = Quaternion.Euler(349.7001f, 199.9f, 102.6f);
			}
			else
			{
				rotation = Quaternion.Euler(341.4028f, 149.5203f, 98.85759f);
			}
			SapunCeoTransform.rotation = Quaternion.Lerp(SapunCeoTransform.rotation, rotation, 0.1f);
			// Rough speed from this frame's displacement. Only its being above zero matters, so
			// foam appears only while the tool is moving.
			brzinaKretanja = 0.05f * Vector3.Distance(SapunCeoTransform.position, position) / Time.deltaTime;
			if (SapunCeoTransform.position.x > -4.5f && SapunCeoTransform.position.x < 4.5f && SapunCeoTransform.position.y > minVisinaPena && SapunCeoTransform.position.y < maxVisinaPena)
			{
				brojac++;
				// Example: 30 frames inside the area reach counts 10, 20 and 30, giving at most
				// three blobs. drzacPene never gets past 100 children.
				if (brojac % 10 == 0 && brzinaKretanja > 0f && drzacPene.childCount < 100)
				{
					SundjerVan = false;
					// Random.Range with ints excludes the upper bound, so one of the first four
					// prefabs is chosen.
					GameObject prefabPene = penaPrefab[UnityEngine.Random.Range(0, 4)];
					GameObject novaPena = UnityEngine.Object.Instantiate(prefabPene, new Vector3(SapunCeoTransform.position.x, SapunCeoTransform.position.y, drzacPene.position.z), rotation);
					novaPena.transform.parent = drzacPene;
					// Each new blob is moved 8 units below the tool and placed at drzacPene's z.
					novaPena.transform.position = new Vector3(novaPena.transform.position.x, novaPena.transform.position.y - 8f, drzacPene.transform.position.z);
					float velicinaPene;
					if (velikaJe)
					{
						velicinaPene = UnityEngine.Random.Range(1.5f, 2.5f);
					}
					else
					{
						velicinaPene = UnityEngine.Random.Range(3.5f, 4.5f);
					}
					novaPena.transform.GetChild(0).localScale = new Vector3(velicinaPene, velicinaPene, velicinaPene);
					// Sound 156 loops while foam is being made; leaving the area or releasing
					// stops it.
					kontrolaZvuka.PustiLoop(156);
				}
			}
			else
			{
        			SundjerVan = true;
				kontrolaZvuka.ZaustaviJedanZvuk(156);
			}
		}
		else if (PoceoTus)
		{
			Vector3 pozicijaTusa = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 124.9336f));
			float x2 = pozicijaTusa.x;
			// The shower follows the cursor but stays within x −6..6 and y −3..3 at a fixed z.
			x2 = Mathf.Clamp(x2, -6f, 6f);
			float y2 = pozicijaTusa.y;
			y2 = Mathf.Clamp(y2, -3f, 3f);
			TusCeoTransform.position = new Vector3(x2, y2, 108.3f);
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When Konstante.Chartboost is set, Escape sends SkloniChartboost. Otherwise it closes
			// the share screen if that is showing, and failing both it leaves for the bathroom
			// room.
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (GameObject.Find("7ShareSlikeEkran") != null && GameObject.Find("7ShareSlikeEkran").activeInHierarchy)
			{
				if (GameObject.Find("TakeScreenShotDrugeScene") != null)
				{
					GameObject.Find("TakeScreenShotDrugeScene").SendMessage("UgasiShareEkran", "dsds");
				}
			}
			else
			{
				UpaliKupatiloSobu();
			}
		}
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			// Any press hides the hint hands and stops their schedule; the release starts it
			// again.
			DeactivateHandAndStopSchedule();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// HUD buttons come first, and 3D objects are checked only when the HUD ray hit
			// nothing.
			if (rez2dKamera == string.Empty)
			{
				if (rez3dKamera == "Sapunce")
				{
					// The start pose is captured again on grab, so the release returns the tool to
					// where it was taken from.
					pocetnaPozSapun = SapunCeoTransform.position;
					pocetRot = SapunCeoTransform.rotation;
					kontrolaZvuka.ZaustaviSveZvuke();
					PoceoSapun = true;
					PoceoSapunF();
				}
				else if (rez3dKamera == "TUSSS")
				{
					pocetnaPozTus = TusCeoTransform.position;
					kontrolaZvuka.ZaustaviSveZvuke();
					PoceoTus = true;
					PranjeKrece();
					vodaTus.SetActive(true);
					kontrolaZvuka.PustiLoop(157);
				}
				else if (rez3dKamera == string.Empty && !nasapunjan)
				{
					StartCoroutine("CekajPaPokreniPratiGlavom");
					drziPristisnuto = true;
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			StartCoroutine("ScheduleHandActivation");
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKrajnji = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKrajnji = RaycastFunct3DCamera(Input.mousePosition);
			if (drziPristisnuto)
			{
				drziPristisnuto = false;
			}
			if (rez2dKamera == string.Empty)
			{
				if (PoceoSapun)
				{
					PoceoSapun = false;
					senkaSundjer.SetActive(true);
					SapunCeoTransform.position = pocetnaPozSapun;
					SapunCeoTransform.rotation = pocetRot;
					// Any foam left marks the character as soaped, which a rinse needs before it
					// can count as a wash.
					if (drzacPene.childCount > 0)
					{
						nasapunjan = true;
					}
					kontrolaZvuka.ZaustaviJedanZvuk(156);
					CancelInvoke("ProveriSapunZa4Sek");
					animacije.ResetujIdleBrojace();
					animacije.PustiIdle("Zavrsio Sapun");
				}
				else if (PoceoTus)
				{
					PoceoTus = false;
					PodesiModel();
					TusCeoTransform.position = pocetnaPozTus;
					vodaTus.SetActive(false);
					kontrolaZvuka.ZaustaviJedanZvuk(157);
					kontrolaZvuka.ZaustaviJedanZvuk(158);
					// It counts as washed only when every blob is gone after soaping; otherwise
					// the rinse simply stops.
					if (drzacPene.childCount <= 0 && nasapunjan)
					{
						nasapunjan = false;
						PranjeOpran();
					}
					else
					{
						PranjeStao();
					}
				}
				else if (pratiGlavom)
				{
					Debug.Log("kraj pratiGlavom");
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}
				else if (rez3dKamera == rez3dKrajnji)
				{
					Debug.Log("Poziva klik na 3d objekat");
					KlikNa3DObjekat(rez3dKrajnji);
				}
			}
			else
			{
				if (rez2dKamera == rez2dKrajnji)
				{
					KlikNa2DObjekat(rez2dKrajnji);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
		if (drziPristisnuto)
		{
			// The cursor's offset from the mouth, divided by 1.5, steers the head. For example, a
			// cursor 3 units right of the mouth sends 2 to PratiPrstVod.
			Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 pozicijaMisaHud = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 117.5f));
			Vector2 pozMis = new Vector2(pozicijaMisaHud.x, pozicijaMisaHud.y);
			Debug.Log("pozUsta : " + pozUsta.x);
			Debug.Log("pozMis : " + pozMis.x);
			float razlikaX = pozMis.x - pozUsta.x;
			float razlikaY = pozMis.y - pozUsta.y;
			Debug.Log("X: " + razlikaX);
			Debug.Log("Y: " + razlikaY);
			animacije.PratiPrstVod(razlikaX / 1.5f);
			animacije.PratiPrstUsp(razlikaY / 1.5f);
		}
		else if (PoceoTus)
		{
			// Shower reward, once per enable: all foam gone, the character was soaped, and it was
			// dirty.
			if (drzacPene.childCount <= 0 && prljavJe && nasapunjan && !dodatiNovcicZaTusiranje)
			{
				dodatiNovcicZaTusiranje = true;
				DodajNovcice();
			}
		}
		else if (PoceoSapun)
		{
			// Soap reward, once per enable: the foam count passes the threshold while the
			// character is dirty.
			if (velikoKuceTusiranje)
			{
				if (drzacPene.childCount > 35 && prljavJe && !dodajNovciceZaSapun)
				{
					dodajNovciceZaSapun = true;
					DodajNovcice();
				}
			}
			else if (drzacPene.childCount > 20 && prljavJe && !dodajNovciceZaSapun)
			{
				dodajNovciceZaSapun = true;
				DodajNovcice();
			}
		}
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
		if (!Konstante.zabranaKlika)
		{
			// The head reacts to taps only when no foam is present and Konstante.zabranaKlika is
			// off.
			if (imeObjekta == "GlavaColider" && drzacPene.childCount == 0)
			{
				Debug.Log("Poziva KlikNaGlavu");
				animacije.KlikNaGlavu();
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "CloseDuggme")
		{
			UpaliKupatiloSobu();
		}
		else if (imeObjekta == "ScreenshotDugme")
		{
			animacije.PustiIdle(string.Empty);
			kontrolaZvuka.PustiZvukInterface(1);
			screenShootKontroler.Slikaj();
		}
	}

	private void PoceoSapunF()
	{
		senkaSundjer.SetActive(false);
		animacije.TrljaSapunom();
	}

	private void PranjeKrece()
	{
		animacije.TusiraSe();
		energije.KrecePranje();
	}

	private void PranjeStao()
	{
		Debug.Log("PrekinuoTusiranjeIliSapunjanje");
		animacije.PrekinuoTusiranjeIliSapunjanje();
		energije.StaoPranje();
	}

	private void PranjeOpran()
	{
		UpaliBlinkanjeStrelice();
		Debug.Log("PranjeOpran");
		animacije.KadSeOkupa();
		energije.Opran();
		washed = true;
		DeactivateHands();
	}

	private void DodajNovcice()
	{
		// Shows the coin effect and adds 10 coins; callers guard it with their own once-only
		// flags.
		novcicEfekat.SetActive(true);
		kontrolaNovcica.PovecajBrojKoina(10);
	}

	private void UpaliKupatiloSobu()
	{
		// Komunikacija gets exit_shower only if that object exists in the scene.
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().Reklame("exit_shower");
		}
		kontrolaZvuka.ZaustaviSveZvuke();
		kontrolaZvuka.PustiZvukInterface(0);
		kontrolaProtoka.UpaliSobuKupatilo();
	}

	private void ActivateHand()
	{
		// Hand2 is shown when the shower object is active and the character is soaped, Hand1
		// otherwise, and neither after a wash.
		if (!washed)
		{
			if (TusCeoTransform.gameObject.activeInHierarchy && nasapunjan)
			{
				ActivateHand2();
			}
			else
			{
				ActivateHand1();
			}
		}
	}

	private void DeactivateHands()
	{
		Hand1.SetActive(false);
		Hand2.SetActive(false);
	}

	private void ActivateHand1()
	{
		Hand1.SetActive(true);
	}

	private void ActivateHand2()
	{
		Hand2.SetActive(true);
	}

	/// <summary>
	/// Timeline: the first hint comes after 5 seconds; each hint then stays 7 seconds and returns
	/// 11 seconds after hiding, until the coroutine is stopped.
	/// </summary>
	private IEnumerator ScheduleHandActivation()
	{
		timeStep = 5f;
		yield return new WaitForSeconds(timeStep);
		timeStep = 11f;
		ActivateHand();
		while (true)
		{
			yield return new WaitForSeconds(7f);
			DeactivateHands();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
	}

	private void DeactivateHandAndStopSchedule()
	{
		DeactivateHands();
		StopCoroutine("ScheduleHandActivation");
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", value: true);
			}
		}
		else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", value: false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		// Hits count only within 30 units, and the hit transform's name is returned, or empty when
		// nothing was hit.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out RaycastHit hitInfo, 30f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// This main-camera ray has no distance limit.
		if (Physics.Raycast(ray, out RaycastHit hitInfo))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}

	private IEnumerator CekajPaPokreniPratiGlavom()
	{
		// The press has to last 0.3 seconds. A release before then clears drziPristisnuto, and
		// pratiGlavom stays false.
		yield return new WaitForSeconds(0.3f);
		if (drziPristisnuto)
		{
			pratiGlavom = true;
			animacije.ZaustaviCekanje(0);
			// The value passed to PustiAnimZaPracenjePrstom depends on whether Konstante.gladanJe
			// or Konstante.smorenJe is set.
			if (Konstante.gladanJe)
			{
				animacije.PustiAnimZaPracenjePrstom(500);
			}
			else if (Konstante.smorenJe)
			{
				animacije.PustiAnimZaPracenjePrstom(300);
			}
			else
			{
				animacije.PustiAnimZaPracenjePrstom(200);
			}
			Debug.Log("Drzi Pritisnuto na Prazno");
		}
	}
}
