/*
 * Stores int and bool arrays as one comma-separated string per key.
 */
using UnityEngine;

//nizovi int i bool u PlayerPrefs; citanje vraca bar trazenu duzinu (dopunjeno podrazumevanom vrednoscu)
public static class PlayerPrefsX {

	public static bool SetIntArray (string key, int[] niz) {
		PlayerPrefs.SetString (key, string.Join (",", System.Array.ConvertAll (niz, x => x.ToString ())));
		return true;
	}

	public static int[] GetIntArray (string key, int defaultValue, int size) {
		string[] delovi = Delovi (key);
		// The length is the larger of size and the stored count: stored "3,5" with size 4 and
		// default 0 reads as [3,5,0,0], and stored data longer than size is returned in full.
		int[] niz = new int[Mathf.Max (size, delovi.Length)];
		for (int i = 0; i < niz.Length; i++) {
			niz [i] = i < delovi.Length ? int.Parse (delovi [i]) : defaultValue;
		}
		return niz;
	}

	public static bool SetBoolArray (string key, bool[] niz) {
		PlayerPrefs.SetString (key, string.Join (",", System.Array.ConvertAll (niz, x => x ? "1" : "0")));
		return true;
	}

	public static bool[] GetBoolArray (string key, bool defaultValue, int size) {
		string[] delovi = Delovi (key);
		bool[] niz = new bool[Mathf.Max (size, delovi.Length)];
		for (int i = 0; i < niz.Length; i++) {
			// Any stored part other than "1" reads as false.
			niz [i] = i < delovi.Length ? delovi [i] == "1" : defaultValue;
		}
		return niz;
	}

	static string[] Delovi (string key) {
		string s = PlayerPrefs.GetString (key, string.Empty);
		// A missing or empty value gives no parts, so every slot takes the default.
		return s.Length == 0 ? new string[0] : s.Split (',');
	}
}
