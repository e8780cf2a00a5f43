// The main scene's part for the mini-games: the rooms' button to the menu, the menu (full screen 4,
// KontrolaProtokaKrozEkrane.UpaliMiniGames) with a tile for each internal game it loads (Connect 4, Catch the Cake 7,
// Draw Lines 9) and one external game, and the too-tired dialog (dialog 9, UpaliToTiredDijalog) that a tired pet
// gets instead of a game.
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	static partial void MiniGamesMenu()
	{
		KontrolaProtokaKrozEkrane kpe = Object.FindObjectOfType<KontrolaProtokaKrozEkrane>();
		Camera hud = GameObject.Find("HUDCamera").GetComponent<Camera>();

		GameObject meni = PocObj("4MiniGamesScreenController", kpe.fullscreenEkrani.gameObject, false);
		MiniGamesScreenController m = meni.AddComponent<MiniGamesScreenController>();
		m.HudCamera = hud;
		m.kontrolaProtoka = kpe;
		m.kontrolaZvuka = kpe.kojiZvuk;
		m.xmlparser = kpe.xmlParser.GetComponent<xmlParserKojiVracaTekst>();
		m.canvasScroll = PocObj("CanvasScroll", meni);
		m.canvasScroll.AddComponent<Canvas>();
		int[] scene = { 4, 7, 9, 0 };
		m.sveIgre = new MiniGamesScreenController.SveIgrePodesavanje[scene.Length];
		for (int i = 0; i < scene.Length; i++)
		{
			GameObject dugme = PocDugme("MiniGamesDugme" + (i + 1), m.canvasScroll);
			MiniGamesScreenController.SveIgrePodesavanje igra = new MiniGamesScreenController.SveIgrePodesavanje();
			igra.kojaScena = scene[i];
			igra.ikonica = PocObj("Ikonica", dugme).AddComponent<Image>();
			igra.imeIgreLok = PocObj("ImeIgre", dugme).AddComponent<Text>();
			igra.brojIkonice = i + 1;
			igra.xmlBroj = 100 + i;
			if (scene[i] == 0)
			{
				igra.eksterna = true;
				igra.paket = Konstante.paketiEksternihIgara[0];
				igra.downloadIcon = PocObj("DownloadIcon", dugme);
			}
			m.sveIgre[i] = igra;
		}
		PocDugme("CloseDuggme", meni);
		PocDugme("CoinsHolderDugme", meni);
		PocDugme("DiamondsHolderDugme", meni);
		kpe.fullscreenEkrani.ekraniFullScreen[4] = meni;

		// the rooms' button to the menu (each room's script opens it), with the stickers hand it can show
		GameObject dugmeMeni = PocDugme("MiniGamesDugme", kpe.ZajednickoZaSobe);
		dugmeMeni.AddComponent<UkljuciRukuStikeri>().ruka = PocObj("RukaStikeri", dugmeMeni, false);

		GameObject umoran = PocObj("9.ToTiredDijalog", kpe.dijalozi.gameObject, false);
		ToTiredDijalog t = umoran.AddComponent<ToTiredDijalog>();
		t.HudCamera = hud;
		t.kontrolaZvuka = kpe.kojiZvuk;
		t.energije = Object.FindObjectOfType<KontrolaEnergija>();
		t.kontrolaProtoka = kpe;
		PocDugme("xDugmeToTired", umoran);
		PocDugme("PotionDugme", umoran);
		kpe.dijalozi.dijaloziSvi[9] = umoran;
	}
}
