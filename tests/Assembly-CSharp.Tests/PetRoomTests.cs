/*
 * Drives the pet's rooms in the main scene with taps and drags on named objects, then checks
 * animation numbers, needs, coins, diamonds and saved keys. Each test starts from Glavna, which
 * loads scene 0, runs an optional setup action, then loads scene 2 and steps three frames, so the
 * PlayerPrefs a test depends on must be written inside that action. Napusteno fakes how long ago
 * the game was left, for the offline-decay and sleep tests. The helpers look objects up again on
 * every call, so they always see the room that is loaded at that moment, and every test ends with
 * AssertNoErrors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The pet and its rooms, through the main scene's builder: taps and drags on the rooms' named objects.
public class PetRoomTests : GameTest
{
	static KontrolaEnergija Energija => Find<KontrolaEnergija>("KontrolaEnergija");
	static KontrolaAnimacija Animacije => Find<KontrolaAnimacija>("AnimationKontroler");
	/// <summary>
	/// FindObjectOfType returns the first active instance it finds, or null, so Protok and the
	/// helpers built on it throw a NullReferenceException if no flow controller is loaded.
	/// </summary>
	static KontrolaProtokaKrozEkrane Protok => Object.FindObjectOfType<KontrolaProtokaKrozEkrane>();
	/// <summary>
	/// Reads the animator's integer parameter BrojAnimacije; the tests compare it with numbers such
	/// as 3 for the hungry idle and 30 for the head-tap reaction.
	/// </summary>
	static int Anim => Animacije.avatarAnimator.GetInteger("BrojAnimacije");
	/// <summary>
	/// True when any active component of type T is loaded, which is how the tests tell which room
	/// is currently open.
	/// </summary>
	static bool U<T>() where T : Component => Object.FindObjectOfType<T>() != null;
	/// <summary>
	/// The null check keeps a missing object from throwing; activeInHierarchy is also false when
	/// any parent is inactive.
	/// </summary>
	static bool Aktivan(string ime) => Host.Find(ime) != null && Host.Find(ime).activeInHierarchy;
	/// <summary>
	/// Unlike Aktivan this uses activeSelf, so a dialog counts as open even under an inactive
	/// parent; an index past dijaloziSvi throws, and a null entry counts as closed.
	/// </summary>
	static bool Dijalog(int i) => Protok.dijalozi.dijaloziSvi[i] != null && Protok.dijalozi.dijaloziSvi[i].activeSelf;
	// the game was last left this many seconds ago
	static void Napusteno(int sekundi)
	{
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "da");
		// The exit time is stored as the text of DateTime.ToBinary for now minus the given
		// seconds, so the absence is exactly that long at the moment of writing, and it grows
		// slightly while the scenes load.
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-sekundi).ToBinary().ToString());
	}

	// scene 0, then the main scene as the loaders bring it (Komunikacija stays)
	static void Glavna(Action pre = null)
	{
		Load(0);
		// The action runs after scene 0 has started and before scene 2 loads, so values it writes
		// overwrite anything scene 0 set and are already there when the main scene starts.
		pre?.Invoke();
		Host.LoadFirstScene(2);
		Host.Step(3);
	}

	[Fact]
	public void TapsOnTheHeadAndBellyEndInTheIdlesOfAHungryPetThatAskForFoodRoomByRoom()
	{
		Glavna(() => PlayerPrefs.SetInt("EnergijaKuhinja", 5));
		// A kitchen need of 5 is expected to make the pet hungry, and the living room is the first
		// room shown.
		Assert.True(Konstante.gladanJe);
		Assert.True(U<DnevnaSoba>());
		Assert.Equal(3, Anim);
		Host.Tap("LazniLoaderDugme");               // the fake loader's dialog holds the bubbles back
		Host.Wait(1.1f);
		Host.Tap("GlavaKol"); Host.Step();
		Assert.Equal(30, Anim);
		Host.Wait(1.1f);                            // the reaction's clip ends: back to the hungry idle
		Assert.Equal(3, Anim);
		Host.Tap("StomakKol");
		// The belly tap may play either of two reactions, so both 33 and 34 are accepted.
		Assert.True(Anim == 33 || Anim == 34);
		Host.Wait(1.1f);
		Assert.Equal(3, Anim);
		Host.Tap("SpavacaSobaDugme");               // the next idle asks for food with a bubble
		// In the bedroom a hungry pet's idle is 68, and bubble 4 asks for food; in the kitchen the
		// idle is 5.
		Assert.Equal(68, Anim);
		Assert.True(Aktivan("Bubble4"));
		Host.Tap("KuhinjaSobaDugme");
		Assert.Equal(5, Anim);
		AssertNoErrors();
	}

	[Fact]
	public void NeedsFallOfflineAndInPlayAndAreSaved()
	{
		Glavna(() =>
		{
			Napusteno(1000);
			PlayerPrefs.SetInt("EnergijaKuhinja", 55);
		});
		// Leaving with 55 and coming back 1000 s later should leave 5; in play one more point is
		// lost within 21 s.
		Assert.Equal(5, Energija.VratiEnergijuKuhinja());
		Assert.True(Konstante.gladanJe);
		Host.Wait(21);
		Assert.Equal(4, Energija.VratiEnergijuKuhinja());
		Host.Quit();                                // the user quits: the needs are kept
		// Host.Quit must write the current need to EnergijaKuhinja; the test reads the saved key,
		// not the live value.
		Assert.Equal(4, PlayerPrefs.GetInt("EnergijaKuhinja"));
		AssertNoErrors();
	}

	[Fact]
	public void LampPutsThePetToSleepAndWakesIt()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50);
			PlayerPrefs.SetInt("brojDijamanata", 0);
		});
		Host.Tap("SpavacaSobaDugme");
		Assert.True(U<SpavacaSoba>());
		Host.Tap("Lampe");
		Assert.True(Konstante.spavaAvatar);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		// With no diamonds the wake-up price is still computed (6), but dialog 6, the one without
		// a diamond wake-up, opens instead of dialog 5.
		Assert.Equal(6, Konstante.brojDijamanataZaBudjenje);
		Assert.True(Dijalog(6));                    // no diamonds: the dialog without the diamond wake-up
		Assert.False(Dijalog(5));
		Host.Wait(37);
		// 37 s of sleep must raise the bedroom need above its starting 50.
		Assert.True(Energija.VratiEnergijuSpavaca() > 50);
		Host.Tap("Lampe");
		Assert.False(Konstante.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		// The slash path finds the close button inside dialog 6; until it is closed the room
		// buttons are not expected to answer.
		Host.Tap("6.SleepTajmerBezDijamanata/xDugme");
		Host.Tap("KuhinjaSobaDugme");               // awake, the room's buttons answer again
		Assert.True(U<KuhinjaSoba>());
		AssertNoErrors();
	}

	[Fact]
	public void APetLeftAsleepSleepsOnAfterARestartAndWakesForDiamonds()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetInt("brojDijamanata", 10);
			PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50);
			// OstavljenDaSpava set to "da" with a 360 s absence recreates a pet left asleep, so
			// scene 2 should open in the bedroom with the pet still sleeping.
			PlayerPrefs.SetString("OstavljenDaSpava", "da");
			Napusteno(360);
		});
		Assert.True(U<SpavacaSoba>());
		Assert.True(Konstante.spavaAvatar);
		// 360 s asleep raises 50 to 60; the third argument compares the doubles to one decimal
		// place.
		Assert.Equal(60, Energija.VratiEnergijuSpavaca(), 1);
		Assert.True(Dijalog(5));
		Host.Tap("BudiDugme");                      // wake up now for ceil(40 * 36 s / 300) = 5 diamonds
		Assert.False(Konstante.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(100, Energija.VratiEnergijuSpavaca());
		// 10 diamonds minus the 5 for waking leaves 5, and the need is topped up to 100.
		Assert.Equal(5, PlayerPrefs.GetInt("brojDijamanata"));
		AssertNoErrors();
	}

	[Fact]
	public void PettingTheBellyForFiveSecondsEndsInTheHappyAnimation_AndItsPhotoOpensInTheGallery()
	{
		Glavna();
		Host.Wait(1.1f);
		// Dragging from the belly to itself holds the pointer on it for 6 s; once the drag ends
		// mazisAvatara is false and animation 43 is playing.
		Host.Drag("StomakKol", "StomakKol", 6f);      // a 6 s stroke on the belly
		Assert.False(Konstante.mazisAvatara);
		Assert.Equal(43, Anim);
		Host.Tap("ScreenshotDugme");
		Host.Wait(1);
		Host.Tap("GalleryDugme");
		// Equals is used instead of a string cast, so an argument of another type fails the match
		// without throwing.
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "RazneFunkcije" && Equals(c.Args[0], "OtvoriGaleriju"));
		int energija = Energija.VratiEnergijuDnevna();
		Host.Drag("StomakKol", "StomakKol", 21f);     // a stroke past the 20 s step raises the living room's need
		Assert.True(Energija.VratiEnergijuDnevna() > energija);
		AssertNoErrors();
	}

	[Fact]
	public void SizePotionsResizeThePetAndTheFunnyPotionCosts200Coins()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetInt("velicinaModela", 3);
			PlayerPrefs.SetInt("brojKoina", 250);
		});
		PodesavanjeModela model = Protok.podModela;
		Host.Tap("Potion_No5");
		Assert.Equal(1, PlayerPrefs.GetInt("velicinaModela"));
		Host.Wait(1);
		// Size n takes its scale from dnevnaPodesavanja[n - 1]: Potion_No5 sets size 1 and index
		// 0, Potion_No6 sets size 5 and index 4; scales are compared to two decimals after a
		// second of resizing.
		Assert.Equal(model.dnevnaPodesavanja[0].Scale.x, model.velicinaModela.localScale.x, 2);
		Host.Tap("Potion_No6");
		Assert.Equal(5, PlayerPrefs.GetInt("velicinaModela"));
		Host.Wait(1);
		Assert.Equal(model.dnevnaPodesavanja[4].Scale.x, model.velicinaModela.localScale.x, 2);
		Host.Tap("FunnyPotionDugme");
		// 250 - 200 = 50 coins left, and animation 61 starts the pinata.
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(61, Anim);
		Host.Wait(14);                               // the pinata pops
		Assert.True(Aktivan("PinjataPukla") && !Host.Find("Pinjata").GetComponent<MeshRenderer>().enabled);
		Host.Tap("FunnyPotionDugme");                // 50 coins left: not enough, nothing taken
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		// Dialog 10 is the not-enough-coins dialog, which the fridge tests also expect.
		Assert.True(Dijalog(10));
		AssertNoErrors();
	}

	[Fact]
	public void FoodBoughtInTheFridgeLandsOnAPlateAndFeedsThePet()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetInt("brojKoina", 100);
			PlayerPrefs.SetInt("EnergijaKuhinja", 50);
			PlayerPrefs.SetInt("TrenutniPoeni", 0);
		});
		Host.Tap("KuhinjaSobaDugme");
		Assert.False(Aktivan("HranaDrinks2"));
		Host.Tap("FriziderDugme");
		Assert.True(U<FrizideriSvi>());
		Host.Tap("Hrana2");
		Host.Tap("Hrana3");
		// 100 coins down to 55: Hrana2 and Hrana3 cost 45 together.
		Assert.Equal(55, PlayerPrefs.GetInt("brojKoina"));
		Host.Tap("xDugmeFoodShop");
		Assert.True(U<KuhinjaSoba>());
		Assert.True(Aktivan("HranaDrinks2") && Aktivan("HranaDrinks3"));
		Assert.Equal(2, Find<KontrolaHraneNova>("KontrolaHrane").VratiBrojHrana());
		Host.Drag("HranaDrinks2", "UstaKuhinja");
		Host.Drag("HranaDrinks3", "UstaKuhinja");
		Assert.Equal(80, Energija.VratiEnergijuKuhinja());    // 14 and 16
		Assert.Equal(30, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(Aktivan("HranaDrinks2") || Aktivan("HranaDrinks3"));
		// The drinks array is read as 8 slots with 0 as default; after it is eaten, slot 2 is back
		// to 0.
		Assert.Equal(0, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8)[2]);
		AssertNoErrors();
	}

	[Fact]
	public void PlatesPageThroughTheFoodAFullPetDoesntEatAndFoodCantBeBoughtWithoutCoins()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetInt("EnergijaKuhinja", 100);
			PlayerPrefs.SetInt("brojKoina", 0);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", new[] { 1, 1, 1, 1, 1, 0, 0, 0 });
		});
		Host.Tap("KuhinjaSobaDugme");
		Assert.True(Aktivan("HranaFruits0") && !Aktivan("HranaFruits4"));   // five foods on four plates
		Host.Tap("StrelicaDesnoDugme");
		Assert.True(!Aktivan("HranaFruits0") && Aktivan("HranaFruits4"));
		// A full pet refuses the food: the need stays 100, the food stays on its plate and its
		// count stays 1.
		Host.Drag("HranaFruits1", "UstaKuhinja");
		Assert.Equal(100, Energija.VratiEnergijuKuhinja());
		Assert.True(Aktivan("HranaFruits1"));
		Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 0, 8)[1]);
		Host.Tap("FriziderDugme");
		Host.Tap("Hrana0");
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Dijalog(10));                   // not enough coins
		Host.Tap("xDugmeFoodShop");
		// The refused purchase adds nothing to slot 0 of the drinks.
		Assert.Equal(0, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8)[0]);
		AssertNoErrors();
	}

	[Fact]
	public void ThePetUsesTheToiletOnlyWhenItNeedsTo()
	{
		Glavna(() => PlayerPrefs.SetInt("EnergijaKupatilo", 50));
		Host.Tap("KupatiloSobaDugme");
		Host.Tap("WC_Znak");
		Assert.True(U<KupatiloSoba>());
		Assert.False(U<klonjaSoba>());
		// Lowering the bathroom need by 45 from 50 is expected to set pishkiMuSe; before that the
		// WC sign leaves the pet in the bathroom.
		Energija.SmanjiEnergijuKupatilo(45);
		Assert.True(Konstante.pishkiMuSe);
		Host.Tap("WC_Znak");
		Assert.True(U<klonjaSoba>());
		Host.Wait(12);
		Assert.True(U<KupatiloSoba>());
		Assert.False(Konstante.pishkiMuSe);
		// After 12 s the toilet room sends the pet back to the bathroom, with the need restored to
		// at least 45.
		Assert.True(Energija.VratiEnergijuKupatilo() >= 45);
		AssertNoErrors();
	}

	[Fact]
	public void SoapingADirtyPetPaysAnInterruptedShowerLetsTheNeedsFallAndRinsingTheFoamOffWashesIt()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetInt("trenutnaVrednostCistoce", 5);
			PlayerPrefs.SetInt("brojKoina", 0);
		});
		Host.Tap("KupatiloSobaDugme");
		Host.Tap("Kade");
		Assert.True(U<TusiranjeSoba>());
		Transform pena = Object.FindObjectOfType<TusiranjeSoba>().drzacPene;
		Host.Drag("Sapunce", "StomakKol", 15f);         // the soap moved over the body
		// More than 20 foam pieces under drzacPene show that the soap left foam on the pet, and
		// soaping paid 10 coins.
		Assert.True(pena.childCount > 20);
		Assert.Equal(10, PlayerPrefs.GetInt("brojKoina"));
		Host.Drag("TUSSS", "StomakKol");                // the water beside the foam: stopped with foam left
		int cistoca = Energija.VratiEnergijuCistoce();
		Host.Wait(21);
		// With foam left, the 21 s wait checks that cleanliness keeps falling.
		Assert.True(Energija.VratiEnergijuCistoce() < cistoca);
		Host.Drag("TUSSS", "Sapunce", 3f);              // the water across the foam rinses it off
		Assert.Equal(0, pena.childCount);
		// Rinsing all the foam off takes cleanliness from the 5 it was seeded with to 25 and pays
		// 10 more coins, 20 in all.
		Assert.Equal(25, Energija.VratiEnergijuCistoce());
		Assert.Equal(20, PlayerPrefs.GetInt("brojKoina"));
		AssertNoErrors();
	}

	[Fact]
	public void SuckingTheFoodBitsAndBrushingDirtyTeethPaysCoinsAndPoints()
	{
		Glavna(() =>
		{
			PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 15);
			PlayerPrefs.SetInt("brojKoina", 0);
			PlayerPrefs.SetInt("TrenutniPoeni", 10);
		});
		Host.Tap("KupatiloSobaDugme");
		Host.Tap("Lavaboi_Ogledala");
		Assert.True(U<KontrolaPranjaZuba>());
		Assert.Equal(70, Anim);                     // dirty teeth: it complains, then goes back to the room's idle
		Host.Wait(1.1f);
		Assert.Equal(69, Anim);
		int pitanja = AndroidJavaObject.Calls.Count(c => c.Method == "CheckMicPermision");
		Host.Wait(1);                               // in the idle it tries to listen every 0.3 s
		// The count is taken before the wait so only new calls are counted: at one try per 0.3 s,
		// 1 s should bring at least 3.
		Assert.True(AndroidJavaObject.Calls.Count(c => c.Method == "CheckMicPermision") >= pitanja + 3);
		Assert.True(Aktivan("komadici1"));
		foreach (string k in new[] { "komadici1", "komadici2", "komadici3" }) Host.Drag("Sisaljka", k, 2f);
		Assert.False(Aktivan("komadici1") || Aktivan("komadici2") || Aktivan("komadici3"));
		// Sucking all three food bits pays 10 coins, and brushing two corners of the mouth pays 10
		// more.
		Assert.Equal(10, PlayerPrefs.GetInt("brojKoina"));
		Host.Drag("Cetkica", "UstaKolGoreLevo", 4f);
		Host.Drag("Cetkica", "UstaKolDoleDesno", 4f);
		Assert.Equal(20, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(35, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(35, Energija.VratiEnergijuCistoceZuba());
		// Teeth go from 15 to 35 in both the saved key and the live need, and points from 10 to
		// 45.
		Assert.Equal(45, PlayerPrefs.GetInt("TrenutniPoeni"));
		AssertNoErrors();
	}

	[Fact]
	public void TheTruthRoomsMagicBallShowsAFortune()
	{
		Glavna();
		Host.Tap("KovcegPotionsKolider");           // the potions shelf: the truth potion falls to the pet
		Host.Tap("DugmePotionTruth");
		Host.Wait(3);
		Assert.True(U<TruthSoba>());
		Assert.True(Aktivan("TruthIntroDijalog"));
		Host.Tap("xDugmeTruthIntro");
		Assert.False(Aktivan("TruthIntroDijalog"));
		Host.Tap("MagicBallColl");
		Host.Wait(6);
		Assert.True(Aktivan("DuhEfekat"));
		Assert.True(Aktivan("TruthPorukaDijalog"));
		Host.Tap("CloseDuggme");
		Assert.True(U<DnevnaSoba>());
		AssertNoErrors();
	}

	[Fact]
	public void MicrophoneDialogsSendToTheSettingsAndCloseInGame()
	{
		Load(0);
		// Sent to scene 0's Komunikacija, this opens the second microphone dialog before any main
		// scene is loaded.
		Host.Send("Komunikacija", "PrikaziDrugiDijalog", "microphone");
		Host.Tap("MikrofonEkranAndroid2/OkDugme");
		Host.Wait(1);
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "RazneFunkcije" && (string)c.Args[0] == "GoToSettingsMicrophone");
		Assert.False(Aktivan("MikrofonEkranAndroid2"));
		Host.LoadFirstScene(2);
		Host.Step(3);
		// The iOS microphone dialog is opened by calling the flow controller directly; it is
		// dialog 21, and it also sets dialogActive.
		Protok.UpaliMikrofonEkranIOS();
		Host.Step();
		Assert.True(Dijalog(21) && Konstante.dialogActive);
		Host.Tap("21.MikrofonDijalog/OkDugme");
		Assert.False(Dijalog(21) || Konstante.dialogActive);
		AssertNoErrors();
	}
}
