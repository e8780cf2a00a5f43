using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start: scene 0 through the loader to the tutorial or the main scene, the main scene's switches,
// sound, texts, the Android side, notifications and save/load, each through the player's scene builders.
public class StartTests : GameTest
{
	static int Scena() { return SceneManager.GetActiveScene().buildIndex; }
	static bool Aktivan(string ime) { GameObject g = Host.Find(ime); return g != null && g.activeInHierarchy; }
	static bool Pozvao(string metoda) { return AndroidJavaObject.Calls.Any(c => c.Method == metoda); }

	// scene 0, then the main scene as the loaders would bring it (Komunikacija stays)
	static KontrolaProtokaKrozEkrane GlavnaScena()
	{
		Load(0);
		Host.LoadFirstScene(2);
		Host.Step(3);
		return Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
	}

	// the settings drawer's "progress sync" opens the save/load choice
	static void SaveLoad()
	{
		Host.Tap("SettingsDugme");
		Host.Wait(0.6f);
		Host.Tap("ProgressSyncButton");
	}

	[Fact]
	public void PermissionAnswerLoadsTheTutorialOnTheFirstRunThenTheMainScene()
	{
		Load(0);
		// On a first run the permission answer leads to the tutorial, scene 13, with a start of
		// 2500 coins.
		Host.Send("Komunikacija", "ImaPermisiju", "microphone");
		Host.Wait(2);
		Assert.Equal(13, Scena());
		Assert.Equal(2500, PlayerPrefs.GetInt("brojKoina"));

		Host.Tap("PreskociTutorijal");
		Host.Wait(2);
		Assert.Equal(2, Scena());
		Assert.True(Aktivan("Komunikacija/GooglePlay"));
		Assert.True(Aktivan("DnevnaSobaHUD"));
		Assert.True(Pozvao("UcitanaGlavnaScena"));
		AssertNoErrors();
	}

	[Fact]
	public void MicrophoneDialogOkAsksForThePermissionAndALaterRunLoadsTheBigPetScene()
	{
		PlayerPrefs.SetString("OdgledaoIntroIGodine", "aaa");   // saved by earlier sessions: the pet grew big
		PlayerPrefs.SetInt("velicinaModela", 4);
		Load(0);
		Host.Send("Komunikacija", "PrikaziPrviDijalog", "microphone");
		Host.Tap("MikrofonEkranAndroid/OkDugme");
		Host.Wait(2);
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "RazneFunkcije" && (string)c.Args[0] == "PozoviPermisijuMicrophone");
		// With the intro seen and size 4 saved, the start goes to scene 18 instead of the
		// tutorial.
		Assert.Equal(18, Scena());
	}

	[Fact]
	public void MainSceneOpensTheLivingRoomWithTheFakeLoaderAndSwitchesRoomsAndDialogs()
	{
		GlavnaScena();
		Assert.True(Aktivan("DnevnaSoba3D") && Aktivan("DnevnaSobaHUD"));
		Assert.True(Aktivan("LazniLoader"));

		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.5f);
		Assert.False(Aktivan("LazniLoader"));
		Assert.True(Pozvao("ChartboostRekama"));

		Host.Tap("SpavacaSobaDugme");
		Assert.True(Aktivan("SpavacaSoba3D") && Aktivan("SpavacaSobaHUD"));
		Assert.False(Aktivan("DnevnaSoba3D"));
		// Room number 3 is the bedroom.
		Assert.Equal(3, Konstante.kojaSoba);

		SaveLoad();
		Assert.True(Aktivan("17.SaveLoadDijalog"));
		Host.Tap("17.SaveLoadDijalog/SaveDugme");
		Assert.True(Aktivan("28.SaveGameEkran"));
		Assert.False(Aktivan("17.SaveLoadDijalog"));
		Host.Tap("28.SaveGameEkran/xDugme");
		Assert.False(Aktivan("28.SaveGameEkran"));
		AssertNoErrors();
	}

	[Fact]
	public void MusicSettingMutesTheGameAndDialogsPlayTheirSound()
	{
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetInt("MuzikaOn", 0);
		KontrolaProtokaKrozEkrane kpe = GlavnaScena();
		// MuzikaOn 0 mutes the listener.
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Konstante.muzika);

		SaveLoad();
		// AudioListener.volume does not stop sources, so the dialog's sound 20 still plays while
		// muted.
		Assert.True(kpe.kojiZvuk.sviZvuci[20].clip.isPlaying);
	}

	[Fact]
	public void TextsComeFromTheChosenLanguageAndStayWhenItsFileIsMissing()
	{
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");   // back a day later: the daily rewards open
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", System.DateTime.Now.AddHours(-25).ToBinary().ToString());
		Load(0);
		Host.LoadFirstScene(1);                                  // the loader's hint, then the main scene
		Host.Step();
		// The loader shows one hint out of several, and the test accepts any of these.
		Assert.Matches("^Interfejs (136|141|142|148|149|233|236|237|238)$", Find<Text>("HintText").text);
		Host.Wait(2);
		KontrolaProtokaKrozEkrane kpe = Find<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		Assert.Equal("Install [APP NAME] and get a reward!", kpe.xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(213));
		Assert.Equal("Interfejs 110", Find<TextMesh>("FacebookNaslov").text);
		Assert.Equal("Day 30", Find<Text>("Dan30/Okvir").text);

		PlayerPrefs.SetString("jezik", "Francuski");             // no file for it: the texts stay as the scene has them
		GlavnaScena();
		Assert.True(string.IsNullOrEmpty(Find<TextMesh>("FacebookNaslov").text));
		AssertNoErrors();
	}

	[Fact]
	public void PurchasesAndVideosArePaidOnlyOnTheGamesCallbackAndAPurchaseEndsTheAds()
	{
		PlayerPrefs.SetString("pitaoZaRate", "aaa");            // asked to rate in an earlier session
		GlavnaScena();
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.5f);
		Host.Tap("PremiumShopDugme");
		Host.Step();
		Host.Tap("DiamondsShopDugme");
		Host.Tap("DugmeShopItemHandfull");
		Assert.True(Pozvao("KupiConsumableInApp"));
		// The tap only asks the platform. The diamonds stay at 100 until the KupioInApp callback
		// adds 100 more.
		Assert.Equal(100, PlayerPrefs.GetInt("brojDijamanata"));
		Host.Send("Komunikacija", "KupioInApp", "PaketDijamanti1");
		Assert.Equal(200, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal("+100", Find<Text>("RewardText").text);
		// After a purchase this key is present.
		Assert.True(PlayerPrefs.HasKey("BlokirajReklame"));

		Host.Tap("6.ShopZaCoinsEkran/CloseDuggme");
		Host.Tap("SpavacaSobaDugme");
		Host.Tap("Lampe");                                       // asleep: no ad now, a video can wake it
		// A sleeping pet gets no sleep ad.
		Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.Method == "ChartboostRekama" && (string)c.Args[0] == "sleep");
		Host.Tap("5.SleepTajmerDijalogNormal/VideoDugme");
		Host.Wait(5);
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "PustiVideoReklame" && (string)c.Args[0] == "skipSleep");
		Assert.True(Aktivan("5.SleepTajmerDijalogNormal"));     // still asleep until the video's callback
		AssertNoErrors();
	}

	[Fact]
	public void LeavingTheAppSchedulesNotificationsWithTheirTextsAndEmojisInTheDaytimeUnlessTurnedOff()
	{
		GlavnaScena();
		Host.Send("Komunikacija", "UpaliIgru", "pali");
		Host.Tap("LazniLoaderDugme");
		Host.Wait(1.5f);
		// Cleared so only the calls made during the pause are counted.
		AndroidJavaObject.Calls.Clear();
		Host.PauseAndResume();
		var zakazane = AndroidJavaObject.Calls.Where(c => c.Method == "NotifikacijaStandardna").ToList();
		Assert.True(Pozvao("BrisiSveNotifikacije"));
		Assert.Contains(zakazane, c => (int)c.Args[1] == 101 && (string)c.Args[0] == "\U0001F43E Your pet misses you! Come back and play! \u2764\uFE0F");
		foreach (var c in zakazane.Where(c => new[] { 104, 105, 106, 109, 111, 112 }.Contains((int)c.Args[1])))
		{
			// Args[2] is read as the delay in seconds. The firing hour must be from 9 to 21.
			int sat = System.DateTime.Now.AddSeconds((int)c.Args[2] + 1).Hour;
			Assert.InRange(sat, 9, 21);
		}

		Host.Tap("SettingsDugme");                               // the settings drawer's toggle turns them off
		Host.Wait(0.6f);
		Host.Tap("NotificationButton");
		AndroidJavaObject.Calls.Clear();
		Host.PauseAndResume();
		// With notifications turned off, a pause schedules none.
		Assert.False(Pozvao("NotifikacijaStandardna"));
		AssertNoErrors();
	}

	[Fact]
	public void SaveSlotKeepsTheProgressAndLoadingItBringsItBack()
	{
		GlavnaScena();
		Host.Wait(6);
		// About 6 s into the first main scene an auto save writes slot 1.
		Assert.True(File.Exists(Path.Combine(dataPath, "playerInfo1.dat"))); // the first main scene saves once
		Assert.Equal(1, PlayerPrefs.GetInt("brojSacuvanihProgresa"));

		SaveLoad();
		Host.Tap("17.SaveLoadDijalog/SaveDugme");
		Host.Tap("28.SaveGameEkran/Slot2");
		Assert.True(Aktivan("26.SuccsefulSave"));
		Assert.True(File.Exists(Path.Combine(dataPath, "playerInfo2.dat")));
		Host.Tap("26.SuccsefulSave/OKDugme");

		Host.Tap("PremiumShopDugme");                            // coins for diamonds
		Host.Step();
		Host.Tap("CoinsShopDugme");
		Host.Tap("DugmeShopItemHandfull");
		// The handful of coins adds 4000 to the 2500 start.
		Assert.Equal(6500, PlayerPrefs.GetInt("brojKoina"));
		Host.Tap("6.ShopZaCoinsEkran/CloseDuggme");
		SaveLoad();
		Host.Tap("17.SaveLoadDijalog/SaveDugme");
		Host.Tap("28.SaveGameEkran/Slot1");
		Assert.True(Aktivan("22.OverWriteDijalog"));
		Host.Tap("22.OverWriteDijalog/YesDugme");
		Assert.True(Aktivan("28.SaveGameEkran"));
		Host.Tap("28.SaveGameEkran/xDugme");

		SaveLoad();
		Host.Tap("17.SaveLoadDijalog/LoadDugme");
		Host.Tap("29.LoadGameEkran/Slot2");
		Assert.True(Aktivan("23.AreYouSureToLoad"));
		Host.Tap("23.AreYouSureToLoad/YesDugme");
		Host.Wait(2);
		Assert.Equal(2, Scena());
		// Slot 2 was saved before the coin purchase, so loading it brings back 2500 coins both in
		// PlayerPrefs and in memory.
		Assert.Equal(2500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2500, Konstante.brojKoina);
		AssertNoErrors();
	}

	[Fact]
	public void WithoutSaveSlotsOrGooglePlayLoadingOffersNothing()
	{
		PlayerPrefs.SetString("PozoviAutoSave", "sss");          // saved once by an earlier session, not here
		GlavnaScena();
		Host.Wait(6);
		// Because the auto save key is already set, no slot is written and the Load button is
		// hidden.
		Assert.Equal(0, PlayerPrefs.GetInt("brojSacuvanihProgresa"));

		SaveLoad();
		Assert.True(Aktivan("17.SaveLoadDijalog"));
		Assert.False(Aktivan("17.SaveLoadDijalog/LoadDugme"));
		Host.Tap("17.SaveLoadDijalog/xDugme");
		Host.Tap("LoadButton");                                  // from the cloud: not signed in to Google Play
		// A cloud load without a Google Play sign-in opens the connection dialog.
		Assert.True(Aktivan("25.CheckInternetConncetion"));
	}
}
