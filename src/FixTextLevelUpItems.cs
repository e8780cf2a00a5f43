/*
 * Breaks a TextMesh label into two rows when it is longer than a width that depends on the
 * language, once, on the first enable; only one break is ever added.
 */
using UnityEngine;
using System.Collections;

public class FixTextLevelUpItems : MonoBehaviour {

	bool oncepertext = true;
	int MaxCharNoInOneRow = 19;//svi znakovi izuzev  m = 19	

	void OnEnable(){
		
		if (oncepertext) {
			oncepertext = false;
			AdjustTextFunct ();
		}
	}

	void Update () {

	}

	IEnumerator AdjustText() {
		
		yield return new WaitForSeconds(0.2f);
		AdjustTextFunct ();
	}

	public void AdjustTextFunct(){

		if (PlayerPrefs.GetString ("jezik", "Engleski").Equals ("Spanski")) {
			MaxCharNoInOneRow = 20;
		}
		bool words = false;
		char[] chars = GetComponent<TextMesh> ().text.ToCharArray ();
		if (chars.Length > MaxCharNoInOneRow) {
			// Takes the rightmost space at or before index MaxCharNoInOneRow: 25 chars with a
			// space at 15 gives chars 0–14, a newline, then chars 16 on, with the space dropped.
			// With no space, the text is hard cut after 19 (or 20) chars and a hyphen is added.
			for (int n = MaxCharNoInOneRow; n > -1; n--) {
				if (chars [n].Equals (' ') && !words) {
					words = true;
					string s1 = GetComponent<TextMesh> ().text.Substring (0, n);
					string s2 = GetComponent<TextMesh> ().text.Substring (n + 1);
					GetComponent<TextMesh> ().text = s1 + "\n" + s2;
				} 
			}
		}
		if (!words && chars.Length > MaxCharNoInOneRow) {
			string s1 = GetComponent<TextMesh>().text.Substring(0,MaxCharNoInOneRow);
			string s2 = GetComponent<TextMesh>().text.Substring(MaxCharNoInOneRow);
			GetComponent<TextMesh>().text = s1+"-\n"+s2;
		}
	}
}
