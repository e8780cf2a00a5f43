/*
 * Runs a confirmation dialog for loading saved progress. Each frame, Update watches the left mouse
 * button and raycasts from the HUD camera to find the object under the pointer. It presses that
 * button's animation on mouse down and releases it on mouse up. A click counts only when press and
 * release hit the same object. Yes loads progress and then reopens the load screen, while the
 * close and No buttons only reopen it.
 */
using UnityEngine;

public class AreYouSureToLoad : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
			this.AnimacijaDugmeta(this.rez2dKamera, 0);
			return;
		}
		if (Input.GetMouseButtonUp(0))
		{
			string kliknutiObjekat = this.RaycastFunct2DCamera(Input.mousePosition);
			// Press and release must hit the same name, so dragging off a button before letting go
			// cancels the click.
			if (this.rez2dKamera == kliknutiObjekat)
			{
				this.KlikNa2DObjekat(kliknutiObjekat);
			}
			this.AnimacijaDugmeta(this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		if (imeObjekta == "xDugme")
		{
			this.kontrolaProtoka.UpaliLoadGameEkran();
			return;
		}
		if (imeObjekta == "YesDugme")
		{
			this.LoadGameSkripta.UcitajProgress();
			this.kontrolaProtoka.UpaliLoadGameEkran();
			return;
		}
		if (imeObjekta == "NoDugme")
		{
			this.kontrolaProtoka.UpaliLoadGameEkran();
		}
	}

	/// <summary>
	/// With on equal to 0, the name is stored in pom before its pressed flag is set. Any other
	/// value clears the flag on pom, so the release always targets the button that was pressed, not
	/// whatever is under the pointer now.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				return;
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	public Camera HudCamera;

	private string rez2dKamera;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public LoadGameEkran LoadGameSkripta;

	private string pom = string.Empty;
}
