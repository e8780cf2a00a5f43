using UnityEngine;

// Dijalog 6 (ljubimac spava, nema dovoljno dijamanata): kao SleepTajmerNormal, ali bez BudiDugme; ShopDugme vodi u
// shop za dijamante (posle kupovine shop vraca na dijalog spavanja).
public class SleepTajmerBezDijamanata : SleepTajmerNormal {

	protected override void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "ShopDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			Konstante.vratiMeNaDijalogSpavanja = true;
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else
		{
			base.KlikNa2DObjekat(imeObjekta);
		}
	}
}
