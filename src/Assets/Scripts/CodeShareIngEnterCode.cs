/*
 * Checks a friend's typed code: blank input shows the error at once, offline input shows a toast,
 * and otherwise the trimmed code goes to Komunikacija.
 */
using UnityEngine;
using UnityEngine.UI;

// Unos koda prijatelja: Komunikacija.CheckCode -> FirebaseSve -> ValidCode (kovceg 1) ili InvalidCode (IncorrectCode).
public class CodeShareIngEnterCode : MonoBehaviour {

	public InputField unosKoda;
	public Text greska;

	void OnEnable()
	{
		unosKoda.text = string.Empty;
		greska.gameObject.SetActive(false);
	}

	public void ProveriKod()
	{
		greska.gameObject.SetActive(false);
		string kod = unosKoda.text.Trim();
		if(kod.Length == 0)
		{
			IncorrectCode("");
		}
		else if(!Konstante.ImaNet)
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
			}
		}
		else if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("CheckCode", kod);
		}
	}

	public void IncorrectCode(string poruka)
	{
		// An empty message keeps whatever error text is already set, so a blank entry reuses the
		// last shown text.
		if(poruka.Length > 0)
		{
			greska.text = poruka;
		}
		greska.gameObject.SetActive(true);
	}
}
