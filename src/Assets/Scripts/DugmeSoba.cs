using UnityEngine;
using UnityEngine.UI;

//dugme sobe na HUD-u: traka potrebe sobe (0-100) i oznaka da je to trenutna soba
public class DugmeSoba : MonoBehaviour {

	public Image progres;
	public GameObject oznakaTrenutneSobe;

	public void PodesiProgress (float vrednost) {
		if (progres != null) progres.fillAmount = Mathf.Clamp01 (vrednost / 100f);
	}

	public void PodesiStanjeDugmeta (bool trenutnaSoba) {
		if (oznakaTrenutneSobe != null) oznakaTrenutneSobe.SetActive (trenutnaSoba);
	}
}
