using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Issue 10: the main scene's dialogs and settings, the age screen and the pet's name, the tutorial (scene 13),
// the Facebook screens and the ads and prompts; each through the game's own scripts as the scene builders join them.
public class DialogTests : GameTest
{
	// the place under the pointer where the HUD camera sees this point (the host points through the main camera)
	static Vector3 NaHudu(Vector3 tacka)
	{
		return Camera.main.ScreenToWorldPoint(Find<Camera>("HUDCamera").WorldToScreenPoint(tacka));
	}

	// the main scene as a run starts it: the fake loader's "tap to continue" asks for an interstitial and goes
	static KontrolaProtokaKrozEkrane GlavnaScena()
	{
		PlayerPrefs.SetString("OdgledaoIntroIGodine", "aaa");
		Load(0);
		Host.Send("Komunikacija", "ImaPermisiju", "microphone");
		Host.Wait(1f);
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.1f);
		return Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
	}

	static int Poziva(string metod, string arg = null)
	{
		return AndroidJavaObject.Calls.Count(c => c.Method == metod && (arg == null || c.Args.Length > 0 && (string)c.Args[0] == arg));
	}

	[Fact]
	public void NoAdIsFilledAndThePromptsStillOpenAndClose()
	{
		PlayerPrefs.SetString("OdgledaoIntroIGodine", "aaa");
		Load(0);
		Host.Send("Komunikacija", "ImaPermisiju", "microphone");
		Host.Wait(1f);
		Assert.True(Host.Find("LazniLoader").activeSelf);   // the fake loader: "tap to continue" asks for an ad
		Host.Tap("LazniLoaderDugme");
		Assert.Equal(1, Poziva("ChartboostRekama", "TapToContinue"));
		Host.Wait(1.1f);
		Assert.False(Host.Find("LazniLoader").activeSelf);
		Host.Send("Komunikacija", "ReklamePosleChartboost", "TapToContinue");
		Assert.False(Host.Find("NativeInterstitial").activeSelf);   // no native ad loaded: the Android side's own
		Assert.Equal(1, Poziva("Reklame", "TapToContinue"));

		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");   // a rewarded video is ready: the gift box drops
		Host.Wait(2.5f);
		Assert.True(Host.Find("Box_animacija").activeSelf);
		int koini = PlayerPrefs.GetInt("brojKoina");
		Host.Tap("Box_animacija");
		Assert.True(Host.Find("37.WatchVideoAwesome").activeSelf);
		Host.Tap("OKDugme");
		Assert.False(Host.Find("37.WatchVideoAwesome").activeSelf);
		Assert.Equal(1, Poziva("PustiVideoReklame", "kutija"));
		Assert.Equal(koini, PlayerPrefs.GetInt("brojKoina"));       // paid only on the game's own callback

		KontrolaProtokaKrozEkrane kpe = Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		kpe.UpaliPermisujuNotifikacijeDijalog();        // asked once: OK keeps it from coming back
		Host.Step();
		Host.Tap("OkDugme");
		Assert.False(Host.Find("27.NotifPermisijaDijalog").activeSelf);
		kpe.UpaliPermisujuNotifikacijeDijalog();
		Host.Step();
		Assert.False(Host.Find("27.NotifPermisijaDijalog").activeSelf);
		kpe.UpaliVolumeDijalog();
		Host.Step();
		Host.Tap("OkDugme");
		Assert.False(Host.Find("11.VolumeAndoridDijalog").activeSelf);
		kpe.UpaliToTiredDijalog();                      // too tired: the potion button goes to the bedroom
		Host.Step();
		Host.Tap("PotionDugme");
		Assert.False(Host.Find("9.ToTiredDijalog").activeSelf);    // mended: it closed the dialog too
		Assert.Equal(3, Konstante.kojaSoba);
		Assert.False(Konstante.dialogActive);

		kpe.UpaliMiniGames();                           // the menu's native ad, with no ad loaded
		Host.Step();
		Assert.False(Host.Find("AdImage").activeSelf);
		AssertNoErrors();
	}
}
