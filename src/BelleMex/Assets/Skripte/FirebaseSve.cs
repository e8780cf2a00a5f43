/*
 * Handles share codes, vouchers and feedback against the Firebase Realtime Database, using
 * coroutines that poll each task until it completes. NadjiMojKod draws random numpad codes until
 * it finds one not yet stored, claims it with count 0 and caches it locally. ProveriKod rejects an
 * empty code, the player's own code or a code already used, and otherwise raises the stored use
 * count. ProveriVaucer reports its result to the voucher dialog, and feedback is pushed as a new
 * entry.
 */
using UnityEngine;
using System.Collections;
using System.Threading.Tasks;
using Firebase.Database;

// Na objektu KontrolaProtokaKrozEkrane: kodovi za deljenje (moj kod, kod prijatelja), vauceri i feedback
// preko Firebase baze. Odgovori za kodove idu kroz Komunikaciju (MyCode / ValidCode / InvalidCode).
// U bazi: kodovi/<kod> = broj iskoriscenja, vauceri/<kod> = "koin:<n>" ili "dijamant:<n>", feedback/<id>.
public class FirebaseSve : MonoBehaviour {

	public static FirebaseSve firebaseSve;
	public vaucerDijalog vaucer;
	public int duzinaKoda = 6;

	void Awake()
	{
		firebaseSve = this;
	}

	/// <summary>
	/// When no Komunikacija object exists, the reply is skipped.
	/// </summary>
	void Komunikaciji(string metoda, string arg)
	{
		GameObject komunikacija = GameObject.Find("Komunikacija");
		if (komunikacija != null)
		{
			komunikacija.SendMessage(metoda, arg);
		}
	}

	DatabaseReference Baza(string grana)
	{
		return FirebaseDatabase.DefaultInstance.GetReference(grana);
	}

	public void GetMyCode()
	{
		StartCoroutine(NadjiMojKod());
	}

	IEnumerator NadjiMojKod()
	{
		string kod = PlayerPrefs.GetString("MojKodZaDeljenje", string.Empty);
		// A cached code skips the loop entirely; with no cached code, drawing repeats until a free
		// code is claimed, and a failed read ends with InvalidCode.
		while (kod.Length == 0)
		{
			string novi = string.Empty;
			for (int i = 0; i < duzinaKoda; i++)
			{
				// With duzinaKoda at 6, six draws each append one entry from numpadFigures.
				novi += Konstante.numpadFigures[Random.Range(0, Konstante.numpadFigures.Length)];
			}
			Task<DataSnapshot> zauzet = Baza("kodovi").Child(novi).GetValueAsync();
			while (!zauzet.IsCompleted) yield return null;
			if (zauzet.IsFaulted) { Komunikaciji("InvalidCode", string.Empty); yield break; }
			if (!zauzet.Result.Exists)
			{
				Task upis = Baza("kodovi").Child(novi).SetValueAsync(0);
				while (!upis.IsCompleted) yield return null;
				kod = novi;
				PlayerPrefs.SetString("MojKodZaDeljenje", kod);
			}
		}
		Komunikaciji("MyCode", kod);
	}

	public void CheckCode(string kod)
	{
		StartCoroutine(ProveriKod(kod.Trim().ToUpper()));
	}

	IEnumerator ProveriKod(string kod)
	{
		if (kod.Length == 0 || kod == PlayerPrefs.GetString("MojKodZaDeljenje", string.Empty) || PlayerPrefs.HasKey("IskoristioKod" + kod))
		{
			Komunikaciji("InvalidCode", kod);
			yield break;
		}
		Task<DataSnapshot> t = Baza("kodovi").Child(kod).GetValueAsync();
		while (!t.IsCompleted) yield return null;
		if (t.IsFaulted || !t.Result.Exists)
		{
			Komunikaciji("InvalidCode", kod);
			yield break;
		}
		int broj;
		// A value that does not parse leaves broj at 0, so the stored count becomes 1; the write
		// is not awaited.
		int.TryParse(t.Result.Value.ToString(), out broj);
		Baza("kodovi").Child(kod).SetValueAsync(broj + 1);
		// Marking the code as used locally makes a second entry of the same code fail at the first
		// check.
		PlayerPrefs.SetString("IskoristioKod" + kod, "sss");
		Komunikaciji("ValidCode", kod);
	}

	public void VratiSaFirebaseKodove(string kod)
	{
		StartCoroutine(ProveriVaucer(kod.Trim()));
	}

	IEnumerator ProveriVaucer(string kod)
	{
		Task<DataSnapshot> t = Baza("vauceri").Child(kod).GetValueAsync();
		while (!t.IsCompleted) yield return null;
		if (t.IsFaulted)
		{
			vaucer.PodesiStanjeDijaloga("greska");
			yield break;
		}
		// A stored "koin:50" splits into two parts and grants 50 coins, and any other prefix
		// grants the other currency; a missing or malformed value ends as kodNijeUbazi.
		string[] dobitak = t.Result.Exists ? t.Result.Value.ToString().Split(':') : new string[0];
		int vrednost;
		if (dobitak.Length != 2 || !int.TryParse(dobitak[1], out vrednost) || PlayerPrefs.HasKey("IskoristioVaucer" + kod))
		{
			vaucer.PodesiStanjeDijaloga("kodNijeUbazi");
			yield break;
		}
		PlayerPrefs.SetString("IskoristioVaucer" + kod, "sss");
		vaucer.PodesiDobitak(dobitak[0] == "koin", vrednost);
	}

	public void PosaljiFeedback(string tekst, string jezik, string uredjaj)
	{
		// Push creates a new unique child, and the entry is one string joined with "|".
		Baza("feedback").Push().SetValueAsync(jezik + "|" + uredjaj + "|" + tekst);
	}
}
