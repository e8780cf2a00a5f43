using System.Collections;
using UnityEngine;

// The tutorial's toilet (step 6, opened by the WC sign in the bathroom): the pet pees, the bathroom bar fills
// (KontrolaEnergijaTut.Pishkio), then it goes back to the bathroom tired, with the bedroom button (step 7).
public class KlonjaSobaTut : MonoBehaviour
{
	public KontrolaAnimacijaTut animacije;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	void OnEnable()
	{
		StartCoroutine("Pishki");
	}

	IEnumerator Pishki()
	{
		animacije.Pisanje();
		energije.Pishkio();
		yield return new WaitForSeconds(4f);
		animacije.OlaksaoSe();
		yield return new WaitForSeconds(1f);
		kontrolaProtokaKrozEkrane.UpaliSobuKupatiloDrugiPut();
		kontrolaProtokaKrozEkrane.UpaliDugmeSpavaca();
	}
}
