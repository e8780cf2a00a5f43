/*
 * Keeps four room energies as integers capped at 100, with the bathroom bar also adding teeth
 * cleanliness. Awake sets each to 10 and pushes it to the room buttons. Update then eases each
 * displayed float toward its target and refreshes the button. Tutorial triggers fill rooms over
 * time and then unlock the next room's button through otvoriSobu: Mazenje unlocks the kitchen and
 * PojeoHranuTut unlocks the bathroom. Keys A, S and F add 5 to the living room, kitchen and sleep
 * energies.
 */
using UnityEngine;
using System.Collections;

public class KontrolaEnergijaTut : MonoBehaviour {
	/// <summary>
	/// Fraction of the remaining gap closed per frame, so easing speed depends on frame rate.
	/// Example: from -1 toward 10, the first frame gives -1 + 0.1 × 11 = 0.1.
	/// </summary>
	float brzinaLerpa = 0.1f;
	/// <summary>
	/// Starting at -1 makes Update animate each bar up from below its Awake value.
	/// </summary>
	float trenutnaVrednostDnevna = -1;
	float trenutnaVrednostKuhinja = -1;
	float trenutnaVrednostKupatilo = -1;
	float trenutnaVrednostSpavaca = -1;
	/// <summary>
	/// Added to the bathroom energy to form that bar's target. After OpraniZubi, a full bathroom
	/// gives a target of 125.
	/// </summary>
	int trenutnaVrednostCistoceZuba = 25;

	/// <summary>
	/// True until Start, so pause events before Start log nothing.
	/// </summary>
	bool palimIgru = true;

	public KontrolaProtokaKrozEkraneTut otvoriSobu;

	public DugmeSoba dnevnaDugme;
	public DugmeSoba kuhinjaDugme;
	public DugmeSoba kupatiloDugme;
	public DugmeSoba spavacaDugme;


	/// <summary>
	/// Awake overwrites these initial values.
	/// </summary>
	private int energijaDnevnaSoba = 100;
	private int energijaKuhinjaSoba = 100;
	private int energijaKupatiloSoba = 20;
	private int energijaSpavacaSoba = 100;

	void Awake()
	{
		
		energijaDnevnaSoba = 10;
		energijaKuhinjaSoba = 10;
		energijaKupatiloSoba = 10;
		energijaSpavacaSoba = 10;
		trenutnaVrednostCistoceZuba = 0;
		dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
		kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
		kupatiloDugme.PodesiProgress(energijaKupatiloSoba+trenutnaVrednostCistoceZuba);
		spavacaDugme.PodesiProgress(energijaSpavacaSoba);
	}

	void Start()
	{
		palimIgru = false;
	}

	public void Mazenje()
	{
		
		// poceoMazenje is never reset in this class, so the fill and kitchen unlock happen once
		// per instance.
		if (!poceoMazenje)
		{
			poceoMazenje = true;
			StartCoroutine("DodajEnergijuDnevnaza3sec");
		}
	}

	bool poceoMazenje = false;
	IEnumerator DodajEnergijuDnevnaza3sec()
	{
		// Integer division: from 10, the gap is 90 and 90/4 = 22, giving 32, 54, 76, 98 half a
		// second apart. The value is then forced to 100, and the kitchen unlocks 1 s later.
		int razlika = 100 - energijaDnevnaSoba;
		
		for (int i = 0; i < 4; i++)
		{
			energijaDnevnaSoba += razlika/4;
			ProveriEnergijuDnevna();

			yield return new WaitForSeconds(0.5f);
		}
		
		energijaDnevnaSoba = 100;
		ProveriEnergijuDnevna();

		yield return new WaitForSeconds(1);

		otvoriSobu.UpaliDugmeKuhinja();
	}

	public float VratiEnergijuDnevna()
	{
		return energijaDnevnaSoba;
	}

	public void PojeoHranuTut()
	{
		StartCoroutine("DodajEnergijuKuhinjaza1sec");
	}

	IEnumerator DodajEnergijuKuhinjaza1sec()
	{
		// Jumps straight to 100 after 1.5 s, then unlocks the bathroom 1 s later.
		yield return new WaitForSeconds(1.5f);
		energijaKuhinjaSoba = 100;
		ProveriEnergijuKuhinja();

		yield return new WaitForSeconds(1);

		otvoriSobu.UpaliDugmeKupatilo();
	}

	public void Pishkio()
	{
		StartCoroutine("PovecavajPostpeneo");
	}

	IEnumerator PovecavajPostpeneo()
	{
		// From 10 the step is 90/5 = 18, giving 28, 46, 64, 82 one second apart. The final
		// assignment then lifts the value to 100.
		int razlika = 100 - energijaKupatiloSoba;
		
		for (int i = 0; i < 4; i++)
		{
			energijaKupatiloSoba += razlika/5;
			ProveriEnergijuKupatilo();

			yield return new WaitForSeconds(1f);
		}
		
		energijaKupatiloSoba = 100;
		ProveriEnergijuKupatilo();
	}

	public void SpavaTut()
	{
		energijaSpavacaSoba = 100;
		ProveriEnergijuSpavanje();
	}

	IEnumerator PovecavajPostpeneoSpavanjeTUT()
	{
		// From 10 the step is 90/6 = 15, so six steps 2.9 s apart reach exactly 100. The last step
		// triggers the wake message in ProveriEnergijuSpavanje.
		int razlika = 100 - energijaSpavacaSoba;
		
		for (int i = 0; i < 6; i++)
		{
			energijaSpavacaSoba += razlika/6;
			ProveriEnergijuSpavanje();

			yield return new WaitForSeconds(2.9f);
		}
		
		energijaSpavacaSoba = 100;
	}

	private void ProveriEnergijuDnevna()
	{
	}

	private void ProveriEnergijuKuhinja()
	{
	}

	private void ProveriEnergijuKupatilo()
	{
	}

	/// <summary>
	/// Fires on every change that leaves the value at or above 100, so repeated additions send the
	/// message repeatedly. The target object is looked up by name each time.
	/// </summary>
	private void ProveriEnergijuSpavanje()
	{
		if (energijaSpavacaSoba >= 100)
		{
			print ("Probudi Pandu");
			if (GameObject.Find ("3SobaSpavaca2d") != null) {
				GameObject.Find ("3SobaSpavaca2d").SendMessage ("ProbudiAvataraKadaSeNaspava");
			}
		}
	}

	private void ProveriEnergijuCistoceZuba()
	{
		print ("Vrednost Cistoce Zuba " + trenutnaVrednostCistoceZuba);
	}

	private void ProveriDnevnuSobu()
	{
		
	}

	private void ProveriKuhinju()
	{
		
	}

	private void ProveriKupatilo()
	{
		
	}

	private void ProveriSpavacu()
	{
		
	}

	private void ProveriCistocu()
	{
		

	}

	private void ProveriCistocuZuba()
	{
		

	}
	private void Tajmer()
	{
		
	}

	private void SmanjiDnevnuZa1()
	{
		if (energijaDnevnaSoba >0) {energijaDnevnaSoba--;}
		ProveriEnergijuDnevna();
	}	

	private void PovecajDnevnuZa1()
	{
		// Adds 3 and then clamps: 99 becomes 102 and then 100.
		if (energijaDnevnaSoba < 100) {energijaDnevnaSoba += 3;}
		if (energijaDnevnaSoba >= 100) {energijaDnevnaSoba = 100;}
		ProveriEnergijuDnevna();
	}	

	private void SmanjiKuhinjuZa1()
	{
		if (energijaKuhinjaSoba >0) {energijaKuhinjaSoba--;}
		ProveriEnergijuKuhinja();
	}

	private void SmanjiSpavacuZa1()
	{
		if (energijaSpavacaSoba >0) {energijaSpavacaSoba--;}
		ProveriEnergijuSpavanje();
	}

	private void PovecajSpavacuZa1()
	{
		if (energijaSpavacaSoba < 100) {energijaSpavacaSoba++;}
		ProveriEnergijuSpavanje();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.A))
		{
			DodajEnergijuDnevna(5);
		}
		if (Input.GetKeyUp(KeyCode.S))
		{
			DodajEnergijuKuhinja(5);
		}
		if (Input.GetKeyUp(KeyCode.F))
		{
			DodajEnergijuSpavanje(5);
		}

		if(Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
		{
			trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
			dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
		}

		if(Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
		{
			trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
			kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
		}

		// The bathroom bar eases toward the sum of energy and teeth cleanliness, not toward energy
		// alone.
		if(Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba+trenutnaVrednostCistoceZuba)) > 0.01f)
		{
			trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, (energijaKupatiloSoba+trenutnaVrednostCistoceZuba), brzinaLerpa);
			kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
		}
		if(Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
		{
			trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
			spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
		}
	}
	/// <summary>
	/// Clamps only at 100, so a negative argument can push the value below 0.
	/// </summary>
	public void DodajEnergijuDnevna(int en)
	{
		energijaDnevnaSoba += en;
		if (energijaDnevnaSoba > 100) {energijaDnevnaSoba = 100;}
		ProveriEnergijuDnevna();
	}

	public void DodajEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba += en;
		if (energijaKuhinjaSoba > 100) {energijaKuhinjaSoba = 100;}
		ProveriEnergijuKuhinja();
	}

	public void OpraniZubi()
	{
		trenutnaVrednostCistoceZuba = 25;
	}

	public void DodajEnergijuSpavanje(int en)
	{
		print ("dodaje " + en);
		energijaSpavacaSoba += en;
		if (energijaSpavacaSoba > 100) {energijaSpavacaSoba = 100;}
		ProveriEnergijuSpavanje();
	}

	/// <summary>
	/// Clamps at 0: 3 minus 5 gives 0.
	/// </summary>
	public void SmanjiEnergijuSpavanje(int en)
	{
		energijaSpavacaSoba -= en;
		if (energijaSpavacaSoba < 0) {energijaSpavacaSoba = 0;}
		ProveriEnergijuSpavanje();
	}

	public void PopioPotionEnergijaSpavanje()
	{
		energijaSpavacaSoba = 100;
		ProveriEnergijuSpavanje();
	}
	public void PopioPotionHungry()
	{
		energijaKuhinjaSoba = 100;
		ProveriEnergijuKuhinja();
	}


	void OnApplicationPause (bool paused) {
		if (!palimIgru)
		{
			if (paused)
			{
				print ("Ide na pauzu");
			}
			else
			{
				print ("Vraca se sa pauze");
			}
		}
	}
}
