using UnityEngine;

// Dijalog 6 (ljubimac spava, nema dovoljno dijamanata): probudi ga posle video reklame (VideoDugme) ili idi u
// shop za dijamante (ShopDugme; posle kupovine shop vraca na dijalog spavanja); xDugme zatvara.
public class SleepTajmerBezDijamanata : MonoBehaviour {

	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaEnergija energije;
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

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "VideoDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			GameObject komunikacija = GameObject.Find("Komunikacija");
			if (komunikacija != null)
			{
				komunikacija.SendMessage("PustiVideoReklame", "skipSleep");
			}
		}
		else if (imeObjekta == "ShopDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Konstante.vratiMeNaDijalogSpavanja = true;
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else if (imeObjekta == "xDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Zatvori();
		}
	}

	void Zatvori()
	{
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		kontrolaProtoka.UpaliZajednickoZaSobeZbogSpavanja();
	}

	public void OdgledaoVideoSkipSleep()
	{
		energije.TajmerJeNegativan();
		Zatvori();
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
