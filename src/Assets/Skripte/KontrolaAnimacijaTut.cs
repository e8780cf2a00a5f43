/*
 * Plays avatar animations from the inspector-configured niz_animacija table by writing each
 * entry's number into one Animator integer parameter. Public triggers choose an entry index and
 * call PustiAnimacijuBre, which starts PustiAnimaciju and then PustiPravuAnimaciju. Entries
 * flagged vraca_se_u_idle start Cekaj, which waits for the clip to finish and then calls PustiIdle
 * with the mode stored in kojiIdle, so idle animations keep chaining themselves. PustiIdle uses
 * per-mode counters to alternate plain and special idles. Sounds go through the shared
 * KontrolaZvuka instance. Coroutines are started and stopped by name, which is why most triggers
 * stop "Cekaj" first, so an older timer cannot switch to idle over the new animation.
 */
#pragma warning disable 0618
using UnityEngine;
using System.Collections;
using System;

public class KontrolaAnimacijaTut : MonoBehaviour {

	[Serializable]
	public class Animacija
	{
		public string ime_animacije;
		/// <summary>
		/// Value written into the Animator integer. PustiAnimaciju uses 0 as its momentary reset
		/// value.
		/// </summary>
		public int brojka_animacije; 
		public bool ima_zvuk;
		public int broj_zvuka;
		/// <summary>
		/// Seconds before broj_zvuka plays. PustiPravuAnimaciju copies it into the shared
		/// kashnjenje field.
		/// </summary>
		public float kashnjenje_zvuka;
		public AnimationClip klipAnimacije;
		/// <summary>
		/// Divisor for the Cekaj wait: a 2 s clip at speed 0.5 waits 4 s. A speed of 0 makes the
		/// float division infinite, so Cekaj never returns to idle.
		/// </summary>
		public float brzinaAnimacije;
		/// <summary>
		/// When the same entry is requested twice in a row, the parameter is first set to 0 so the
		/// Animator sees a change and replays it.
		/// </summary>
		public bool istaAnimacijaVisePuta = true;
		public bool blokirajKlik = true;
		/// <summary>
		/// Only entries with this flag start Cekaj. Others keep playing until some other trigger
		/// replaces them.
		/// </summary>
		public bool vraca_se_u_idle = true;
	}

	public Animacija[] niz_animacija;

	public Animator avatarAnimator;

	/// <summary>
	/// PustiPravuAnimaciju writes the same name as a literal, so renaming the parameter means
	/// changing both places.
	/// </summary>
	private string imePromenljiveAnimatora = "BrojAnimacije";

	private int brojIdleStandardan = 0;
	/// <summary>
	/// Toggles between 0 and 1 in the "PiskiMuSe" branch.
	/// </summary>
	private int brojIdlePiski = 0;
	/// <summary>
	/// Cycles 0→1→2→3→0 in the "GladanPanda" branch, giving the entry sequence 4, 6, 4, 5.
	/// </summary>
	private int brojIdleGladan = 0;
	private int brojIdleUmoran = 0;
	/// <summary>
	/// Last entry that reached PustiAnimaciju, used for repeat detection. -1 means none yet.
	/// </summary>
	private int trenutnaAnimacija = -1;
	private int brojIdlePrljaviZubi = 0;
	/// <summary>
	/// Mode that Cekaj passes back into PustiIdle, so the idle family repeats until another mode is
	/// set.
	/// </summary>
	private string kojiIdle = "razno";
	/// <summary>
	/// Hands the delay from PustiPravuAnimaciju to PustiZvukSaKashnjenjem. It is reset to 0 after
	/// each use.
	/// </summary>
	private float kashnjenje = 0;
	/// <summary>
	/// Set synchronously, before the coroutine runs. The default idle reads it to alternate between
	/// entries 0 and 1.
	/// </summary>
	private int trenutnaAnimacijaIndex = -1;
	public GameObject trideSve;
	public GameObject[] dodaciZaAnimacije;

	/// <summary>
	/// Handle to the maziMedveda coroutine started by PripremaSpavanja.
	/// </summary>
	Coroutine cor1;

	void Start()
	{
		Debug.Log("***** Kontrola Animacije Start ******* ");
	}
	/// <summary>
	/// Stops Cekaj now and again 0.05 s later, which catches a Cekaj started within that window,
	/// such as by an animation triggered in the same frame.
	/// </summary>
	public void ZaustaviCekanja()
	{
		StopCoroutine ("Cekaj");
		StartCoroutine ("ZaustaviOpet");
	}
	IEnumerator ZaustaviOpet()
	{
		yield return new WaitForSeconds(0.05f);
		StopCoroutine("Cekaj");
	}
	/// <summary>
	/// Activates the object first because Unity cannot start coroutines on an inactive GameObject.
	/// An out-of-range index throws at the log line, after trenutnaAnimacijaIndex is already
	/// updated.
	/// </summary>
	public void PustiAnimacijuBre(int anim)
	{
		trenutnaAnimacijaIndex = anim;
		Debug.Log("Pustam animaciju  "+niz_animacija[anim].ime_animacije);
		gameObject.SetActive(true);
		StartCoroutine ("PustiAnimaciju", anim);
	}

	/// <summary>
	/// Runs as a coroutine so the reset to 0 can stand for a frame. On the first call
	/// trenutnaAnimacija is -1, which never equals anim, so the array is never indexed at -1.
	/// </summary>
	IEnumerator PustiAnimaciju(int anim)
	{
		if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
		{
			avatarAnimator.SetInteger(imePromenljiveAnimatora,0);
			// Resumes no sooner than a later frame, giving the Animator a chance to evaluate the 0
			// value.
			yield return new WaitForSeconds(0.001f);
		}
		trenutnaAnimacija = anim;
		PustiPravuAnimaciju(anim);
	}
	void PustiPravuAnimaciju(int anim)
	{
		Debug.Log("pusta animaciju: "+anim+ " Zabrana Klika: ");
		avatarAnimator.SetInteger("BrojAnimacije", niz_animacija[anim].brojka_animacije);

		// ovde se dogadjaju pauze izmedju animacija
		if (niz_animacija[anim].vraca_se_u_idle)
		{
			Debug.Log ("animacija "+anim+" zove cekaj");
			// Only the newest Cekaj may return to idle.
			StopCoroutine ("Cekaj");
			// Example: a 3 s clip with brzinaAnimacije 1.5 waits 2 s before PustiIdle.
			float duzinaKlipaUSekundama = niz_animacija [anim].klipAnimacije.length / niz_animacija[anim].brzinaAnimacije;
			StartCoroutine ("Cekaj", duzinaKlipaUSekundama);
		}

		// Always cancels a pending delayed sound from the previous entry, even when the new entry
		// has no sound.
		StopCoroutine("PustiZvukSaKashnjenjem");
		if (niz_animacija[anim].ima_zvuk)
		{
			// WaitForSeconds reads kashnjenje as soon as StartCoroutine runs the coroutine's first
			// step, so the value is captured before any later overwrite.
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
		}
	}
	 IEnumerator Cekaj(float duzina)
	 {
		Debug.Log("*********** ceka ******  " + duzina);
		yield return new WaitForSeconds(duzina);
		// The idle entry played here usually starts Cekaj again, closing the idle loop.
		PustiIdle(kojiIdle);
	 }

	IEnumerator PustiZvukSaKashnjenjem(int zvuk)
	{
		yield return new WaitForSeconds(kashnjenje);
		kashnjenje = 0.0f;
		// The sound is skipped while trideSve is inactive in the hierarchy.
		if (trideSve.activeInHierarchy)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(zvuk);
		}
	}

	/// <summary>
	/// Hides all dodaciZaAnimacije first, then chooses an entry by odakle. "PrekinuoTus" resets the
	/// hungry counter and then falls through to the default "razno" branch, because none of the
	/// other cases match it.
	/// </summary>
	public void PustiIdle(string odakle)
	{
		for (int i = 0; i < dodaciZaAnimacije.Length; i++)
		{
			if (dodaciZaAnimacije[i] != null)
			{
				dodaciZaAnimacije[i].SetActive(false);
			}
		}

		if (odakle == "PrekinuoTus")
		{
			brojIdleGladan = 0;
		}

		if (odakle == "PiskiMuSe")
		{
			Debug.Log("-----Broj IDle Piski " + brojIdlePiski);
			kojiIdle = "PiskiMuSe";
			// Alternates: counter 0 plays entry 8 and sets the counter to 1; counter 1 plays entry
			// 9 with one of three sounds and resets to 0. Random.Range(0,100) yields 0–99, so the
			// splits are 33/33/34 percent.
			if (brojIdlePiski == 1)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(9);
				int izborAudio = UnityEngine.Random.Range(0, 100);
				if (izborAudio < 33)
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(36, 0.1f);
				}
				else if (izborAudio < 66)
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.1f);
				}
				else
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(38, 0.1f);
				}
				brojIdlePiski = 0;
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(8);
				KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(35, 0.2f);
				brojIdlePiski++;
			}
		}
		else if (odakle == "GladanPanda")
		{
			kojiIdle = "GladanPanda";
			if (brojIdleGladan == 1)
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(6);

				// Length check guards short arrays configured in the inspector.
				if (dodaciZaAnimacije.Length > 2 && dodaciZaAnimacije[2] != null)
				{
					dodaciZaAnimacije[2].SetActive(true);
				}
				
				KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(176, 0.4f);
				
				int izborAudio = UnityEngine.Random.Range(0, 100);
				if (izborAudio < 50)
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(27, 0.2f);
				}
				else
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(28, 0.2f);
				}

				brojIdleGladan++;
			}
			else if (brojIdleGladan == 3)
			{
				brojIdleGladan = 0;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(5);

				if (dodaciZaAnimacije.Length > 0 && dodaciZaAnimacije[0] != null)
				{
					dodaciZaAnimacije[0].SetActive(true);
				}

				KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(149, 0.3f);

				int izborAudio = UnityEngine.Random.Range(0, 100);
				if (izborAudio < 50)
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(25, 0.1f);
				}
				else
				{
					KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(26, 0.1f);
				}
			}
			else
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(4);
				brojIdleGladan++;
			}
			Debug.Log("zove idle gladan "+ brojIdleGladan);
		}
		else if (odakle == "UmoranPanda")
		{
			Debug.Log ("zove idle umoran " + brojIdleUmoran);
			kojiIdle = "UmoranPanda";
			// Counter 0 plays entry 13 and moves to 1. Counter 1 picks entry 14 or 16 with even
			// odds, each with its own sound set, then resets.
			if (brojIdleUmoran == 1)
			{
				StopCoroutine("Cekaj");
				int izbor = UnityEngine.Random.Range(0, 100);
				if (izbor < 50)
				{
					PustiAnimacijuBre(14);
					int brojZvuka = UnityEngine.Random.Range(0, 100);
					if (brojZvuka < 25)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(31, 0.1f);
					}
					else if (brojZvuka < 50)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(32, 0.1f);
					}
					else if (brojZvuka < 75)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(33, 0.1f);
					}
					else
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(34, 0.1f);
					}
				}
				else 
				{
					PustiAnimacijuBre(16);
					int brojZvuka = UnityEngine.Random.Range(0, 100);
					if (brojZvuka < 33)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(61, 0.1f);
					}
					else if (brojZvuka < 66)
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(62, 0.26f);
					}
					else 
					{
						KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(63, 0.1f);
					}
				}
				brojIdleUmoran = 0;
				
			}
			else 
			{
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(13);
				brojIdleUmoran++;
			}

			
		}
		else if (odakle == "SmorenPanda")
		{
			// Leaves kojiIdle unchanged, so the next Cekaj continues whatever mode was last set.
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(13);
			brojIdleUmoran++;
		}
		else
		{
			kojiIdle = "razno";
			StopCoroutine("Cekaj");
			// Alternates entries 0 and 1 so that consecutive default idles differ.
			if (trenutnaAnimacijaIndex == 0)
			{
				PustiAnimacijuBre(1);
			}
			else 
			{
				PustiAnimacijuBre(0);
			}
			brojIdleStandardan++;
			
			Debug.Log("zove idle brojIdleSlusanje ");
		}
	}

	public void helloAnim()
	{
		Debug.Log("helloAnim");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(1);
		brojIdleStandardan = 0;

	}

	public void PoceoGolicanje()
	{
		StopCoroutine("Cekaj");
		Debug.Log("PoceoGolicanje");
		PustiAnimacijuBre(2);
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();

		int izborAudio = UnityEngine.Random.Range(0, 100);
		if (izborAudio < 50)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(85, 0.2f);
		}
		else
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(86, 0.2f);
		}
	}

	/// <summary>
	/// Plays entry 3, then MazenjeExtended1 plays entry 2 after 2.66 s and schedules this method
	/// again 3 s later. This loop runs until ZavrshioGolicanje.
	/// </summary>
	void PustiMazenjeEx1()
	{
		Debug.Log("Mazenje Extended");
		CancelInvoke("PustiMazenjeEx1");
		PustiAnimacijuBre(3);
		StartCoroutine ("MazenjeExtended1");
	}

	IEnumerator MazenjeExtended1()
	{
		yield return new WaitForSeconds(2.66f);
		PustiAnimacijuBre(2);
		Invoke("PustiMazenjeEx1", 3);
	}

	/// <summary>
	/// Cancels both the pending Invoke and the coroutine, because either half of the loop may be
	/// waiting. It plays no animation itself.
	/// </summary>
	public void ZavrshioGolicanje()
	{
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		brojIdleStandardan = 0;
		KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
	}

	public void JedeKrace()
	{
		Debug.Log("JedeKrace");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(7);
		brojIdleStandardan = 0;
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(42, 0.2f);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(148, 0.2f);
	}
	public void Pisanje()
	{
		Debug.Log("------- TUTORIAL PISANJE -------");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(11);/// animacija 
		brojIdleStandardan = 0;
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();

		// zvuk
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(51, 0.3f);
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(155, 2);
		
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(152, 3.4f);
	}
	public void OlaksaoSe()
	{
		Debug.Log("------- TUTORIAL PISKIO -------");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(12);/// animacija 
		brojIdleStandardan = 0;
		brojIdlePrljaviZubi = 3;
		// zvuk
		KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(153, 0.2f);
		
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(154);
	}

	/// <summary>
	/// maziMedveda is stopped both through the cor1 handle and by name.
	/// </summary>
	public void StopirajKoritinuKodPrekidaSpavanja()
	{
		if (gameObject != null)
		{
			KontrolaZvuka.kontrolaZvuka.StopirajKorutinu();
			KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
			if (cor1 != null)
			{
				StopCoroutine(cor1);
			}
			StopCoroutine("maziMedveda");
			CancelInvoke("SpavanjeExtended");
		}
	}

	/// <summary>
	/// Plays entry 15 with a random sound, then maziMedveda switches to SpavaLoop after 2.8666 s.
	/// The previous maziMedveda is stopped first so repeated calls do not stack.
	/// </summary>
	public void PripremaSpavanja()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(15);
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		int izborAudio = UnityEngine.Random.Range(0, 100);
		if (izborAudio < 33)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(61, 0.1f);
		}
		else if (izborAudio < 66)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(62, 0.26f);
		}
		else 
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(63, 0.1f);
		}

		StopCoroutine("maziMedveda");
		cor1 = StartCoroutine("maziMedveda", 2.8666f);
		
	}

	IEnumerator maziMedveda(float time)
	{
		yield return new WaitForSeconds(time);
		StopCoroutine("Cekaj");
		SpavaLoop();
	}

	/// <summary>
	/// Starts looping sounds 64 and 197. NaspavaoSe stops exactly these ids, so the two methods
	/// must stay paired.
	/// </summary>
	public void SpavaLoop()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(17);/// animacija 
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		// zvuk
		KontrolaZvuka.kontrolaZvuka.PustiLoop(64);
		KontrolaZvuka.kontrolaZvuka.PustiLoop(197);
	}

	public void NaspavaoSe()
	{
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(18);/// animacija 
		KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
		// zvuk
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(64);
		KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(197);
		int izborAudio = UnityEngine.Random.Range(0, 100);
		if (izborAudio < 33)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(65, 0.1f);
		}
		else if (izborAudio < 66)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(66, 0.1f);
		}
		else 
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(67, 0.1f);
		}
		
		CancelInvoke("SpavanjeExtended");
	}
}
