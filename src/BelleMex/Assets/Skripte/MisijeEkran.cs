/*
 * Runs the missions screen: on enable it refreshes the list through the static KontrolaZadataka
 * instance, and it returns to the previous room on Escape or on a tap.
 */
using UnityEngine;

// Ekran 14 (misije, KontrolaProtokaKrozEkrane.UpaliMisijeEkran): kad se upali osvezi spisak misija
// (KontrolaZadataka); xDugmeMisije ili back vraca u sobu iz koje je otvoren.
public class MisijeEkran : MonoBehaviour {

	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private string rez2dKamera;

	void OnEnable()
	{
		KontrolaZadataka.kontrolaMisija.PodesiMisije();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Only a press and a release that both land on xDugmeMisije count; every other object
			// is ignored here.
			if (rez2dKamera == "xDugmeMisije" && RaycastFunct2DCamera(Input.mousePosition) == rez2dKamera)
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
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
