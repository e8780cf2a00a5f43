// The main scene's part for the mini-games: the menu (full screen 4, KontrolaProtokaKrozEkrane.UpaliMiniGames)
// with a tile for each internal game it loads (Connect 4, Catch the Cake 7, Draw Lines 9) and one external game,
// and the too-tired dialog (dialog 9, UpaliToTiredDijalog) that a tired pet gets instead of a game.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void MiniGamesMenu()
	{
		KontrolaProtokaKrozEkrane protok = Object.FindObjectOfType<KontrolaProtokaKrozEkrane>();
		Camera kamera = Camera.main;
		xmlParserKojiVracaTekst xml = Object.FindObjectOfType<xmlParserKojiVracaTekst>();
		if (xml == null) xml = MgObj("xmlParserMiniGames", null).AddComponent<xmlParserKojiVracaTekst>();

		GameObject meni = MgObj("4MiniGamesScreenController", null, false);
		MiniGamesScreenController m = meni.AddComponent<MiniGamesScreenController>();
		m.HudCamera = kamera;
		m.kontrolaProtoka = protok;
		m.kontrolaZvuka = protok.kojiZvuk;
		m.xmlparser = xml;
		m.canvasScroll = MgObj("CanvasScroll", meni);
		m.canvasScroll.AddComponent<Canvas>();
		int[] scene = { 4, 7, 9, 0 };
		m.sveIgre = new MiniGamesScreenController.SveIgrePodesavanje[scene.Length];
		for (int i = 0; i < scene.Length; i++)
		{
			GameObject dugme = MgDugme("MiniGamesDugme" + (i + 1), m.canvasScroll);
			MiniGamesScreenController.SveIgrePodesavanje igra = new MiniGamesScreenController.SveIgrePodesavanje();
			igra.kojaScena = scene[i];
			igra.ikonica = MgObj("Ikonica", dugme).AddComponent<Image>();
			igra.imeIgreLok = MgObj("ImeIgre", dugme).AddComponent<Text>();
			igra.brojIkonice = i + 1;
			igra.xmlBroj = 100 + i;
			if (scene[i] == 0)
			{
				igra.eksterna = true;
				igra.paket = Konstante.paketiEksternihIgara[0];
				igra.downloadIcon = MgObj("DownloadIcon", dugme);
			}
			m.sveIgre[i] = igra;
		}
		MgDugme("CloseDuggme", meni);
		MgDugme("CoinsHolderDugme", meni);
		MgDugme("DiamondsHolderDugme", meni);
		MgNaMesto(ref protok.fullscreenEkrani.ekraniFullScreen, 4, meni);

		GameObject umoran = MgObj("ToTiredDijalog", null, false);
		ToTiredDijalog t = umoran.AddComponent<ToTiredDijalog>();
		t.HudCamera = kamera;
		t.kontrolaZvuka = protok.kojiZvuk;
		t.energije = Object.FindObjectOfType<KontrolaEnergija>();
		t.kontrolaProtoka = protok;
		MgDugme("xDugmeToTired", umoran);
		MgDugme("PotionDugme", umoran);
		MgNaMesto(ref protok.dijalozi.dijaloziSvi, 9, umoran);
	}

	// Puts a screen at its index in a controller's array, lengthening the array if it is shorter.
	static void MgNaMesto(ref GameObject[] niz, int mesto, GameObject ekran)
	{
		if (niz == null) niz = new GameObject[mesto + 1];
		if (niz.Length <= mesto) System.Array.Resize(ref niz, mesto + 1);
		niz[mesto] = ekran;
	}
}
