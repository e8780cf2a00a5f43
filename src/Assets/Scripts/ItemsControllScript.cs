using UnityEngine;

//na objektu "ItemsContoller": otkljucava kupljene stvari u sve cetiri sobe i oblacenju,
//daje nagradu za level
public class ItemsControllScript : MonoBehaviour {

	public DecorDnevna decorDnevna;
	public DecorKuhinja decorKuhinja;
	public DecorKupatilo decorKupatilo;
	public DecorSpavaca decorSpavaca;
	public DressCharacter dressCharacter;

	public int nagradaKoiniZaLevel = 100;
	public int nagradaDijamantiZaLevel = 2;

	int poslednjaNagradaKoini;
	int poslednjaNagradaDijamanti;

	public void UnlockBoughtItems (Konstante.DayType kojiDan) {
		if (decorDnevna != null) decorDnevna.SetItemsUnlocked (kojiDan);
		if (decorKuhinja != null) decorKuhinja.SetItemsUnlocked (kojiDan);
		if (decorKupatilo != null) decorKupatilo.SetItemsUnlocked (kojiDan);
		if (decorSpavaca != null) decorSpavaca.SetItemsUnlocked (kojiDan);
		if (dressCharacter != null) dressCharacter.SetItemsUnlocked (kojiDan);
	}

	public void UnlockAllElementsForTesting () {
		if (decorDnevna != null) decorDnevna.UnlockAllElementsForTesting ();
		if (decorKuhinja != null) decorKuhinja.UnlockAllElementsForTesting ();
		if (decorKupatilo != null) decorKupatilo.UnlockAllElementsForTesting ();
		if (decorSpavaca != null) decorSpavaca.UnlockAllElementsForTesting ();
		if (dressCharacter != null) dressCharacter.UnlockAllElementsForTesting ();
	}

	//LevelUpEkran ga zove, kartice ne citaju nista odavde
	public void SetLevelUp () {
	}

	//nagrada za novi level (NoviLevelUp je ne daje sam)
	public void SetNewLevelUpDrop () {
		poslednjaNagradaKoini = nagradaKoiniZaLevel;
		poslednjaNagradaDijamanti = nagradaDijamantiZaLevel;
		DodeliNagradu ();
	}

	//posle odgledanog videa za duplu nagradu: ista nagrada jos jednom (i za dijalog duple nagrade)
	public void DoubleReward () {
		RewardDijalogDoubleReward.coins = poslednjaNagradaKoini;
		RewardDijalogDoubleReward.diamonds = poslednjaNagradaDijamanti;
		DodeliNagradu ();
		poslednjaNagradaKoini = 0;
		poslednjaNagradaDijamanti = 0;
	}

	void DodeliNagradu () {
		GameObject coins = GameObject.Find ("CoinsControler");
		if (coins == null) return;
		coins.GetComponent<CoinsKontroler> ().PovecajBrojKoina (poslednjaNagradaKoini);
		coins.GetComponent<CoinsKontroler> ().PovecajBrojDijamanata (poslednjaNagradaDijamanti);
	}
}
