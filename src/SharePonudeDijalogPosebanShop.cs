using UnityEngine;

// "2.SharePonude" u posebnoj shop sceni (KontrolaProtokaKrozEkraneZaShop): placa nagradu za uspesan share
// kao SharePonudeDijalog (novcici u shopu za novcice, inace dijamanti), jednom po ponudi, i pokazuje nagradu.
public class SharePonudeDijalogPosebanShop : MonoBehaviour {

	public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;
	public CoinsKontroler coinsKontroler;

	// po ponudi: 1 Facebook, 2 Instagram, 3 Twitter, 4 ostalo (kljucevi ponudaShare<N>)
	public int[] vrednostNovcici = new int[] { 0, 100, 100, 100, 100 };
	public int[] vrednostDijamanti = new int[] { 0, 5, 5, 5, 5 };

	public void UspesanFacebookShare()
	{
		Plati(1);
	}

	public void UspesanInstagramShare()
	{
		Plati(2);
	}

	public void UspesanTwitterShare()
	{
		Plati(3);
	}

	public void UspesanDefaultShare()
	{
		Plati(4);
	}

	void Plati(int ponuda)
	{
		PlayerPrefs.SetString("ponudaShare" + ponuda.ToString(), "sss");
		int vrednost;
		if (Konstante.coinsShop)
		{
			vrednost = vrednostNovcici[ponuda];
			coinsKontroler.PovecajBrojKoina(vrednost);
		}
		else
		{
			vrednost = vrednostDijamanti[ponuda];
			coinsKontroler.PovecajBrojDijamanata(vrednost);
		}
		kontrolaProtoka.PodesiRewardDijalog(vrednost);
	}
}
