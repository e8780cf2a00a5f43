/*
 * Holds the reward logic for a wheel whose spin wheeloffortune drives. Enabling it starts a
 * repeating one-second check and resets the screen, refilling every field with a random coin or
 * diamond amount and showing button set 0. When the wheel stops, StaoJeTocak maps the pivot's z
 * angle to a field in 45-degree slices, shows that prize and credits it through CoinsKontroler.
 * Collecting allows leaving and shows button set 3 or 4, depending on whether a video ad is
 * flagged, and Proveravaj re-checks this every second.
 */
using UnityEngine;

public class tocakSrece : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kotrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	public Transform [] polja;
	public Transform [] holderNagrada;
	public GameObject nagrade;
	public GameObject nagradJackPot;
	public wheeloffortune tocak;
	private int kojeDeteUpaliti;
	private int dobitakKoini;
	private int dobitakDijamanti;
	private bool dobijaKoine;
	private bool dobijaDijamante;
	private bool dobijaJackPot;
	private int dobitnoPolje;
	private int redniBrojDobitneNagrade;
	private int dobitnaKolicinaKoina;
	private int dobitnaKolicinaDijamanata;
	/// <summary>
	/// Only SakupiNagradu sets this, and only ResetujSve clears it. It gates both leaving the
	/// screen and the per-second ad check.
	/// </summary>
	protected bool mozeDaIzadje = false;
	/// <summary>
	/// PodesiDugmice(n) activates only entry n. The states used are 0 after a reset, 1 after stop,
	/// 2 once the wheel stops, 3 when a video is available and 4 when none is.
	/// </summary>
	public GameObject [] sviDugmici;
	public Transform pivotTocak;
	public Animator animReward;
	private int poljePoRedu;

	public void PustiZvukOkidanje()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
	}
	void OnEnable()
	{
		InvokeRepeating("Proveravaj", 1.0f, 1.0f);
		ResetujSve();
	}
	
	void OnDisable()
	{
		CancelInvoke("Proveravaj");
	}
	
	public virtual void IzadjiIzEkrana()
	{
		if(mozeDaIzadje)
		{
			kotrolaProtoka.UpaliPrethodnuSobu();
		}
	}
	
	public void KliknuoStop()
	{
		PodesiDugmice(1);
	}
	
	public void ZvukZaPokazivac()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
	}
	
	public void OdgledaoJeVideo()
	{
		ResetujSve();
	}
	
	/// <summary>
	/// The pivot is deactivated while the fields refill and reactivated last, so scripts on it get
	/// OnDisable and then OnEnable if it was active.
	/// </summary>
	protected virtual void ResetujSve()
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
		if( GameObject.Find("Komunikacija") != null)
		{
			// Konstante.imaVideoReklame is read right after this call returns, so the result
			// depends on what the flag holds at that moment.
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
		}
		if(Konstante.imaVideoReklame)
		{
			ProverioVideoReklame(true);
		}
		else
		{
			ProverioVideoReklame(false);
		}
	}
	
	private void ProverioVideoReklame(bool imaVideo)
	{
		if(imaVideo)
		{
			PodesiDugmice(3);
		}
		else
		{
			PodesiDugmice(4);
		}
	}
	
	protected void PodesiDugmice(int stanje)
	{
		for(int i=0; i<sviDugmici.Length; i++)
		{
			if(stanje == i)
			{
				sviDugmici[i].SetActive(true);
			}
			else
			{
				sviDugmici[i].SetActive(false);
			}
		}
	}
	
	private int OdrediNagradu()
	{
		int pozivDeljenjePom = 45;
		// Truncates the z angle to whole degrees. Angles 0 to 359 divided by 45 give fields 0 to
		// 7, e.g. 200° gives 4.
		int uglovi = (int)pivotTocak.localEulerAngles.z;
		
		int polje = uglovi/pozivDeljenjePom;
		
		Debug.Log("polje na koje je stao je: " + polje);
		
		return polje;
	}
	
	public void StaoJeTocak()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(180);
		
		PodesiDugmice(2);
		UgasiSveNagrade();
		redniBrojDobitneNagrade = OdrediNagradu();
		
		// The index comes from OdrediNagradu, so polja must hold at least eight fields.
		PodesavanjePoljaNaTocku.TipPoljaNagrade tipPolja = polja[redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiTipNagrade();
		int kolicina = polja[redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiKolicinuNagrade();
		
		// A type other than these two shows the prize panel with no holder visible and nothing
		// credited.
		if( tipPolja == PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini)
		{
			// Child 1 of each holder carries the TextMesh that shows the amount.
			holderNagrada[0].GetChild(1).GetComponent<TextMesh>().text = kolicina.ToString();
			holderNagrada[0].gameObject.SetActive(true);
			
			kontrolaNovcica.PovecajBrojKoina(kolicina);
		}
		else if( tipPolja == PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti)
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
		
		if( animReward != null)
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
	
	protected void PodesiPolja()
	{
		
		Debug.Log("Dobitno Polje je : " + dobitnoPolje);
		poljePoRedu = 0;
		for(int i=0; i<polja.Length; i++)
		{
			// The type is picked before the counter increments, so field i uses value i. Fields 0,
			// 1, 3, 4 and 6 get coins, and the rest get diamonds.
			int kojiKrugKadaJeRandom = VratiKojeDeteUpaliti();
			poljePoRedu++;
			int pom;
			if(kojiKrugKadaJeRandom == 0)
			{
				pom = VratiDobitakKoini();
				polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini, pom);
			}
			else
			{
				pom = VratiDobitakDijamanti();
				polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti, pom);
			}
		}
	}
	
	private void UgasiSveNagrade()
	{
		for(int i=0; i<holderNagrada.Length; i++)
		{
			holderNagrada[i].gameObject.SetActive(false);
		}
	}
	
	private int VratiDobitakKoini()
	{
		// Both branches draw from the int overload of Random.Range, whose upper bound is excluded,
		// so coins are always 100 to 199.
		int rndWin = Random.Range(0, 100);
		if(rndWin <= 80)
		{
			dobitakKoini = Random.Range(100, 200);
		}
		else
		{
			dobitakKoini = Random.Range(100, 200);
		}
		return dobitakKoini;
	}
	
	private int VratiDobitakDijamanti()
	{
		// rndWin values 0 to 80 (81 of the 100 values) give 1 to 7 diamonds, and 81 to 99 give 3
		// to 9.
		int rndWin = Random.Range(0, 100);
		if(rndWin <= 80)
		{
			dobitakDijamanti = Random.Range(1, 8);
		}
		else
		{
			dobitakDijamanti = Random.Range(3, 10);
		}
		return dobitakDijamanti;
	}
	
	private int VratiKojeDeteUpaliti()
	{
		//0 - koini
		//1 - dijamanti

		if(poljePoRedu == 0 || poljePoRedu == 1 || poljePoRedu == 3 || poljePoRedu == 4
			|| poljePoRedu == 6)
		{
			kojeDeteUpaliti = 0;
		}
		else
		{
			kojeDeteUpaliti = 1;
		}
		return kojeDeteUpaliti;
	}
}
