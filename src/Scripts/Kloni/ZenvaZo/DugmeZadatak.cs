/*
 * Switches a task button between three looks by showing one of its children 3, 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DugmeZadatak : MonoBehaviour {

	/// <summary>
	/// The values match the integers that the int overload tests.
	/// </summary>
	public enum StanjeSlajderaDugme {
		Neaktivno = 1,
		TOGGLE_OFF = 2,
		Aktivno = 3,
	}

	public void SetujAktivnoStanje(StanjeSlajderaDugme stanje)
	{
		SetujAktivnoStanje((int)stanje);
	}

	/// <summary>
	/// State 1 shows child 3, state 2 shows child 0 and state 3 shows child 1, hiding the other
	/// two; child 2 is never touched, and other values change nothing.
	/// </summary>
	public void SetujAktivnoStanje(int stanje)
	{
		if(stanje == 1)
		{
			transform.GetChild(3).gameObject.SetActive(true);
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
		}
		else if(stanje == 2)
		{
			transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);
		}
		else if(stanje == 3)
		{
			transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
		}
	}
}
