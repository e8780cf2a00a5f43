/*
 * Each time it is enabled, moves this object to one of three local positions picked by
 * MedjuScenaLoader.numberForSplash. It then turns on only the child whose index matches the
 * language stored under the "jezik" PlayerPrefs key.
 */
using UnityEngine;

public class SetApropriateLogo : MonoBehaviour {

	string[] ImenaLok = new string[26]{ "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };

	// Use this for initialization
	void OnEnable () {

		if (MedjuScenaLoader.numberForSplash == 1) {
			transform.localPosition = new Vector3 (1.47f, 6.85f, 10.94087f);
		}else if (MedjuScenaLoader.numberForSplash == 2) {
			transform.localPosition = new Vector3 (-2.013f, 6.027f, 10.94087f);
		}  else {
			transform.localPosition = new Vector3 (0.06f, 7.29f, 10.94087f);
		}

		// A saved language not listed below, or a missing key, keeps child 0.
		int jezik = 0;

		string abc = PlayerPrefs.GetString ("jezik");

		if (abc == "Arapski") {

			jezik = 1;

		} else if (abc == "Nemacki") {

			jezik = 2;

		} else if (abc == "Spanski") {

			jezik = 3;

		} else if (abc == "Francuski") {

			jezik = 4;

		} else if (abc == "Indonezanski") {

			jezik = 5;

		} else if (abc == "Portugalski") {

			jezik = 6;

		} else if (abc == "Rumunski") {

			jezik = 7;

		} else if (abc == "Ruski") {

			jezik = 8;

		} else if (abc == "Turski") {

			jezik = 9;

		}else if (abc == "Kineski") {

			jezik = 10;

		}

		// Every child is hidden first, so exactly one is active after the next line. The object
		// therefore needs at least jezik + 1 children.
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}

		transform.GetChild (jezik).gameObject.SetActive (true);

	}

}
