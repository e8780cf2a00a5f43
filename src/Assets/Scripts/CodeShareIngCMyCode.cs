/*
 * Shows the player's share code, which is fetched once from Komunikacija and cached in mojKod;
 * sharing it and asking friends for theirs are forwarded to Komunikacija by SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

// Moj kod: trazi ga od Firebase-a preko Komunikacije (GetMyCode -> MyCode -> ShopZaCoinsEkran.MojaSifra).
public class CodeShareIngCMyCode : MonoBehaviour {

	public Text mojKodText;
	private string mojKod = string.Empty;

	void OnEnable()
	{
		// An empty mojKod means no reply has come back yet, so each enable repeats the request
		// until CodeFromFirebase fills it.
		if(mojKod.Length == 0 && GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("GetMyCode");
		}
	}

	public void CodeFromFirebase(string kod)
	{
		mojKod = kod;
		mojKodText.text = kod;
	}

	public void PodeliKod()
	{
		if(mojKod.Length > 0 && GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ShareCode", mojKod);
		}
	}

	public void TraziKodOdPrijatelja()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("AskForCode", mojKod);
		}
	}
}
