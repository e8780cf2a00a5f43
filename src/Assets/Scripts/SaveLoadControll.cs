/*
 * Saves and restores game progress in numbered slot files. Each file holds every tracked
 * preference key with its type and value. Awake merges the key list kept in memory with the one
 * saved by earlier runs, and pausing or quitting writes that list out. Snimi writes one slot and
 * raises the saved-slot count kept under "brojSacuvanihProgresa". Ucitaj deletes tracked keys that
 * the file lacks, writes the file's values back, and then restores that count so loading an older
 * slot never lowers it.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

// Na objektu Komunikacija: snimljeni progresi su fajlovi playerInfo<N>.dat u persistentDataPath, svaki sa
// PlayerPrefs igre (kljucevi iz liste koju vodi PlayerPrefs omotac), red po kljuc: tip###kljuc###vrednost.
public class SaveLoadControll : MonoBehaviour {

	public int brojSnimljenih;

	// lista kljuceva iz proslih pokretanja (LISTA<i>), uz one vec upisane u ovom
	void Awake()
	{
		// The list is copied before UcitajListu replaces it, so keys registered earlier in this
		// run survive the reload; each is re-added only when ProveriKljuc does not find it, which
		// keeps duplicates out.
		List<PrefsPodatak> bilo = new List<PrefsPodatak>(PlayerPrefs.listaItemaPrefs);
		PlayerPrefs.UcitajListu();
		foreach (PrefsPodatak pp in bilo)
		{
			if (!PlayerPrefs.ProveriKljuc(pp.key))
				PlayerPrefs.listaItemaPrefs.Add(pp);
		}
	}

	void OnApplicationPause(bool pauza)
	{
		if (pauza)
			PlayerPrefs.SacuvajCeluListu();
	}

	void OnApplicationQuit()
	{
		PlayerPrefs.SacuvajCeluListu();
	}

	public void PodesiLoadSaveEkranNaPocetku(int broj)
	{
		// A positive count marks that a saved game exists; zero clears the flag.
		brojSnimljenih = broj;
		Konstante.imaSaveGame = broj > 0;
	}

	// prvi slot je automatski
	public void AutoSave()
	{
		Snimi(1);
	}

	public string Putanja(int slot)
	{
		return Application.persistentDataPath + "/playerInfo" + slot.ToString() + ".dat";
	}

	public void Snimi(int slot)
	{
		// The key list is saved first, so it stays in step with the slot file written below.
		PlayerPrefs.SacuvajCeluListu();
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < PlayerPrefs.listaItemaPrefs.Count; i++)
		{
			PrefsPodatak pp = PlayerPrefs.listaItemaPrefs[i];
			if (!PlayerPrefs.HasKey(pp.key))
				continue;
			// Floats use round-trip format in invariant culture so they parse back exactly on any
			// device locale; type 2 is read as int, and any other type is read as a string.
			string vrednost = pp.tip == 1 ? PlayerPrefs.GetFloat(pp.key).ToString("R", System.Globalization.CultureInfo.InvariantCulture)
				: pp.tip == 2 ? PlayerPrefs.GetInt(pp.key).ToString() : PlayerPrefs.GetString(pp.key);
			// Newlines are escaped so each key keeps to one line; a string value "a\nb" under key
			// "x" is written as the type, then ###x###a\nb with a literal backslash.
			sb.Append(pp.tip).Append("###").Append(pp.key).Append("###").Append(vrednost.Replace("\n", "\\n")).Append('\n');
		}
		File.WriteAllText(Putanja(slot), sb.ToString());
		// The count only grows: saving slot 2 when 3 slots exist leaves it at 3.
		if (slot > brojSnimljenih)
		{
			brojSnimljenih = slot;
			PlayerPrefs.SetInt("brojSacuvanihProgresa", brojSnimljenih);
		}
		Konstante.imaSaveGame = true;
		PlayerPrefs.Save();
	}

	public bool Ucitaj(int slot)
	{
		if (!File.Exists(Putanja(slot)))
			return false;
		// The count is captured before keys are deleted and rewritten, because the file may carry
		// an older count.
		int broj = brojSnimljenih;
		string[] redovi = File.ReadAllLines(Putanja(slot));
		HashSet<string> snimljeni = new HashSet<string>();
		foreach (string red in redovi)
		{
			// The split limit of 3 keeps any "###" inside a value in the third part.
			string[] delovi = red.Split(new string[] { "###" }, 3, System.StringSplitOptions.None);
			if (delovi.Length == 3)
				snimljeni.Add(delovi[1]);
		}
		// sto je nastalo posle snimanja ne pripada ucitanom progresu
		for (int i = PlayerPrefs.listaItemaPrefs.Count - 1; i >= 0; i--)
		{
			// The loop runs from the end so RemoveAt does not shift entries it has not reached
			// yet; the slot-count key is spared so it can be set again below.
			string kljuc = PlayerPrefs.listaItemaPrefs[i].key;
			if (!snimljeni.Contains(kljuc) && kljuc != "brojSacuvanihProgresa")
			{
				PlayerPrefs.DeleteKey(kljuc);
				PlayerPrefs.listaItemaPrefs.RemoveAt(i);
			}
		}
		foreach (string red in redovi)
		{
			string[] delovi = red.Split(new string[] { "###" }, 3, System.StringSplitOptions.None);
			if (delovi.Length < 3)
				continue;
			// This undoes the newline escaping done in Snimi.
			string vrednost = delovi[2].Replace("\\n", "\n");
			if (delovi[0] == "1")
				PlayerPrefs.SetFloat(delovi[1], float.Parse(vrednost, System.Globalization.CultureInfo.InvariantCulture));
			else if (delovi[0] == "2")
				PlayerPrefs.SetInt(delovi[1], int.Parse(vrednost));
			else
				PlayerPrefs.SetString(delovi[1], vrednost);
		}
		PlayerPrefs.SetInt("brojSacuvanihProgresa", broj);
		PlayerPrefs.SacuvajCeluListu();
		PlayerPrefs.Save();
		return true;
	}
}
