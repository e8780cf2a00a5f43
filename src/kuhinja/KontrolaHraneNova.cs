/*
 * Lays bought food onto the kitchen plates and subtracts food as it is eaten. Counts for each food
 * type are int arrays stored through PlayerPrefsX, and they are reread before every use. A food
 * object finds its slot by its name, a type prefix followed by an index. The arrows shift the
 * starting item and lay the plates out again, eating saves the lowered count and does the same,
 * and VratiBrojHrana sums every slot.
 */
using UnityEngine;
using System.Collections.Generic;

// Hrana kupljena u frizideru (FrizideriSvi) na tanjirima u kuhinji: kolicine cita iz istih nizova u PlayerPrefs,
// strelice listaju kupljenu hranu po tanjirima, pojedena hrana se skida sa kolicine.
public class KontrolaHraneNova : MonoBehaviour {

	public ProveraHranaNaTanjiru[] tanjiri;
	public GameObject[] hrane;

	string[] imenaHrane = new string[7]{ "HranaDrinks", "HranaFast", "HranaFruits", "HranaMeals", "HranaSweet", "HranaVeggies", "HranaPotions" };
	string[] imenaNizova = new string[7]{ "kolicinaNamirnicaDrinks", "kolicinaNamirnicaFastFood", "kolicinaNamirnicaFruits", "kolicinaNamirnicaMeals", "kolicinaNamirnicaSweets", "kolicinaNamirnicaVeggies", "kolicinaNamirnicaPotions" };
	/// <summary>
	/// These are the lengths passed to GetIntArray for each stored array, in the same order as
	/// imenaHrane and imenaNizova.
	/// </summary>
	int[] velicineNizova = new int[7]{ 8, 8, 8, 8, 8, 8, 3 };
	int[][] kolicine = new int[7][];
	int prvaHrana;

	void OnEnable () {
		PoredjajHranu ();
	}

	public void StrelicaLevo () {
		prvaHrana--;
		PoredjajHranu ();
	}

	public void StrelicaDesno () {
		prvaHrana++;
		PoredjajHranu ();
	}

	public void PojeoHranu (string ime) {
		UcitajKolicine ();
		int tip, redniBroj;
		// Nothing is changed for a name that doesn't parse or a slot already at zero, but the
		// plates are still laid out again.
		if (RazloziIme (ime, out tip, out redniBroj) && kolicine [tip] [redniBroj] > 0) {
			kolicine [tip] [redniBroj]--;
			PlayerPrefsX.SetIntArray (imenaNizova [tip], kolicine [tip]);
		}
		PoredjajHranu ();
	}

	public int VratiBrojHrana () {
		UcitajKolicine ();
		int ukupno = 0;
		for (int i = 0; i < kolicine.Length; i++) {
			for (int j = 0; j < kolicine [i].Length; j++) {
				ukupno += kolicine [i] [j];
			}
		}
		return ukupno;
	}

	void UcitajKolicine () {
		for (int i = 0; i < imenaNizova.Length; i++) {
			kolicine [i] = PlayerPrefsX.GetIntArray (imenaNizova [i], 0, velicineNizova [i]);
		}
	}

	/// <summary>
	/// For example, "HranaFruits2" gives tip 2 and redniBroj 2. The index is checked against the
	/// loaded array, so UcitajKolicine must run first.
	/// </summary>
	bool RazloziIme (string ime, out int tip, out int redniBroj) {
		for (tip = 0; tip < imenaHrane.Length; tip++) {
			if (ime.StartsWith (imenaHrane [tip]) && int.TryParse (ime.Substring (imenaHrane [tip].Length), out redniBroj)
				&& redniBroj >= 0 && redniBroj < kolicine [tip].Length) {
				return true;
			}
		}
		redniBroj = 0;
		return false;
	}

	// svaka kupljena hrana na po jedan tanjir, od prvaHrana redom; ostala se sklanja
	void PoredjajHranu () {
		UcitajKolicine ();
		List<GameObject> kupljene = new List<GameObject> ();
		for (int i = 0; i < hrane.Length; i++) {
			int tip, redniBroj;
			// Every food is hidden first, so food left off a plate stays hidden.
			hrane [i].SetActive (false);
			if (RazloziIme (hrane [i].name, out tip, out redniBroj) && kolicine [tip] [redniBroj] > 0) {
				kupljene.Add (hrane [i]);
			}
		}
		if (kupljene.Count > 0) {
			// This wraps the start index into range after an arrow step past either end. For
			// example, with 3 bought and prvaHrana -1: (-1 % 3 + 3) % 3 = 2.
			prvaHrana = ((prvaHrana % kupljene.Count) + kupljene.Count) % kupljene.Count;
		} else {
			prvaHrana = 0;
		}
		for (int i = 0; i < tanjiri.Length; i++) {
			if (i < kupljene.Count) {
				// Plate i takes item (prvaHrana + i) mod the count. With 5 bought, 3 plates and
				// start 4, the plates get items 4, 0 and 1. Plates past the count get nothing.
				Transform hrana = kupljene [(prvaHrana + i) % kupljene.Count].transform;
				hrana.SetParent (tanjiri [i].tanjir, false);
				hrana.localPosition = Vector3.zero;
				hrana.SetAsFirstSibling ();
				hrana.gameObject.SetActive (true);
			}
			if (tanjiri [i].gameObject.activeInHierarchy) {
				tanjiri [i].ProveriTanjire ();
			}
		}
	}
}
