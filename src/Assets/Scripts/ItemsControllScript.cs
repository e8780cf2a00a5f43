using System.Collections.Generic;
using UnityEngine;

//na objektu "ItemsContoller": otkljucava kupljene stvari u sve cetiri sobe i oblacenju,
//skuplja sta se otkljucava na novom levelu i daje nagradu za level
public class ItemsControllScript : MonoBehaviour {

	public DecorDnevna decorDnevna;
	public DecorKuhinja decorKuhinja;
	public DecorKupatilo decorKupatilo;
	public DecorSpavaca decorSpavaca;
	public DressCharacter dressCharacter;
	public FrizideriSvi frizideri;

	public int nagradaKoiniZaLevel = 100;
	public int nagradaDijamantiZaLevel = 2;

	//stvari koje se otkljucavaju na trenutnom levelu (za kartice na ekranu za level)
	public List<LevelElement> elementiNaLevelu = new List<LevelElement> ();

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

	public void SetLevelUp () {
		elementiNaLevelu.Clear ();
		if (dressCharacter != null) elementiNaLevelu.AddRange (dressCharacter.ReturnElementsOnLevel (Konstante.level));
		if (decorDnevna != null) elementiNaLevelu.AddRange (decorDnevna.ReturnElementsOnLevel (Konstante.level));
		if (decorKuhinja != null) elementiNaLevelu.AddRange (decorKuhinja.ReturnElementsOnLevel (Konstante.level));
		if (decorKupatilo != null) elementiNaLevelu.AddRange (decorKupatilo.ReturnElementsOnLevel (Konstante.level));
		if (decorSpavaca != null) elementiNaLevelu.AddRange (decorSpavaca.ReturnElementsOnLevel (Konstante.level));
		if (frizideri != null) elementiNaLevelu.AddRange (frizideri.ReturnElementsOnLevel (Konstante.level));
	}

	//nagrada za novi level (NoviLevelUp je ne daje sam)
	public void SetNewLevelUpDrop () {
		SetLevelUp ();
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
