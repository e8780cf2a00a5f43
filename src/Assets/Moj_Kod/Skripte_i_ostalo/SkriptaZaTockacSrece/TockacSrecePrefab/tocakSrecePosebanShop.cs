using UnityEngine;

public class tocakSrecePosebanShop : MonoBehaviour {

	public KontrolaProtokaKrozEkraneZaShop kotrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	public Transform [] polja;
	public Transform [] holderNagrada;
	public GameObject nagrade;
	public GameObject nagradJackPot;
	public GameObject [] sviDugmici;
	public Transform pivotTocak;
	public Animator animReward;
	private bool mozeDaIzadje = false;

	void OnEnable()
	{
		InvokeRepeating("Proveravaj", 1.0f, 1.0f);
		ResetujSve();
	}

	void OnDisable()
	{
		CancelInvoke("Proveravaj");
	}

	public void IzadjiIzEkrana()
	{
		if(mozeDaIzadje)
		{
			kotrolaProtoka.UpaliShop();
		}
	}

	public void KliknuoStop()
	{
		PodesiDugmice(1);
	}

	public void OdgledaoJeVideo()
	{
		ResetujSve();
	}

	private void ResetujSve()
	{
		kotrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		mozeDaIzadje = false;
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
		pivotTocak.gameObject.SetActive(false);
		nagrade.SetActive(false);
		nagradJackPot.SetActive(false);
		PodesiPolja();
		PodesiDugmice(0);
		pivotTocak.gameObject.SetActive(true);
	}

	private void ProveriVideoReklame()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "sss");
		}
		PodesiDugmice(Konstante.imaVideoReklame ? 3 : 4);
	}

	private void PodesiDugmice(int stanje)
	{
		for(int i = 0; i < sviDugmici.Length; i++)
		{
			sviDugmici[i].SetActive(stanje == i);
		}
	}

	public void StaoJeTocak()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(180);

		PodesiDugmice(2);
		for(int i = 0; i < holderNagrada.Length; i++)
		{
			holderNagrada[i].gameObject.SetActive(false);
		}
		int polje = (int)pivotTocak.localEulerAngles.z / 45;
		PodesavanjePoljaNaTocku dobitnoPolje = polja[polje].GetComponent<PodesavanjePoljaNaTocku>();
		int kolicina = dobitnoPolje.VratiKolicinuNagrade();

		if(dobitnoPolje.VratiTipNagrade() == PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini)
		{
			holderNagrada[0].GetChild(1).GetComponent<TextMesh>().text = kolicina.ToString();
			holderNagrada[0].gameObject.SetActive(true);
			kontrolaNovcica.PovecajBrojKoina(kolicina);
		}
		else
		{
			holderNagrada[1].GetChild(1).GetComponent<TextMesh>().text = kolicina.ToString();
			holderNagrada[1].gameObject.SetActive(true);
			kontrolaNovcica.PovecajBrojDijamanata(kolicina);
		}

		nagrade.SetActive(true);
	}

	public void SakupiNagradu()
	{
		mozeDaIzadje = true;

		if(animReward != null)
		{
			animReward.SetTrigger("SkloniReward");
		}

		KontrolaZvuka.kontrolaZvuka.PustiZvuk(182);

		ProveriVideoReklame();
	}

	private void Proveravaj()
	{
		if(mozeDaIzadje)
		{
			ProveriVideoReklame();
		}
	}

	public void ResetujPoljaZaPonovnoOkretanje()
	{
		PodesiPolja();
	}

	// polja 0, 1, 3, 4 i 6 nose koine (100-199), ostala dijamante (1-9), kao na tocku glavne scene
	private void PodesiPolja()
	{
		for(int i = 0; i < polja.Length; i++)
		{
			if(i == 2 || i == 5 || i >= 7)
			{
				int dijamanti = Random.Range(0, 100) <= 80 ? Random.Range(1, 8) : Random.Range(3, 10);
				polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti, dijamanti);
			}
			else
			{
				polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini, Random.Range(100, 200));
			}
		}
	}
}
