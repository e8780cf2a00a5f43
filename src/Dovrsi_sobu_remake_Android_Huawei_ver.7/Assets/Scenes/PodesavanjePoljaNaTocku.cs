/*
 * Sets one wheel field up as a coin or diamond reward and keeps its kind and amount for later
 * reads.
 */
using UnityEngine;

public class PodesavanjePoljaNaTocku : MonoBehaviour {

	public TextMesh nagradeKoini;
	public TextMesh nagradeDijamanti;

	public enum TipPoljaNagrade{Dijamanti,Koini,};
	private TipPoljaNagrade trenutniTip=TipPoljaNagrade.Koini;
	private int dobitak;

	/// <summary>
	/// Child 0 is the coin visual and child 1 the diamond visual, so the object needs at least two
	/// children. kolicina 50 shows "+50". dobitak is stored even for other tip values, and until
	/// the first call the field reports Koini and 0.
	/// </summary>
	public void PodesiStanjePolja(TipPoljaNagrade tip,int kolicina)
	{
		if(tip==TipPoljaNagrade.Koini)
			
		{
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);
			nagradeKoini.text = "+"+kolicina.ToString();
			trenutniTip = TipPoljaNagrade.Koini;

		}else
			if(tip==TipPoljaNagrade.Dijamanti)
			{
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(true);
				nagradeDijamanti.text = "+"+kolicina.ToString();
				trenutniTip = TipPoljaNagrade.Dijamanti;
			}

		dobitak = kolicina;
	}
	public int VratiKolicinuNagrade()
	{
		return dobitak;
	}
	public TipPoljaNagrade VratiTipNagrade()
	{
		return trenutniTip;
	}
}
