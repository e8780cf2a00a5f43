using UnityEngine;

// tocak srece posebne shop scene: isto kao tocakSrece, samo sa dijalozima i izlazom u shop (KontrolaProtokaKrozEkraneZaShop)
public class tocakSrecePosebanShop : tocakSrece {

	public KontrolaProtokaKrozEkraneZaShop kotrolaProtokaShop;

	public override void IzadjiIzEkrana()
	{
		if(mozeDaIzadje)
		{
			kotrolaProtokaShop.UpaliShop();
		}
	}

	protected override void ResetujSve()
	{
		kotrolaProtokaShop.UgasiSveDijalogeBezPustanjeAnimcije();
		mozeDaIzadje = false;
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		pivotTocak.gameObject.SetActive(false);
		nagrade.SetActive(false);
		nagradJackPot.SetActive(false);
		PodesiPolja();
		PodesiDugmice(0);
		pivotTocak.gameObject.SetActive(true);
	}
}
