/*
 * Drives the save/load progress dialog. While it is enabled it marks a dialog as active and shows
 * the load button only when a saved game exists. Taps on named HUD colliders become save, load or
 * close actions through the screen flow controller. A tap counts only when the press and the
 * release hit the same object.
 */
using UnityEngine;

// Dijalog 17 (Settings -> ProgressSyncButton): snimi progres ili ucitaj snimljeni; ucitavanje je
// moguce samo kad postoji snimljen progres.
public class SaveLoadDijalog : MonoBehaviour {

	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject loadDugme;
	private string rez2dKamera;

	void OnEnable()
	{
		Konstante.dialogActive = true;
		OsveziPosleSnimanja();
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	public void OsveziPosleSnimanja()
	{
		loadDugme.SetActive(Konstante.imaSaveGame);
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			// If the finger slides off the button before release, the names differ and the tap is
			// dropped; two empty names match, but no branch handles an empty name.
			if (rez2dKamera == pom)
			{
				KlikNa2DObjekat(pom);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "SaveDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveGameEkran();
		}
		else if (imeObjekta == "LoadDugme" && Konstante.imaSaveGame)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliLoadGameEkran();
		}
		else if (imeObjekta == "xDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The ray is cast at most 30 units, and the name of the first collider it hits is
		// returned, or an empty string when nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
