//jedna stvar koja se otkljucava na levelu (vracaju je ReturnElementsOnLevel u Decor*, DressCharacter i FrizideriSvi)
public class LevelElement
{
	public int level;
	public int nameOfElementIndex;
	public float sizeOfName;
	public TypeOfDressElement typeOfElement;
}
