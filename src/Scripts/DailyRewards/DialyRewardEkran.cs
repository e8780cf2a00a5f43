/*
 * Runs the daily reward screen, where each claim on the chest deals one reward card until the
 * day's card count is used up. On enable it scrolls the day strip to the current day, picks the
 * active chest animator and resets the counters. Update turns a press and release on the same
 * object, or the back key, into clicks. Claims go through KlikNa2DObjekat, which hands card
 * creation to a coroutine that holds blokirajKlik set until the card is placed. Meanwhile
 * brojacKarti and prviPut drive the remaining-count labels and decide whether the screen may be
 * left.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialyRewardEkran : MonoBehaviour {

	public ScrollRect rectScroll;
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDnevnihNagrada kontroladnevnihnagrada;
	public TextMesh[] brojKarata;
	public GameObject[] holderKartoniKarte;
	public GameObject ComeBackTomorow;
	public GameObject rukaHolder;
	private bool blokirajKlik;
	private int brojacKarti;
	public Animator strelicaAnim;
	private Animator anim;
	public Transform animatorHolder;
	public Transform holderKarte;
	private bool pauza;

	private bool prviPut = true;

	void OnEnable()
	{
		if(ComeBackTomorow != null)
		{
			ComeBackTomorow.SetActive(false);
		}
		int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
		// Five days per scroll page, 260 units each: day 12 gives page 2 and offset -520, while
		// the default -1 and other negatives end up at page 0.
		int pozicija = kojiDanUsao / 5;
		if(pozicija <= 0)
		{
			pozicija = 0;
		}
		Debug.Log("kojiDanUsao: " + kojiDanUsao);
		Debug.Log("DAILY POMERAJ: " + pozicija);
		float pomeraj = (float) pozicija * -260f;
		rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(pomeraj,rectScroll.GetComponent<RectTransform>().localPosition.y,rectScroll.GetComponent<RectTransform>().localPosition.z);
		// Takes the animator of the first active child among the first three; if none is active,
		// anim keeps its previous value.
		for(int i=0;i<3;i++)
		{
			if(animatorHolder.GetChild(i).gameObject.activeInHierarchy)
			{
				anim = animatorHolder.GetChild(i).GetChild(0).GetComponent<Animator>();
				break;
			}
		}
		// ResetujStanja sets prviPut to true, so the next line must come after it to restore
		// prviPut from the saved ZavrsioSaNagradama key.
		ResetujStanja();
		prviPut = !PlayerPrefs.HasKey("ZavrsioSaNagradama");
		// Shows the hand hint after two seconds.
		UpaliEkranTut(2f);
		GameObject komunikacija = GameObject.Find("Komunikacija");
		if(komunikacija != null)
		{
			komunikacija.SendMessage("LogujFlurryDogadjaj","DialyBonusDan" + kojiDanUsao.ToString());
		}
	}

	/// <summary>
	/// Requests the daily_bonus ad, then calls Destroy on the holder's first child once per child.
	/// </summary>
	void OnDisable()
	{
		PozoviReklame();
		for(int i=0;i<holderKarte.childCount;i++)
		{
			Destroy(holderKarte.GetChild(0).gameObject);
		}
	}

	void PozoviReklame()
	{
		GameObject komunikacija=GameObject.Find("Komunikacija");
		if(komunikacija!=null)
		{
			komunikacija.SendMessage("Reklame","daily_bonus");
		}
	}

	IEnumerator UpaliRukaTut(float time)
	{
		yield return new WaitForSeconds(time);
		rukaHolder.SetActive(true);
	}

	/// <summary>
	/// Stops any pending hint timer before starting a new one, so only the latest delay applies;
	/// the hand stays hidden in the meantime.
	/// </summary>
	void UpaliEkranTut(float time)
	{
		UgasiRukuTut();
		StartCoroutine("UpaliRukaTut", time);
	}

	void UgasiRukuTut()
	{
		StopCoroutine("UpaliRukaTut");
		rukaHolder.SetActive(false);
	}

	/// <summary>
	/// Refreshes the remaining-card labels, then zeroes the card counter, unblocks clicks and
	/// closes the chest animation.
	/// </summary>
	public void ResetujStanja()
	{
		PodesiBrojKarata();
		brojacKarti = 0;
		prviPut = true;
		blokirajKlik = false;
		if(anim != null)
		{
			anim.SetBool("OtvoriKovcegPrviPut", false);
		}
	}

	void Start () {
		pauza = true;
	}
	
	void Update () {

		/////////// BACK BUTTON
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Back dismisses the Chartboost view while Konstante.Chartboost is set; otherwise it
			// follows the same exit rule as the close button.
			if (Konstante.Chartboost == true)
			{
				GameObject komunikacija=GameObject.Find("Komunikacija");
				if(komunikacija!=null)
				{
					komunikacija.SendMessage("SkloniChartboost");
				}
			}
			else
			{
				int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
				if(kojiDanUsao<0)
				{
					kontrolaZvuka.ZaustaviJedanZvuk(77);
					kontrolaProtoka.UpaliPrethodnuSobu();
					return;
				}
				else
				{
					// Leaving requires an empty card holder and prviPut false; otherwise the hand
					// hint reappears after 0.1 seconds.
					if(holderKarte.childCount == 0 && !prviPut)
					{
						kontrolaZvuka.ZaustaviJedanZvuk(77);
						kontrolaProtoka.UpaliPrethodnuSobu();
					}
					else
					{
						UpaliEkranTut(0.1f);
						Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
					}
				}
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			// A click counts only if the press and the release hit the same object name; the
			// release animation always goes to the pressed object.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string pro=RaycastFunct2DCamera(Input.mousePosition);
			if((rez2dKamera==pro))
			{
				KlikNa2DObjekat(pro);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// blokirajKlik is set before the checks, so the early returns for no stored day or
		// finished rewards keep claims blocked until ResetujStanja runs on the next enable.
		if(imeObjekta == "ClaimDugme" && !blokirajKlik)
		{
			UgasiRukuTut();
			blokirajKlik = true;
			int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
			if(kojiDanUsao < 0)
			{
				return;
			}
			if(PlayerPrefs.HasKey("ZavrsioSaNagradama"))
			{
				return;
			}
			// Once brojacKarti reaches the day's card count, the next claim removes the last card
			// and shows the come back tomorrow panel with the blinking arrow instead of dealing a
			// new card.
			if(brojacKarti >= kontroladnevnihnagrada.MaxBrojKarata(kojiDanUsao))
			{
				//upali i stavi da je komeback tomorrow aktivan
				PodesiBrojKarata();
				StartCoroutine("UnistiZadnjiKartu");
				if(ComeBackTomorow != null)
				{
					ComeBackTomorow.SetActive(true);
					//triger za blinkanje strelice
					UpaliBlinkanjeStrelice();
				}
				return;
			}
			kontrolaZvuka.PustiZvukInterface(7);
			// The first claim collects the reward and opens the chest; later claims only replay
			// the chest animation.
			if(prviPut)
			{
				prviPut = false;
				kontroladnevnihnagrada.PokupiNagradu();
				anim.SetBool("OtvoriKovcegPrviPut", true);
			}
			else
			{
				anim.SetTrigger("PonovoPusti");
			}
			// The labels use max minus brojacKarti minus 1 before the coroutine raises the
			// counter, so with 3 cards they read 2, 1 and 0 on successive claims.
			PodesiBrojKarata();
			//-------- kartu podesi kada se instancira
			StopCoroutine("InstancirajPodesiKartu");
			// Restarted by name right after being stopped, so only one dealing coroutine runs; it
			// clears blokirajKlik when it ends.
			StartCoroutine("InstancirajPodesiKartu");
		}
		else if(imeObjekta == "CloseDugmeDnevneNagrade")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
			if(kojiDanUsao<0)
			{
				kontrolaZvuka.ZaustaviJedanZvuk(77);
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else
			{
				// Same exit rule as the back key.
				if(holderKarte.childCount == 0 && !prviPut)
				{
					kontrolaZvuka.ZaustaviJedanZvuk(77);
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
				else
				{
					UpaliEkranTut(0.1f);
					Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
				}
			}
		}
		else if(imeObjekta == "ComeBackTommorow")
		{
			//da zatvori ovaj ekran
			KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(77);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}

	private void UpaliBlinkanjeStrelice()
	{
		strelicaAnim.SetBool("treperiDugme",true);
	}

	/// <summary>
	/// Sets up a new card from the day's entry at index brojacKarti, read before
	/// InstancirajPodesiKartu raises it. Types 0 and 1 both set an amount and differ only in the
	/// flag passed to PodesiNovcicIliDijamant; type 2 sets ikonicaItema, type 3 sets ikonicaHrana,
	/// and any other type leaves the card as loaded.
	/// </summary>
	private void PodesiKartu(GameObject obj)
	{
		int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
		if(kojiDanUsao<0)
		{
			return;
		}
		ElementiDnevihZadataka elementi = new ElementiDnevihZadataka();
		elementi = kontroladnevnihnagrada.VratiElementeDnevnihZadataka(kojiDanUsao, brojacKarti);
		//podesiti
		if(elementi.tipKarte == 0)
		{
			obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(true);
			obj.GetComponent<PodesiKartu>().PodesiDobitak(elementi.dobitak);
		}
		else if(elementi.tipKarte == 1)
		{
			obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(false);
			obj.GetComponent<PodesiKartu>().PodesiDobitak(elementi.dobitak);
		}
		else if(elementi.tipKarte == 2)
		{
			obj.GetComponent<PodesiKartu>().PodesiIkonicuItem(elementi.ikonicaItema);
		}
		else if(elementi.tipKarte == 3)
		{
			obj.GetComponent<PodesiKartu>().PodesiIkonicuHrane(elementi.ikonicaHrana);
		}
	}

	/// <summary>
	/// Hides the current card, waits 0.25 seconds for its animation and destroys it, then loads
	/// CardsWrap from Resources under holderKarte at unit scale and zero local position.
	/// </summary>
	IEnumerator InstancirajPodesiKartu()
	{
		if(holderKarte.childCount > 0)
		{
			Animator anim = holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>();
			anim.SetBool("show", false);
			yield return new WaitForSeconds(0.25f);
			Destroy(holderKarte.GetChild(0).gameObject);
		}
		GameObject box = (GameObject)Instantiate(Resources.Load("Karte/CardsWrap"));
		box.transform.parent = holderKarte;
		box.transform.localScale = Vector3.one;
		box.transform.localPosition = Vector3.zero;
		PodesiKartu(box);
		// The counter rises only after the card is set up, and claims stay blocked for another
		// half second.
		brojacKarti++;
		yield return new WaitForSeconds(0.5f);
		blokirajKlik = false;
	}

	/// <summary>
	/// Like the card swap, but with a 0.40 second wait and no new card; the slider is updated only
	/// if there was a card to remove.
	/// </summary>
	IEnumerator UnistiZadnjiKartu()
	{
		if(holderKarte.childCount > 0)
		{
			Animator anim = holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>();
			anim.SetBool("show", false);
			yield return new WaitForSeconds(0.40f);
			Destroy(holderKarte.GetChild(0).gameObject);
			kontroladnevnihnagrada.PodesiSlajderKadZavrsisSaKartama();
		}
	}

	/// <summary>
	/// Hides the card-stack holders when the day offers at most one card and shows them otherwise;
	/// does nothing when no day is stored.
	/// </summary>
	private void PodesiBrojKarata()
	{
		int kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);
		if(kojiDanUsao<0)
		{
			return;
		}
		if(kontroladnevnihnagrada.MaxBrojKarata(kojiDanUsao) <= 1)
		{
			for(int i=0;i<holderKartoniKarte.Length;i++)
			{
				holderKartoniKarte[i].SetActive(false);
			}
		}
		else
		{
			for(int i=0;i<holderKartoniKarte.Length;i++)
			{
				holderKartoniKarte[i].SetActive(true);
			}
		}
		// Negative counts, such as after the last card, are clamped to 0.
		int pom = kontroladnevnihnagrada.MaxBrojKarata(kojiDanUsao) - brojacKarti - 1;
		if(pom < 0)
		{
			pom = 0;
		}
		for(int i=0;i<brojKarata.Length;i++)
		{
			brojKarata[i].text = pom.ToString();

		}
	}

	private void OnApplicationPause(bool paused)
    {
		if(pauza && paused)
		{
		}
	}

	private string pom = string.Empty;
	/// <summary>
	/// When on is 0, arg is pressed and stored in pom; any other value releases the stored object.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if((GameObject.Find(pom) != null)&&(GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if((GameObject.Find(pom) != null)&&(GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 50 units along the HUD camera ray, or an
	/// empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 50f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
