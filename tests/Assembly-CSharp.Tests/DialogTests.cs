using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The main scene's dialogs and settings, the age screen and the pet's name, the tutorial (scene 13),
// the Facebook screens and the ads and prompts; each through the game's own scripts as the scene builders join them.
public class DialogTests : GameTest
{
	/// <summary>
	/// Each wait gives the tutorial's timed steps room to finish. Shorten one and stepTutorial, a
	/// static, is read before the step has moved on.
	/// </summary>
	[Fact]
	public void TutorialRunsFromPettingToNamingThePet()
	{
		Load(0);                                       // first run: scene 0, the loader, the tutorial
		// The permission answer reaches the game as a message to Komunikacija, the way the Android
		// side would send it.
		Host.Send("Komunikacija", "ImaPermisiju", "microphone");
		Host.Wait(1f);
		Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Host.Find("SpeechBubble0").activeInHierarchy);

		Host.Tap("StomakKol");                         // living room: stroke the pet
		Host.Wait(3.5f);
		Assert.Equal(2, KontrolaProtokaKrozEkraneTut.stepTutorial);
		Host.Tap("KuhinjaSobaDugme");
		Assert.True(Host.Find("KuhinjaSobaTutHUD").activeSelf);

		GameObject hrana = Host.Find("Hrana");          // kitchen: feed it
		Host.Drag("Hrana", "UstaKuhinja");
		Host.Wait(3f);
		Assert.False(hrana.activeSelf);
		Assert.Equal(4, KontrolaProtokaKrozEkraneTut.stepTutorial);
		Host.Tap("KupatiloSobaDugme");

		Host.Tap("WC_Znak");
		Assert.True(Host.Find("WCSobaTutHUD").activeSelf);
		Host.Wait(6f);
		Assert.Equal(7, KontrolaProtokaKrozEkraneTut.stepTutorial);
		Assert.True(Host.Find("KupatiloSobaTutHUD").activeSelf);
		// The bar is compared to two decimal places, so a fill that is only close to full still
		// passes.
		Assert.Equal(1f, Find<DugmeSoba>("KupatiloSobaTraka").progres.fillAmount, 2);

		Host.Tap("SpavacaSobaDugme");                   // bedroom: the lamp, sleep, wake, name
		Host.Tap("Lampe");
		Host.Wait(6f);
		Assert.True(Host.Find("NameYourPet").activeSelf);
		Host.Type("ImeInput", "Rex");
		Host.Tap("OkDugme");
		Host.Wait(0.5f);

		Assert.Equal("Rex", PlayerPrefs.GetString("imeAvatara"));
		Assert.Equal(12, KontrolaProtokaKrozEkraneTut.stepTutorial);
		Host.Wait(2f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.True(Konstante.levelUpAktivan);          // the main scene gives the tutorial's level points
		Host.Tap("SettingsDugme");                      // taps are refused while the level goes up
		Assert.False(Konstante.drawerActive);
		AssertNoErrors();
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

	/// <summary>
	/// Counts the recorded Android calls to a method. When arg is given, a call counts only if its
	/// first argument equals arg.
	/// </summary>
	static int Poziva(string metod, string arg = null)
	{
		// The Args.Length check runs first, so a call with no arguments is skipped before Args[0]
		// is read.
		return AndroidJavaObject.Calls.Count(c => c.Method == metod && (arg == null || c.Args.Length > 0 && (string)c.Args[0] == arg));
	}

	[Fact]
	public void QuitDialogStaysInTheGameOnNoAndQuitsOnYes()
	{
		GlavnaScena();
		Host.Key(KeyCode.Escape);                       // the living room's Escape asks
		Assert.True(Host.Find("12.QuitDijalog").activeSelf);
		Assert.True(Konstante.dialogActive);
		Host.Tap("NoDugme");
		Assert.False(Host.Find("12.QuitDijalog").activeSelf);
		Assert.False(Konstante.dialogActive);
		Host.Tap("NoDugme");                            // a second close on a closed dialog does nothing
		Assert.False(Host.QuitRequested);

		Host.Key(KeyCode.Escape);
		Host.Tap("YesDugme");
		Assert.True(Host.QuitRequested);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.True(PlayerPrefs.HasKey("ukupnoVremeUApplikaciji"));
		AssertNoErrors();
	}

	// the first sleep asks to rate; Yes goes on to the stars
	static void Ocena()
	{
		GlavnaScena();
		Host.Tap("SpavacaSobaDugme");
		Host.Tap("Lampe");
		Assert.True(Host.Find("34.Rate1Dijalog").activeSelf);
		Host.Tap("YesDugme");
		Assert.True(Host.Find("35.Rate2Dijalog").activeSelf);
		Assert.True(Konstante.dialogActive);            // the next dialog is up, so it stays set
	}

	/// <summary>
	/// An empty text is logged as canceled and writes nothing to the database file. A typed text is
	/// logged as sent and writes one row.
	/// </summary>
	[Theory]
	[InlineData("", "Rate_feedback_canceled")]
	[InlineData("more cats", "Rate_feedback_sent")]
	public void FourStarsOrLessAskWhyAndSendOnlyATypedFeedback(string tekst, string dogadjaj)
	{
		Ocena();
		Host.Tap("4OrLess_Button");
		Assert.True(Host.Find("36.TellUsWhyDijalog").activeSelf);
		Assert.True(Konstante.dialogActive);
		Host.Type("FeedbackInput", tekst);
		Host.Tap("Send_button");
		Assert.False(Host.Find("36.TellUsWhyDijalog").activeSelf);
		Assert.Equal(1, Poziva("LogujFlurryDogadjaj", dogadjaj));
		string baza = Path.Combine(dataPath, "firebase-database.txt");
		// Nothing sent may mean no file at all, so a missing file reads as empty. Then both
		// Contains checks are false, which matches the empty case.
		string poslato = File.Exists(baza) ? File.ReadAllText(baza) : "";
		// The row must exist exactly when the text is non-empty. It carries the language and the
		// typed text.
		Assert.Equal(tekst != "", poslato.Contains("Engleski|") && poslato.Contains("|" + tekst));
		AssertNoErrors();
	}

	[Fact]
	public void FiveStarsOpenTheStore()
	{
		Ocena();
		Host.Tap("5Stars_Button");
		Assert.Equal(1, Poziva("RazneFunkcije", "RateUS"));
		Assert.False(Konstante.dialogActive);
		AssertNoErrors();
	}

	[Fact]
	public void SettingsFollowTheLanguageMuteTheMusicAndOpenTheLegalDialog()
	{
		// The interface file is written under Resources.Root, which is outside the per-test
		// dataPath. The finally block must therefore delete it, or later tests would see a French
		// language.
		string folder = Path.Combine(Resources.Root, "Lokalizacija", "Interfejs");
		string francuski = Path.Combine(folder, "Francuski.xml");
		// Replacing "Interfejs" with "Interface" marks every French label, so the asserts below
		// prove the text came from this file and not from the English one.
		File.WriteAllText(francuski, File.ReadAllText(Path.Combine(folder, "Engleski.xml")).Replace("Interfejs", "Interface"));
		try
		{
			PlayerPrefs.SetString("jezik", "Francuski");     // chosen in an earlier session
			GlavnaScena();
			Host.Tap("SettingsDugme");
			Host.Wait(0.6f);
			Assert.True(Host.Find("Drawer").activeInHierarchy);
			Assert.Equal("FRANÇAIS", Find<Text>("ImeJezika").text);
			Assert.True(Host.Find("Zastava1").activeSelf);
			Assert.False(Host.Find("Zastava0").activeSelf);
			Assert.Equal("Interface 103", Find<Text>("ModelSize").text);
			Assert.Equal("Interface 100 Interface 101 Interface 109 Interface 110", string.Join(" ", Find<TextMesh>("SettingsNaslov").text,
				Find<Text>("DateOfBirthNaslov").text, Find<TextMesh>("MisijeNotifTekst").text, Find<TextMesh>("FacebookNaslov").text));
		}
		finally { File.Delete(francuski); }

		Host.Tap("SoundButton");
		// MuzikaOn 2 is the muted state here. It comes with a listener volume of 0 and a hidden
		// check mark.
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Host.Find("CheckMuzika").activeSelf);

		Host.Tap("LegalAndSupportButton");
		Assert.True(Host.Find("1.LegalAndSupportDijalog").activeSelf);
		Host.Tap("PrivacyDugme");
		Assert.Equal(1, Poziva("RazneFunkcije", "PrivacyPolicy"));
		Host.Key(KeyCode.Escape);
		Assert.False(Host.Find("1.LegalAndSupportDijalog").activeSelf);
		Assert.True(Host.Find("ImeInput").activeSelf);
		// Emptying the name before the drawer closes is what makes it fall back to "Anna".
		Host.Type("ImeInput", "");
		Host.Tap("xButton");
		Host.Wait(0.6f);
		Assert.False(Host.Find("Drawer").activeSelf);
		Assert.Equal("Anna", PlayerPrefs.GetString("imeAvatara"));   // an emptied name falls back
		AssertNoErrors();
	}

	[Fact]
	public void AgeScreenSendsTheBirthYearAndGenderAndTheNameFallsBackToAnna()
	{
		Load(0);                                        // Komunikacija stays through the scenes
		Load(13);
		GameObject godine = Host.Find("GodineEkran");
		godine.SetActive(true);                         // the first run's screen
		// Two frames let the newly activated screen set up its labels and sound before they are
		// read.
		Host.Step(2);
		AudioSource tik = Find<SliderZvuk>("Godine").zvuk;
		Assert.Equal("21", Find<Text>("Godina21/Tekst").text);
		Assert.False(tik.isPlaying);
		Host.Tap("StrelicaGoreDugme");                  // one year down the slider: the next label ticks
		Host.Wait(0.5f);
		Assert.True(tik.isPlaying);
		Host.Tap("TogglePol");                          // a short tap flips the toggle: male
		Host.Wait(0.5f);
		Assert.True(Host.Find("MuskiPol").activeSelf);
		Host.Tap("OkDugme");

		// One step from the starting 21 leaves the age at 20. The stored birth year is therefore
		// this year minus 20, and 20 falls in the 18–24 bracket logged below.
		int godina = System.DateTime.Now.Year - 20;
		Assert.Equal(godina, PlayerPrefs.GetInt("GodishteIgraca"));
		AndroidCall poziv = AndroidJavaObject.Calls.Last(c => c.Method == "PodesiGodineIPol");
		// The second argument is the gender code, 1 after the toggle was flipped to male.
		Assert.Equal(new object[] { godina, 1 }, poziv.Args);
		Assert.Equal(1, Poziva("LogujFlurryDogadjaj", "PLAYER_AGE_18_TO_24"));
		Host.Wait(1f);                                  // the loader goes on to the tutorial
		Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);

		// the bedroom's name dialog: left empty, closed by Escape
		Find<KontrolaProtokaKrozEkraneTut>("KontrolaProtokaKrozEkraneTut").UpaliSobuSpavacu();
		Host.Step();
		Host.Tap("Lampe");
		Host.Wait(6f);
		Host.Type("ImeInput", "");
		Host.Key(KeyCode.Escape);
		Host.Wait(0.2f);
		Assert.Equal("Anna", PlayerPrefs.GetString("imeAvatara"));
		Assert.Equal(12, KontrolaProtokaKrozEkraneTut.stepTutorial);
		AssertNoErrors();
	}

	[Fact]
	public void FacebookScreensOpenAndCloseWithoutASignIn()
	{
		GlavnaScena();
		Host.Tap("SpavacaSobaDugme");
		Host.Tap("FacebookEkranDugme");                 // the bedroom's friends button
		Animator drawer = Find<Animator>("FacebookEkranHolder");
		// The drawer's "param" is 1 while open and 2 once closed.
		Assert.Equal(1, drawer.GetInteger("param"));
		Assert.True(Konstante.drawerActive);
		Host.Tap("DugmeInvite");                        // the sign-in stand-in: nothing to invite, nobody listed
		Assert.Equal(0, Host.Find("Content").transform.childCount);
		Host.Tap("xButtonFacebook");
		Assert.Equal(2, drawer.GetInteger("param"));
		Assert.False(Konstante.drawerActive);
		AssertNoErrors();
	}

	[Fact]
	public void NoAdIsFilledAndThePromptsStillOpenAndClose()
	{
		PlayerPrefs.SetString("OdgledaoIntroIGodine", "aaa");   // a later session, the pet left tired
		PlayerPrefs.SetInt("Sesija", 1);
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 5f);
		Load(0);
		// "pali" is the message the Android side sends to start the game.
		Host.Send("Komunikacija", "UpaliIgru", "pali");
		Host.Send("Komunikacija", "ImaPermisiju", "microphone");
		Host.Wait(1f);
		Assert.True(Host.Find("11.VolumeAndoridDijalog").activeSelf);    // a later session asks for the volume once
		Host.Tap("11.VolumeAndoridDijalog/OkDugme");
		Assert.False(Host.Find("11.VolumeAndoridDijalog").activeSelf);
		Assert.True(Host.Find("LazniLoader").activeSelf);   // the fake loader: "tap to continue" asks for an ad
		Host.Tap("LazniLoaderDugme");
		// The ad is requested once, with the place name as its first argument.
		Assert.Equal(1, Poziva("ChartboostRekama", "TapToContinue"));
		Host.Wait(1.1f);
		Assert.False(Host.Find("LazniLoader").activeSelf);
		// This is the Android side's answer after Chartboost. It leads to the game's own Reklame
		// request, and no native ad is shown.
		Host.Send("Komunikacija", "ReklamePosleChartboost", "TapToContinue");
		Assert.False(Host.Find("NativeInterstitial").activeSelf);   // no native ad loaded: the Android side's own
		Assert.Equal(1, Poziva("Reklame", "TapToContinue"));

		Host.Send("Komunikacija", "ProverioVideoReklame", "ima");   // a rewarded video is ready: the gift box drops
		Host.Wait(5f);
		Assert.True(Host.Find("Box_animacija").activeSelf);
		// The balance is read before the tap, so the check after the video request proves nothing
		// was paid yet.
		int koini = PlayerPrefs.GetInt("brojKoina");
		Host.Tap("Box_animacija");
		Assert.True(Host.Find("37.WatchVideoAwesome").activeSelf);
		Host.Tap("OKDugme");
		Assert.False(Host.Find("37.WatchVideoAwesome").activeSelf);
		Assert.Equal(1, Poziva("PustiVideoReklame", "kutija"));
		Assert.Equal(koini, PlayerPrefs.GetInt("brojKoina"));       // paid only on the game's own callback

		Host.Tap("MiniGamesDugme");                     // the menu's native ad, with no ad loaded
		Host.Step();
		Assert.False(Host.Find("AdImage").activeSelf);
		Host.Tap("MiniGamesDugme1");                    // too tired: the potion button goes to the bedroom
		Host.Wait(0.5f);
		Assert.True(Host.Find("9.ToTiredDijalog").activeSelf);
		Host.Tap("PotionDugme");
		Assert.False(Host.Find("9.ToTiredDijalog").activeSelf);    // it closes the dialog too
		// The potion button's room is 3, and the dialog flag is cleared along with the dialog.
		Assert.Equal(3, Konstante.kojaSoba);
		Assert.False(Konstante.dialogActive);
		AssertNoErrors();
	}
}
