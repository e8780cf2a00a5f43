using System.Collections;
using UnityEngine;

//wc tutorijala (korak 6, otvara ga znak WC u kupatilu): ljubimac pishki, traka kupatila se puni
//(KontrolaEnergijaTut.Pishkio), pa se umoran vraca u kupatilo, sa dugmetom za spavacu sobu (korak 7)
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
