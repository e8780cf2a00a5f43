/*
 * Lists the save slots with their last save time and loads a chosen one. Konstante.dialogActive
 * stays true while the dialog is enabled. A click counts only when press and release hit the same
 * HUD object. A hit on "SlotN" whose file exists stores N and opens the confirm dialog.
 * UcitajProgress then loads that slot and reloads the main scene only if Ucitaj reports success.
 */
using UnityEngine;
using System.IO;

// Dijalog 29: ucitavanje progresa iz snimljenog slota (Slot1, Slot2, ...) posle potvrde (AreYouSureToLoad ->
// UcitajProgress); glavna scena se ucitava ponovo sa ucitanim PlayerPrefs.
public class LoadGameEkran : MonoBehaviour {

	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public TextMesh[] tekstoviSlotova;
	private string rez2dKamera;
	private int izabraniSlot;

	void OnEnable()
	{
		Konstante.dialogActive = true;
		SaveLoadControll saveLoad = SaveLoad();
		for (int i = 0; i < tekstoviSlotova.Length; i++)
		{
			// Labels are 0-based and slots 1-based, so label 0 shows slot 1. Without
			// SaveLoadControll the empty path fails File.Exists and shows "-".
			string putanja = saveLoad != null ? saveLoad.Putanja(i + 1) : string.Empty;
			tekstoviSlotova[i].text = File.Exists(putanja) ? File.GetLastWriteTime(putanja).ToString("g") : "-";
		}
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	SaveLoadControll SaveLoad()
	{
		GameObject komunikacija = GameObject.Find("Komunikacija");
		return komunikacija != null ? komunikacija.GetComponent<SaveLoadControll>() : null;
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
			if (rez2dKamera == pom)
			{
				KlikNa2DObjekat(pom);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijaloge();
		}
		else if (imeObjekta.StartsWith("Slot"))
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			int slot;
			// "Slot2".Substring(4) gives "2", so slot 2. An unparsable suffix or a missing file
			// plays only the click sound.
			if (int.TryParse(imeObjekta.Substring(4), out slot) && SaveLoad() != null && File.Exists(SaveLoad().Putanja(slot)))
			{
				izabraniSlot = slot;
				kontrolaProtoka.AreYouSureDijalog();
			}
		}
	}

	public void UcitajProgress()
	{
		// izabraniSlot starts at 0, so this does nothing until a slot has been picked.
		if (SaveLoad() != null && izabraniSlot > 0 && SaveLoad().Ucitaj(izabraniSlot))
		{
			kontrolaProtoka.UcitajGlavnuScenuPonovo();
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// On a miss, both press and release return an empty string. They match, but the empty name
		// falls through both branches of KlikNa2DObjekat.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
