/*
 * Shows a box that leads to a video offer. On enable the box is hidden, clicks are unblocked, and
 * a coroutine asks Komunikacija three times to check for video ads. One second after each request,
 * the box is shown only if Konstante.imaVideoReklame is set. Clicking the box through the main
 * camera plays a delayed sound and opens the video dialog, with blokirajKlik holding off repeat
 * clicks for 1.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoveVideoReklame : MonoBehaviour
{
	private void OnEnable()
	{
		this.kovceg.SetActive(false);
		this.blokirajKlik = false;
		this.ProveriVideoZaKovceg();
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.rez3dKamera = this.RaycastFunct3DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string text = this.RaycastFunct3DCamera(Input.mousePosition);
			if (this.rez3dKamera == text)
			{
				// The first branch needs no active dialog and no pending click. The second allows
				// the click during a dialog only if the avatar sleeps and no rate dialog is
				// visible.
				if (this.rez3dKamera == "Box_animacija" && !this.blokirajKlik && !Konstante.dialogActive)
				{
					this.blokirajKlik = true;
					this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(19, 0.3f);
					base.StartCoroutine("PustiVideo");
				}
				else if (this.rez3dKamera == "Box_animacija" && Konstante.spavaAvatar && !this.RateAktivan())
				{
					this.blokirajKlik = true;
					this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(19, 0.3f);
					base.StartCoroutine("PustiVideo");
				}
			}
		}
	}

	/// <summary>
	/// True when any rate dialog is active in the hierarchy; an empty array gives false.
	/// </summary>
	private bool RateAktivan()
	{
		bool result = false;
		for (int i = 0; i < this.rateDijalozi.Length; i++)
		{
			if (this.rateDijalozi[i].activeInHierarchy)
			{
				result = true;
			}
		}
		return result;
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		// Uses the main camera rather than a HUD camera, so it hits scene objects.
		if (Physics.Raycast(this.mainCam.ScreenPointToRay(tach + Vector3.forward * 4.71f), out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	private IEnumerator PustiVideo()
	{
		Debug.Log("PustiVideo");
		// Records in PlayerPrefs that the box was clicked, and tags the video location before the
		// dialog opens.
		PlayerPrefs.SetString("kliknuoPrviPutNaKutiju", "aaa");
		WatchVideoAwesome.lokacijaVideo = "kutija";
		this.kontrolaProtoka.UpaliNoviWatchVideoAwesomeDijalog();
		yield return new WaitForSeconds(1.2f);
		this.blokirajKlik = false;
		yield break;
	}

	private void ProveriVideoZaKovceg()
	{
		base.StartCoroutine("ProveriZaKovceg");
	}

	/// <summary>
	/// Requests go out at 1, 4 and 7 s, and the box is shown or hidden at 2, 5 and 8 s from the
	/// latest flag. test is always false, so only the flag decides.
	/// </summary>
	private IEnumerator ProveriZaKovceg()
	{
		bool test = false;
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
		}
		yield return new WaitForSeconds(1f);
		if (Konstante.imaVideoReklame || test)
		{
			this.kovceg.SetActive(true);
		}
		else
		{
			this.kovceg.SetActive(false);
		}
		yield return new WaitForSeconds(2f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
		}
		yield return new WaitForSeconds(1f);
		if (Konstante.imaVideoReklame || test)
		{
			this.kovceg.SetActive(true);
		}
		else
		{
			this.kovceg.SetActive(false);
		}
		yield return new WaitForSeconds(2f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
		}
		yield return new WaitForSeconds(1f);
		if (Konstante.imaVideoReklame || test)
		{
			this.kovceg.SetActive(true);
		}
		else
		{
			this.kovceg.SetActive(false);
		}
		yield break;
	}

	public void ProveriBrojPrikazanihKovcega()
	{
	}

	public Camera mainCam;

	public GameObject kovceg;

	private string rez3dKamera = string.Empty;

	public KutijaKontrola kutija;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kojiZvuk;

	private bool blokirajKlik;

	public GameObject[] rateDijalozi;
}
