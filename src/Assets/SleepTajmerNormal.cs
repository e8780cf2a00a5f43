/*
 * Handles the sleeping-pet dialog. Taps on named HUD colliders spend diamonds to wake the pet,
 * request a video whose completion reaches OdgledaoVideoSkipSleep, or close the dialog, and Escape
 * also closes it. Waking calls the energy controller's TajmerJeNegativan and then takes the same
 * close path. KlikNa2DObjekat is virtual so a subclass can handle its own buttons first.
 */
using UnityEngine;

// Dijalog 5 (ljubimac spava, igrac ima dovoljno dijamanata): probudi ga za dijamante (BudiDugme) ili posle
// video reklame (VideoDugme -> Komunikacija.OdgledaoVideoReklame -> OdgledaoVideoSkipSleep); xDugme zatvara.
public class SleepTajmerNormal : MonoBehaviour {

	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaEnergija energije;
	public CoinsKontroler coinsKontroler;
	private string rez2dKamera;

	void OnEnable()
	{
		Konstante.dialogActive = true;
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Zatvori();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == pom)
			{
				KlikNa2DObjekat(pom);
			}
		}
	}

	protected virtual void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "BudiDugme")
		{
			// The check and the charge happen in one call; when it fails, the dialog for a player
			// without enough diamonds is opened instead.
			if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.brojDijamanataZaBudjenje))
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				Probudi();
			}
			else
			{
				kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta();
			}
		}
		else if (imeObjekta == "VideoDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			GameObject komunikacija = GameObject.Find("Komunikacija");
			if (komunikacija != null)
			{
				komunikacija.SendMessage("PustiVideoReklame", "skipSleep");
			}
		}
		else if (imeObjekta == "xDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Zatvori();
		}
	}

	void Zatvori()
	{
		// Dialogs are turned off without their animation before the shared room elements are
		// restored for the sleep state.
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		kontrolaProtoka.UpaliZajednickoZaSobeZbogSpavanja();
	}

	void Probudi()
	{
		energije.TajmerJeNegativan();
		Zatvori();
	}

	public void OdgledaoVideoSkipSleep()
	{
		Probudi();
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
