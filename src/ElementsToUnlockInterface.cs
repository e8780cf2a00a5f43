using UnityEngine;

// A card of the level-up screen (LevelUpEkran, objects "Unlocked<N>"): shows what the new level unlocks and,
// clicked, opens the room or screen where it is found.
public class ElementsToUnlockInterface : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public TypeOfDressElement typeOfElement;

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
