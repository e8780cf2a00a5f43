/*
 * Runs a drawer panel seen through HUDCamera. Raycasts from that camera turn a press and a release
 * on the same named object into a click, which either closes the drawer or goes to the
 * SettingsScreenController on this object. Enabling it sets Konstante.drawerActive, loads the
 * saved avatar name and blocks clicks for the animation time. Exit saves the name, plays the
 * closing animation on the grandparent Animator and then deactivates the object, so OnDisable
 * clears the flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Drawer : MonoBehaviour
{
	/// <summary>
	/// Set in OnEnable and handed out by returnInstance, so it refers to the drawer enabled most
	/// recently; disabling does not clear it.
	/// </summary>
	public static Drawer drawerInstance;

	public Camera HUDCamera;

	public GameObject promoCodes;

	public GameObject promoCodesText;

	/// <summary>
	/// False while the opening or closing animation runs: Update sets it once trajanjeAnimacije
	/// seconds have passed, and ExitCoroutine clears it.
	/// </summary>
	private bool OmogucenKlik;

	private float vreme;

	private float trajanjeAnimacije = 0.5f;

	public GameObject canvasScroll;

	public InputField input;

	private Vector3 PozicijaMisPocetna;

	private Vector3 PozicijaMisKrajnja;

	/// <summary>
	/// Name hit by the press, or empty when the press hit nothing, in which case the release is
	/// ignored.
	/// </summary>
	private string rez2dKamera;

	private string pom = string.Empty;

	public static Drawer returnInstance()
	{
		return drawerInstance;
	}

	private void OnEnable()
	{
		Konstante.drawerActive = true;
		drawerInstance = this;
		if (canvasScroll != null)
		{
			canvasScroll.GetComponent<Canvas>().worldCamera = HUDCamera;
		}
		OmogucenKlik = false;
		// Clicks unlock half a second after enabling, once the opening animation has had time to
		// play.
		vreme = Time.time + trajanjeAnimacije;
		input.text = PlayerPrefs.GetString("imeAvatara", "Anna");
	}

	private void OnDisable()
	{
		Konstante.drawerActive = false;
	}

	private void Update()
	{
		if (!OmogucenKlik && vreme < Time.time)
		{
			vreme = Time.time + trajanjeAnimacije;
			rez2dKamera = string.Empty;
			OmogucenKlik = true;
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When Konstante.Chartboost is set, Escape only sends SkloniChartboost to
			// Komunikacija. Otherwise it closes the drawer, but not while a dialog is open or
			// clicks are still locked.
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (!Konstante.dialogActive && OmogucenKlik)
			{
				Exit();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == string.Empty)
			{
				return;
			}
			if (OmogucenKlik)
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKrajnji = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == string.Empty)
			{
				return;
			}
			if (OmogucenKlik)
			{
				// A click counts only when press and release hit the same named object, but the
				// pressed look is released either way.
				if (rez2dKamera == rez2dKrajnji)
				{
					KlikNa2DObjekat(rez2dKrajnji);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	public void Restart()
	{
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "IspredGlavneKamere")
		{
			Exit();
		}
		else if (imeObjekta == "ChangeNameButton")
		{
			Debug.Log("ChangeNameButton");
		}
		else if (imeObjekta == "xButton")
		{
			Exit();
			Debug.Log("xButton");
		}
		else
		{
        // Any other name goes to the SettingsScreenController, which has to be on this same
        // object.
        base.transform.GetComponent<SettingsScreenController>().KlikNa2DObjekat(imeObjekta);
		}
	}

	public void PaliDrawer()
	{
	}

	public void UgasiDrawer()
	{
		Exit();
	}

	private void CheckCode(string code)
	{
		if (code == "otkljucajsve")
		{
			Konstante.level = 100;
			GameObject.Find("ItemsContoller").GetComponent<ItemsControllScript>().UnlockAllElementsForTesting();
		}
		else if (code == "dajpare")
		{
			GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(10000);
			GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(10000);
		}
	}

	private void Exit()
	{
		GameObject.Find("AnimationKontroler").SendMessage("PustiIdle", "fbClose");
		// An empty name falls back to Anna, written both to PlayerPrefs and back into the field.
		if (input.text.ToString() == string.Empty)
		{
			PlayerPrefs.SetString("imeAvatara", "Anna");
			input.text = "Anna";
		}
		else
		{
			PlayerPrefs.SetString("imeAvatara", input.text.ToString());
		}
		// Stopping by name first means a second Exit restarts the closing sequence instead of
		// running two at once.
		StopCoroutine("ExitCoroutine");
		StartCoroutine("ExitCoroutine");
	}

	private IEnumerator ExitCoroutine()
	{
		OmogucenKlik = false;
		// Param 2 drives the closing state, and resetting it to 0 after the wait leaves the
		// Animator ready for the next opening.
		base.transform.parent.parent.GetComponent<Animator>().SetInteger("param", 2);
		yield return new WaitForSeconds(trajanjeAnimacije);
		base.transform.parent.parent.GetComponent<Animator>().SetInteger("param", 0);
		// Deactivating runs OnDisable, which clears Konstante.drawerActive.
		base.gameObject.SetActive(value: false);
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			// The pressed name is kept in pom, so the release call (on 1) un-presses that object
			// whatever arg it gets. GameObject.Find sees only active objects, hence the null
			// checks.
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
		Ray ray = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Hits count only within 30 units, and the hit transform's name is the result; an empty
		// string means nothing was hit.
		if (Physics.Raycast(ray, out RaycastHit hitInfo, 30f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
