using UnityEngine;

//kartica na ekranu za level (LevelUpEkran, objekti "Unlocked<N>"): sta novi level otkljucava; klik otvara sobu
//ili ekran gde se nalazi
public class ElementsToUnlockInterface : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public TypeOfDressElement typeOfElement;

	/// <summary>
	/// Any type not listed here falls through to the dress-up room. A new room type needs its own
	/// branch before the else.
	/// </summary>
	public void KliknutoNaTebe()
	{
		if (typeOfElement == TypeOfDressElement.elementiDnevna)
		{
			kontrolaProtoka.UpaliDecorSobuDnevnu();
		}
		else if (typeOfElement == TypeOfDressElement.elementiKuhinja)
		{
			kontrolaProtoka.UpaliDecorSobuKuhinju();
		}
		else if (typeOfElement == TypeOfDressElement.elementiKupatilo)
		{
			kontrolaProtoka.UpaliDecorSobuKupatilo();
		}
		else if (typeOfElement == TypeOfDressElement.elementiSpavaca)
		{
			kontrolaProtoka.UpaliDecorSobuSpavacu();
		}
		else if (typeOfElement == TypeOfDressElement.Hrana)
		{
			kontrolaProtoka.UpaliFrizider();
		}
		else
		{
			kontrolaProtoka.UpaliDressUpSobu();
		}
	}
}
