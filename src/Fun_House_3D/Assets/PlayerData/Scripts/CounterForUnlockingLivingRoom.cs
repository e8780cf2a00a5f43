/*
 * While enabled, shows an item-unlock countdown refreshed once a second and hides imeDela. It also
 * swaps the parent's box collider off and its capsule collider on. Disabling restores the
 * colliders and imeDela and stops the timer.
 */
using UnityEngine;
using UnityEngine.UI;


public class CounterForUnlockingLivingRoom : MonoBehaviour {

	public DecorDnevna decorScript;
	public DecorDnevnaInterfejs interfejsScript;
	public Text time;
	public Text diamonds;

	private int hour;
	private int min;
	private int sec;

	private BoxCollider boxColl;
	private CapsuleCollider capColl;

	public Image fill;
	public RectTransform rightPart;

	public GameObject imeDela;


	void OnEnable () {

		imeDela.SetActive (false);

		boxColl = transform.parent.GetComponent<BoxCollider> ();
		capColl = transform.parent.GetComponent<CapsuleCollider> ();

		boxColl.enabled = false;
		capColl.enabled = true;

		CheckTime ();

		InvokeRepeating ("CheckTime", 1, 1);
	}
	
	void OnDisable () {
		imeDela.SetActive (true);

		boxColl.enabled = true;
		capColl.enabled = false;

		CancelInvoke ("CheckTime");
	}
	
	void CheckTime () {

		float t = decorScript.GetRemainingTime ();
		float fullTime = decorScript.GetFullTime ();

		float percentage = 1 - (t / fullTime);
		 
		// A remaining time of -1 is treated as expiry and passed to the interface script instead
		// of being shown.
		if (t == -1) {

			interfejsScript.IstekloVremeOtkljucajItem ();

		} else {

			// Example: t = 3725 gives 1 h 2 m 5 s, shown as "01h 02m 05s". The diamond price is
			// then 3725/360 + 1 = 11.
			int time = Mathf.CeilToInt (t);

			hour = time / 3600;
			min = time / 60 % 60;
			sec = time % 60;

			if (hour >= 1)
				this.time.text = string.Format ("{0:00}h {1:00}m {2:00}s", hour, min, sec);
			else
				this.time.text = string.Format ("{0:00}m {1:00}s", min, sec);

			int temp_variables_for_diamonds = (int)(t / 360 + 1);
			diamonds.text = temp_variables_for_diamonds.ToString();
			decorScript.setDiamondPrice(temp_variables_for_diamonds);

			SetFill (percentage);
		}
	}

	void SetFill(float percentage){
		fill.fillAmount = percentage;

		// Moves the right edge with the fill: a percentage of 0 puts it at x = -54.45 and 1 puts
		// it at -19.81.
		float x = 34.64f * percentage - 54.45f;
		rightPart.localPosition = new Vector3 (x, rightPart.localPosition.y, rightPart.localPosition.z);

	}
}
