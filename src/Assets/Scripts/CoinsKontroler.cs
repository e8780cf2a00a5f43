/*
 * Keeps the coin and diamond balances in static Konstante fields, writes both to PlayerPrefs on
 * every change and refreshes both labels.
 */
using UnityEngine;
using UnityEngine.UI;

//na objektu "CoinsControler": koini i dijamanti igraca (PlayerPrefs brojKoina/brojDijamanata, pocetne vrednosti daje Komunikacija)
public class CoinsKontroler : MonoBehaviour {

	public Text brojKoinaText;
	public Text brojDijamanataText;

	void Awake () {
		// The value already in Konstante is the fallback, so it is kept when no save exists yet.
		Konstante.brojKoina = PlayerPrefs.GetInt ("brojKoina", Konstante.brojKoina);
		Konstante.brojDijamanata = PlayerPrefs.GetInt ("brojDijamanata", Konstante.brojDijamanata);
		OsveziTekstove ();
	}

	public void PovecajBrojKoina (int broj) {
		Konstante.brojKoina += broj;
		Sacuvaj ();
	}

	public void SmanjiBrojKoina (int broj) {
		Konstante.brojKoina -= broj;
		Sacuvaj ();
	}

	public void PovecajBrojDijamanata (int broj) {
		Konstante.brojDijamanata += broj;
		Sacuvaj ();
	}

	public void SmanjiBrojDijamanata (int broj) {
		Konstante.brojDijamanata -= broj;
		Sacuvaj ();
	}

	//uzima cenu samo ako ima dovoljno
	public bool ProveriDaLiImaDovoljnoKoinaIKupi (int cena) {
		// An equal balance is enough: with 50 coins a price of 50 buys and leaves 0, while with 49
		// coins nothing is taken.
		if (Konstante.brojKoina < cena) {
			return false;
		}
		SmanjiBrojKoina (cena);
		return true;
	}

	public bool ProveriDaLiImaDovoljnoDijamanataIKupi (int cena) {
		if (Konstante.brojDijamanata < cena) {
			return false;
		}
		SmanjiBrojDijamanata (cena);
		return true;
	}

	void Sacuvaj () {
		PlayerPrefs.SetInt ("brojKoina", Konstante.brojKoina);
		PlayerPrefs.SetInt ("brojDijamanata", Konstante.brojDijamanata);
		// Both keys are saved together, so a change to one currency also rewrites the other.
		PlayerPrefs.Save ();
		OsveziTekstove ();
	}

	void OsveziTekstove () {
		// The labels are optional, so a scene without them still keeps the balances.
		if (brojKoinaText != null) brojKoinaText.text = Konstante.brojKoina.ToString ();
		if (brojDijamanataText != null) brojDijamanataText.text = Konstante.brojDijamanata.ToString ();
	}
}
