/*
 * Takes a photo of the screen. It hides the listed buttons, picks the next free PNG name in the
 * photo folder under persistentDataPath, captures the screen and waits for the file to appear. It
 * then asks Komunikacija to refresh the gallery, brings back the hidden objects, shows the photo
 * on a material and opens the share screen. mozeSlika blocks a second capture until the coroutine
 * finishes. Galerija opens the phone gallery through Komunikacija, or asks the flow controller for
 * the empty-gallery dialog when the folder has no PNG.
 */
using System.Collections;
using System.IO;
using UnityEngine;

//slikanje sobe kao ScreenShotKontrolerDrugeScene: skloni dugmice, sacuva sliku u persistentDataPath/MyBestFriendAnna,
//osvezi galeriju preko Komunikacije i upali ekran za deljenje slike
public class ScreenShotKontroler : MonoBehaviour {

	//kad slika soba za pranje zuba: ona sama sklanja svoje stvari (PranjeZubaSobaPosebnaScena), a ovde se vracaju posle slikanja
	public static bool izPranjaZuba;

	public GameObject ShareScreenZaSlike;
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject[] DugmiciZaGasenje = new GameObject[0];
	bool mozeSlika = true;

	void Start () {
		if (!Directory.Exists (Application.persistentDataPath + "/MyBestFriendAnna"))
			Directory.CreateDirectory (Application.persistentDataPath + "/MyBestFriendAnna");
	}

	public void Slikaj () {
		if (mozeSlika) {
			mozeSlika = false;
			StartCoroutine ("ScreenShot");
		}
	}

	IEnumerator ScreenShot () {
		// The ratio is read before the first wait and later sizes the preview; a 1920x1080 screen
		// gives about 1.78, so the preview is scaled to about 10.7 by 6.
		float odnosSlike = (float)Screen.width / (float)Screen.height;
		yield return new WaitForEndOfFrame ();
		int brojka = PlayerPrefs.GetInt ("brojka", 0) + 1;
		for (int i = 0; i < DugmiciZaGasenje.Length; i++) DugmiciZaGasenje [i].SetActive (false);
		Directory.CreateDirectory (Application.persistentDataPath + "/MyBestFriendAnna");
		// The stored counter is only a starting point: a stored 4 gives 5, and if Photo05.png
		// exists the name moves on to Photo06.png, so no existing photo is overwritten.
		while (File.Exists (Application.persistentDataPath + "/MyBestFriendAnna/Photo0" + brojka.ToString () + ".png")) {
			brojka++;
		}
		PlayerPrefs.SetInt ("brojka", brojka);
		string put = Application.persistentDataPath + "/MyBestFriendAnna/Photo0" + brojka.ToString () + ".png";
		yield return new WaitForEndOfFrame ();
		// The capture is written asynchronously at native resolution (superscale 1), so the loop
		// below checks every frame until the file exists.
		ScreenCapture.CaptureScreenshot ("/MyBestFriendAnna/Photo0" + brojka.ToString () + ".png", 1);
		while (!File.Exists (put)) {
			yield return null;
		}
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);
		}
		for (int i = 0; i < DugmiciZaGasenje.Length; i++) DugmiciZaGasenje [i].SetActive (true);
		if (izPranjaZuba) {
			izPranjaZuba = false;
			PranjeZubaSobaPosebnaScena pranjeZuba = FindObjectOfType<PranjeZubaSobaPosebnaScena> ();
			if (pranjeZuba != null) {
				for (int i = 0; i < pranjeZuba.stvariZaSlikanje.Length; i++) pranjeZuba.stvariZaSlikanje [i].SetActive (true);
			}
		}
		if (slika != null && SlikanaSlika1 != null) {
			// The 2x2 size is only a starting size; LoadImage resizes the texture to the PNG's
			// dimensions.
			Texture2D tex = new Texture2D (2, 2, TextureFormat.ARGB32, false);
			tex.LoadImage (File.ReadAllBytes (put));
			slika.transform.localScale = new Vector3 (6 * odnosSlike, 6, 0.1f);
			SlikanaSlika1.mainTexture = tex;
		}
		// The capture is allowed again only after everything above is done, just before the share
		// screen opens.
		mozeSlika = true;
		if (ShareScreenZaSlike != null) ShareScreenZaSlike.SetActive (true);
	}

	//otvara galeriju telefona; bez ijedne slike pali dijalog za praznu galeriju
	public void Galerija () {
		string folder = Application.persistentDataPath + "/MyBestFriendAnna";
		if (!Directory.Exists (folder) || Directory.GetFiles (folder, "*.png").Length == 0) {
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null)
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPraznaGalerijaDijalog");
			return;
		}
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "OtvoriGaleriju");
		}
	}
}
