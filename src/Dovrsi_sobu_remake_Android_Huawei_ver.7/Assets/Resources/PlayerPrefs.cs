using UnityEngine;
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class PrefsPodatak
{
	public string key;
	/// <summary>
	/// Type code given by the Set methods: 1 float, 2 int, 3 string.
	/// </summary>
	public int tip;
}

public class PlayerPrefs: MonoBehaviour
{
	/// <summary>
	/// Holds keys written through the Set methods in this run or loaded by UcitajListu. DeleteKey
	/// and DeleteAll do not change it.
	/// </summary>
	public static List<PrefsPodatak> listaItemaPrefs=new List<PrefsPodatak>();
	public static void UcitajListu()
	{
		// Clears the list, then reads LISTA0, LISTA1 and so on, stopping at the first missing
		// index, so entries after a gap are not read.
		listaItemaPrefs.RemoveRange (0, listaItemaPrefs.Count);
		for (int i = 0; HasKey ("LISTA" + i.ToString ()); i++) 
		{
			string c = UnityEngine.PlayerPrefs.GetString (("LISTA"+i.ToString()));
			// Each value splits on ###, so "score###2" gives key score and tip 2. A value without
			// ### throws on tempstr[1], and a key that itself contains ### fails in int.Parse.
			string[] tempstr= c.Split(new string[] { "###" }, System.StringSplitOptions.None);
			PrefsPodatak pp = new PrefsPodatak ();
			pp.tip = int.Parse (tempstr [1]);
			pp.key = tempstr [0];
			listaItemaPrefs.Add (pp);

		}
	}
	public static void SacuvajCeluListu()
	{
		for (int i = 0; i < listaItemaPrefs.Count; i++)
		{
			// Writes entry i as key###tip under LISTAi, the format UcitajListu parses. It does not
			// call Save.
			UnityEngine.PlayerPrefs.SetString (("LISTA"+i.ToString()),listaItemaPrefs[i].key+"###"+listaItemaPrefs[i].tip);
		}
	}
	public static void Save()
	{
		UnityEngine.PlayerPrefs.Save ();
	}
	public static bool ProveriKljuc(string kljuc)
	{
		bool imaLi = false;
		// Scans the whole list with no early exit and returns true if any entry has exactly this
		// key.
		for (int i = 0; i < listaItemaPrefs.Count; i++)
		{
			if (listaItemaPrefs [i].key == kljuc) {
				imaLi = true;
			}
		}
		return imaLi;
	}
	public static void SetFloat(string key, float value)
	{

		PrefsPodatak pp = new PrefsPodatak ();
		pp.tip=1;
		pp.key=key;
		// Only the first Set for a key adds it, so the tip comes from that first call: SetFloat
		// and then SetInt on one key keeps tip 1.
		if(!ProveriKljuc(key))
			listaItemaPrefs.Add (pp);
		
		UnityEngine.PlayerPrefs.SetFloat(key, value);
	}
	public static void SetInt(string key, int value)
	{
		PrefsPodatak pp = new PrefsPodatak ();
		pp.tip=2;
		pp.key=key;
		if(!ProveriKljuc(key))
			listaItemaPrefs.Add (pp);

		UnityEngine.PlayerPrefs.SetInt (key, value);
	}
	public static void SetString(string key,string value)
	{
		PrefsPodatak pp = new PrefsPodatak ();
		pp.tip=3;
		pp.key=key;
		if(!ProveriKljuc(key))
			listaItemaPrefs.Add (pp);

		UnityEngine.PlayerPrefs.SetString (key, value);
	}
	public static void StampajListu()
	{
		Debug.LogWarning ("PocetakListe");
		for (int i = 0; i < listaItemaPrefs.Count; i++)
		{
			Debug.LogWarning ("Lista: " + listaItemaPrefs [i].key + " ---- " + listaItemaPrefs [i].tip);
		}
		Debug.LogWarning ("KrajListe");
	}
	public static float GetFloat(string key)
	{
		return UnityEngine.PlayerPrefs.GetFloat (key);
	}
	public static int GetInt(string key)
	{
		return UnityEngine.PlayerPrefs.GetInt (key);
	}
	public static string GetString(string key)
	{
		return UnityEngine.PlayerPrefs.GetString (key);
	}
	public static float GetFloat(string key,float value)
	{
		return UnityEngine.PlayerPrefs.GetFloat (key,value);
	}
	public static int GetInt(string key,int value)
	{
		return UnityEngine.PlayerPrefs.GetInt (key, value);

	}
	public static string GetString(string key,string value)
	{
		return UnityEngine.PlayerPrefs.GetString (key,value);
	}
	public static bool HasKey(string key)
	{
		return UnityEngine.PlayerPrefs.HasKey (key);
	}
	public static void DeleteKey(string key)
	{
		UnityEngine.PlayerPrefs.DeleteKey (key);
	}
	public static void DeleteAll()
	{
		UnityEngine.PlayerPrefs.DeleteAll ();
	}

}
