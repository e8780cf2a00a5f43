using UnityEngine;
using UnityEngine.UI;

//traka iskustva (XP): LevelKontroler joj daje udeo punjenja, a za dobijene poene salje zvezdice (ZvezdicaLevelEfekat) ka traci
public class ChargeControll : MonoBehaviour {

	public Image punjenje;
	public GameObject zvezdicaPrefab;
	public Transform pocetakZvezdica;
	public Animator animatorTrake;

	public int poenaPoZvezdici = 10;
	public int maksZvezdica = 5;

	public void SetProgress (float udeo) {
		punjenje.fillAmount = Mathf.Clamp01 (udeo);
	}

	public void PointsAdded (int poeni) {
		if (zvezdicaPrefab == null) return;
		int broj = Mathf.Clamp (poeni / poenaPoZvezdici, 1, maksZvezdica);
		for (int i = 0; i < broj; i++) {
			GameObject zvezdica = Instantiate (zvezdicaPrefab, transform);
			if (pocetakZvezdica != null) zvezdica.transform.position = pocetakZvezdica.position;
			zvezdica.SetActive (true);
		}
	}

	//zvezdica je stigla do trake
	public void StigaoEfekat () {
		if (animatorTrake != null) animatorTrake.SetTrigger ("stigla");
	}
}
