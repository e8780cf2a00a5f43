//vrsta stvari koja se otkljucava na levelu (oblacenje, namestaj soba, hrana)
public enum TypeOfDressElement
{
	Oci,
	Krzna,
	Kostimi,
	Outfits,
	Naocare,
	KapeKose,
	elementiDnevna,
	elementiKuhinja,
	elementiKupatilo,
	elementiSpavaca,
	Hrana,
}
