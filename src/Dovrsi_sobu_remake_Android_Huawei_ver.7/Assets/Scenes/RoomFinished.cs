/*
 * Shows a notification after a room part finishes and opens that room when the notification is
 * clicked. RoomWillFinish schedules at most one notification per room and part, and a coroutine
 * waits before triggering spustiAnim. Update turns a press and release on the same HUD object into
 * a click. Awake clears the schedule keys and stops coroutines first.
 */
using UnityEngine;
using System.Collections;

public class RoomFinished : MonoBehaviour {

	private int roomToVisit;
	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private string rez2dKamera=string.Empty;
	private bool mozeKlik=true;

	public void RoomWillFinish(int room, float time, int part)
	{
		// Key pattern upgrade{room}part{part}: room 2, part 1 gives upgrade2part1. It is stored
		// through the PlayerPrefs wrapper.
		if (!PlayerPrefs.HasKey ("upgrade" + room.ToString () + "part" + part.ToString ())) 
		{
			PlayerPrefs.SetString ("upgrade" + room.ToString () + "part" + part.ToString (), "aaa");
			StartCoroutine (RoomDidFinish (room, time));
		}else{
			Debug.Log ("VEC JE ZAKAZAO NOTIFIKACIJU ZA TU SOBU!!!!!!!!!!");
		}
	}
	void OnDisable()
	{
	}
	private void DeleteKeys()
	{
		// Covers rooms and parts 0 to 3 only; keys outside that range survive a restart.
		for (int i = 0; i < 4; i++) 
		{
			for (int j = 0; j < 4; j++) 
			{
				PlayerPrefs.DeleteKey ("upgrade" + i.ToString () + "part" + j.ToString ());
			}
		}

	}
	IEnumerator RoomDidFinish(int room,float time)
	{
		Debug.Log ("ceka: " + time);
		yield return new WaitForSeconds (time);
		// When calls overlap, the coroutine that finishes last decides roomToVisit.
		roomToVisit = room;
		mozeKlik = true;
		this.GetComponent<Animator> ().SetTrigger ("spustiAnim");
	}
	void Awake()
	{
		DeleteKeys ();
		StopAllCoroutines ();
	}
	void Update()
	{

		if (Input.GetMouseButtonDown (0)&&mozeKlik)
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
		} else if (Input.GetMouseButtonUp (0)&&mozeKlik) 
		{
			string rez2dKamera1 = RaycastFunct2DCamera (Input.mousePosition);
			// A click needs press and release on the same object name. Two misses both give an
			// empty name, which KlikNa2DObjekat ignores.
			if (rez2dKamera == rez2dKamera1) {
				KlikNa2DObjekat (rez2dKamera1);
			}
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "SobaNotifikacija") 
		{
			// Clicks stay off until another notification arrives. roomToVisit 0 to 3 picks the
			// room; before any notification it is 0.
			mozeKlik = false;
			if (roomToVisit == 0) 
			{
				kontrolaProtoka.UpaliDecorSobuDnevnu ();

			}
			else if (roomToVisit == 1) 
			{
				kontrolaProtoka.UpaliDecorSobuKuhinju();
			}
			else if (roomToVisit == 2) 
			{
				kontrolaProtoka.UpaliDecorSobuKupatilo();
			}
			else if (roomToVisit == 3) 
			{
				kontrolaProtoka.UpaliDecorSobuSpavacu();
			}
		}
	}
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitie;
		Ray ray=HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		// This calls the program's Physics wrapper, so casts report no hit while Konstante blocks
		// clicks.
		if (Physics.Raycast (ray, out hitie, 30f)) 
		{
			return hitie.transform.name;
		} 
		return string.Empty;
	}

}
