using UnityEngine;

//dugme "SelectButtons" u sobama za uredjivanje i oblacenje: pokazuje samo dete za trenutno stanje i pise cenu i level
public class SelectButtonInterface : MonoBehaviour {

	public enum SelectButtonType
	{
		Selected,
		LockedUntilLevel,
		Select,
		Premium,
		Buy,
		BuyDiamonds,
		DialyBonus,
		InstallGame,
		GameStones,
		Timer,
		WatchVideo,
	}

	//po jedno dete za svako stanje, redom kao SelectButtonType
	public GameObject[] stanja = new GameObject[0];
	public TextMesh cenaText;
	public TextMesh cenaDijamantiText;
	public TextMesh levelText;

	public void Activate (SelectButtonType tip) {
		for (int i = 0; i < stanja.Length; i++) {
			if (stanja [i] != null) stanja [i].SetActive (false);
		}
		if ((int)tip < stanja.Length && stanja [(int)tip] != null) {
			stanja [(int)tip].SetActive (true);
		}
	}

	public void SetBuyPriceText (int cena) {
		cenaText.text = cena.ToString ();
	}

	public void SetBuyPriceTextDiamonds (int cena) {
		cenaDijamantiText.text = cena.ToString ();
	}

	public void SetUnlockAtLevelText (int level) {
		levelText.text = level.ToString ();
	}
}
