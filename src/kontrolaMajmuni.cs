using UnityEngine;

//na objektu "GamePlay", Catch the Cake: stanje igre i torte. Tap na ekran igre baca sledecu tortu
//(KretanjeBanana) od pocetne tacke ka prstu; majmun koji je uhvati donosi poen i koin. Svaka sedma torta je
//bomba, nju treba propustiti; svaka deseta smanjuje majmuna koji je uhvati. Tutorijal samo na prvom ucitavanju.
public class kontrolaMajmuni : MonoBehaviour
{
	public static bool aktivnaBomba, aktivnoSmanjivanje, krajIgre, pauza, prviUdario, restart, tutorijal;
	public static int coinsBroj, scoreBroj;

	public Camera kamera;
	public GameObject banana;
	public Transform startPozicija;
	public TextMesh scoreTxt;
	public TextMesh coinsTxt;
	public kontrolaEkrana ekrani;
	public kontrolaZvukaMajmuni zvuci;
	public GameObject shakeEfekat;
	public GameObject igra;
	public Transform majmunGore;
	public Transform majmunDole;

	int brojMetaka;
	bool metakULetu;

	void Start()
	{
		coinsBroj = 0;
		scoreBroj = 0;
		aktivnaBomba = false;
		aktivnoSmanjivanje = false;
		prviUdario = false;
		pauza = false;
		krajIgre = false;
		KretanjeBanana.brojPogodjenih = 0;
		ekrani.UpaliEkran(restart ? 3 : 0);
		restart = false;
		if (zvuci != null) zvuci.PustiLoop(0);
		PodesiTekst();
	}

	void Update()
	{
		if (!Input.GetMouseButtonDown(0) || metakULetu || pauza || krajIgre || tutorijal || !igra.activeInHierarchy)
			return;
		Vector3 cilj = kamera.ScreenToWorldPoint(Input.mousePosition);
		Vector3 start = startPozicija.position;
		GameObject metak = (GameObject)Instantiate(banana, start, Quaternion.identity);
		metak.SetActive(true);
		metak.GetComponent<KretanjeBanana>().KreciSe(Mathf.Atan2(cilj.y - start.y, cilj.x - start.x) * Mathf.Rad2Deg);
		metakULetu = true;
	}

	public void PogodjenMajmun(string imeMajmuna)
	{
		if (aktivnaBomba)
			return;
		scoreBroj++;
		coinsBroj++;
		PodesiTekst();
	}

	public void SmanjiMajmuna(string imeMajmuna)
	{
		Transform majmun = imeMajmuna.Contains("MajmunGore") ? majmunGore : majmunDole;
		if (majmun.localScale.x > 0.5f)
			majmun.localScale = majmun.localScale * 0.8f;
		PogodjenMajmun(imeMajmuna);
	}

	public void PogodjenaGranicaBombom()
	{
		scoreBroj++;
		PodesiTekst();
	}

	public void ProveriKojiJeSledeciMetak()
	{
		metakULetu = false;
		brojMetaka++;
		aktivnaBomba = brojMetaka % 7 == 6;
		aktivnoSmanjivanje = !aktivnaBomba && brojMetaka % 10 == 9;
		bool bombaSeVidi = aktivnaBomba && !pauza && !krajIgre;
		if (shakeEfekat != null) shakeEfekat.SetActive(bombaSeVidi);
		if (zvuci != null)
		{
			if (bombaSeVidi) zvuci.PustiZvuk(7);
			else zvuci.ZaustaviZvuk(7);
		}
	}

	void PodesiTekst()
	{
		scoreTxt.text = scoreBroj.ToString();
		coinsTxt.text = coinsBroj.ToString();
	}
}
