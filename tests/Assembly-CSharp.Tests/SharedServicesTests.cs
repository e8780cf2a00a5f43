using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 3: coins (J21), missions (J26), points and level-up (J20), screenshots (J16), driven through the game's
// own callers on the few objects of the main scene that they use, named as the scene names them.
public class SharedServicesTests : GameTest
{
	KontrolaZvuka zvuk;
	KontrolaAnimacija animacije;
	KontrolaProtokaKrozEkrane protok;
	GameObject levelUpEkran, notEnoughDijalog;

	// The sounds, the pet's animation controller, coins, missions and the screen flow with its dialogs and screens.
	void Svet(System.Action josh = null)
	{
		Host.Build(() =>
		{
			var zvukGo = new GameObject("KontrolaZvuka");
			zvuk = zvukGo.AddComponent<KontrolaZvuka>();
			AudioSource izvor = zvukGo.AddComponent<AudioSource>();
			zvuk.sviZvuci = Enumerable.Range(0, 200).Select(_ => new KontrolaZvuka.Zvuci { clip = izvor }).ToArray();

			var kaGo = new GameObject("AnimationKontroler");
			animacije = kaGo.AddComponent<KontrolaAnimacija>();
			animacije.pustiZvuk = zvuk;
			animacije.avatarAnimator = kaGo.AddComponent<Animator>();
			animacije.lupanjeTanjiri = animacije.avatarAnimator;
			animacije.objekatZaSlushanje = new GameObject("Slusanje");
			animacije.trideSve = new GameObject("TrideSve");
			animacije.niz_animacija = Enumerable.Range(0, 80).Select(_ => new KontrolaAnimacija.Animacija { specEfekti = new GameObject[0] }).ToArray();

			new GameObject("CoinsControler").AddComponent<CoinsKontroler>();
			new GameObject("MisijeGlavnaKontrola").AddComponent<MisijeGlavnaKontrola>();

			var protokGo = new GameObject("KontrolaProtokaKrozEkrane");
			protokGo.SetActive(false);
			protok = protokGo.AddComponent<KontrolaProtokaKrozEkrane>();
			protok.animacije = animacije;
			protok.kojiZvuk = zvuk;
			protok.ZajednickoZaSobe = new GameObject("ZajednickoZaSobe");
			var dijalozi = new GameObject("Dijalozi").AddComponent<KontrolaDijaloga>();
			dijalozi.animacije = animacije;
			dijalozi.sve3D = new GameObject("Sve3D");
			dijalozi.dijaloziSvi = Enumerable.Range(0, 12).Select(i => Neaktivan("Dijalog" + i)).ToArray();
			notEnoughDijalog = dijalozi.dijaloziSvi[10];
			protok.dijalozi = dijalozi;
			levelUpEkran = Neaktivan("LevelUpNovi");
			protok.levelUpNovi = levelUpEkran;
			protok.fullscreenEkrani = new GameObject("FullScreen").AddComponent<KontrolaFullScreenEkrana>();
			protok.fullscreenEkrani.ekraniFullScreen = new[] { levelUpEkran };
			protok.ekrani3d = new GameObject("Ekrani3D").AddComponent<KontrolaEkrana3D>();
			protok.ekrani3d.sve3D = dijalozi.sve3D;
			protok.ekrani3d.sobe3D = Enumerable.Range(0, 4).Select(i => new GameObject("Soba3D" + i)).ToArray();
			protok.hudEkrani = new GameObject("EkraniHUD").AddComponent<KontrolaEkranaHUD>();
			protok.hudEkrani.sobe2D = Enumerable.Range(0, 4).Select(i => new GameObject("Soba2D" + i)).ToArray();
			josh?.Invoke();
		});
		Host.Step(2);
	}

	static GameObject Neaktivan(string ime)
	{
		var go = new GameObject(ime);
		go.SetActive(false);
		return go;
	}

	static GameObject Dugme(string ime, Transform roditelj)
	{
		var go = new GameObject(ime);
		go.transform.SetParent(roditelj, false);
		go.AddComponent<BoxCollider>();
		return go;
	}

	// The level-up screen: LevelUpEkran on "LevelUpNovi", with ItemsControllScript on "ItemsContoller" and a close button.
	void LevelUpEkranSaDugmetom(LevelKontroler levelKontroler)
	{
		var ekran = levelUpEkran.AddComponent<LevelUpEkran>();
		ekran.animacije = animacije;
		ekran.kojiZvuk = zvuk;
		ekran.kontrolaProtoka = protok;
		ekran.levelKontrola = levelKontroler;
		ekran.HudCamera = new GameObject("HUDCamera").AddComponent<Camera>();
		ekran.itemsControll = new GameObject("ItemsContoller").AddComponent<ItemsControllScript>();
		ekran.dugmiciElementi = new ElementsToUnlockInterface[0];
		Dugme("CloseDugme", levelUpEkran.transform);
	}

	LevelKontroler NapraviLevelKontroler()
	{
		var lk = new GameObject("LevelKontroler").AddComponent<LevelKontroler>();
		lk.kontrolaProtoka = protok;
		lk.animacije = animacije;
		lk.levelNumberText = new GameObject("LevelText").AddComponent<Text>();
		lk.chargeFill = new GameObject("ChargeFill").AddComponent<ChargeControll>();
		lk.chargeFill.punjenje = new GameObject("Punjenje").AddComponent<Image>();
		return lk;
	}

	[Fact]
	public void LevelUpAt29OpensTheLevelUpScreenAndLevel30GoesOn()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 29);
		PlayerPrefs.SetInt("velicinaModela", 5);
		LevelKontroler lk = null;
		Svet(() => { lk = NapraviLevelKontroler(); LevelUpEkranSaDugmetom(lk); });
		lk.UcitajNaAwakeIzEnergijaKontrolera();

		lk.PovecajPoene(1300);
		Host.Wait(4f);
		Assert.Equal(30, Konstante.level);
		Assert.Equal(30, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal("30", lk.levelNumberText.text);
		Assert.True(levelUpEkran.activeSelf);

		// ProveriPoene indexed its 29 thresholds at level 30 and threw, so no player got past 30.
		Host.Wait(4f);
		Host.Tap("CloseDugme");
		Host.Step(2);
		Assert.False(levelUpEkran.activeSelf);
		lk.PovecajPoene(1600);
		Host.Wait(4f);
		Assert.Equal(31, Konstante.level);
		Assert.Equal(31, PlayerPrefs.GetInt("TrenutniLevel"));
		AssertNoErrors();
	}

	[Fact]
	public void MissionsCountTheWayTheirNamesSay()
	{
		LevelKontroler lk = null;
		Svet(() => { lk = NapraviLevelKontroler(); LevelUpEkranSaDugmetom(lk); });
		var misije = MisijeGlavnaKontrola.kontrolaMisija;

		// Level up 3 / 5 times: each closing of the level-up screen counts once.
		for (int i = 0; i < 3; i++)
		{
			protok.UpaliLevelUp();
			Host.Wait(4.5f);
			Host.Tap("CloseDugme");
			Host.Step(2);
		}
		Assert.True(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission3_Level_up_3_times));
		Assert.False(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times));
		Assert.Equal(3, misije.VratiNapredak(MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times));

		// Petting, as the living room starts and ends it: 5 and 10 seconds are timed by the caller, 5 / 10 times today.
		for (int i = 0; i < 5; i++)
		{
			animacije.PoceoMazenje();
			Host.Wait(6f);
			animacije.PrekinuoMazenje();
		}
		Assert.True(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission23_Cuddle_your_pet_for_5_seconds));
		Assert.False(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission6_Cuddle_with_your_pet_for_10_seconds));
		Assert.True(misije.DaLiJeIspunjen(MisijeGlavnaKontrola.imeZadatka.Mission57_Pet_your_little_monster_5_times_today));
		Assert.Equal(5, misije.VratiNapredak(MisijeGlavnaKontrola.imeZadatka.Mission68_Cuddle_your_pet_10_times_today));

		// Kept in PlayerPrefs for the next session.
		Assert.Equal(1, PlayerPrefs.GetInt("Misija3Ispunjen"));
		AssertNoErrors();
	}

	// The new-level dialog gives the level-up reward through ItemsControllScript; the rewarded video doubles it, and
	// only on the Android side's callback.
	[Fact]
	public void LevelUpRewardIsDoubledOnlyAfterTheVideo()
	{
		Load(0, 2);
		GameObject dijalog = null;
		Svet(() =>
		{
			new GameObject("ItemsContoller").AddComponent<ItemsControllScript>();
			dijalog = Neaktivan("NoviLevelUp");
			var novi = dijalog.AddComponent<NoviLevelUp>();
			novi.itemsControll = GameObject.Find("ItemsContoller").GetComponent<ItemsControllScript>();
			novi.levelKontrola = NapraviLevelKontroler();
			novi.kontrolaProtoka = protok;
			novi.HUDCamera = new GameObject("HUDCamera").AddComponent<Camera>();
			novi.brojLevela = new GameObject("BrojLevela").AddComponent<Text>();
			novi.originalStar = new GameObject("Zvezda").transform;
			novi.star = new GameObject("ZvezdaLeti");
			novi.LevelUpDijalogAnim = new GameObject("LevelUpDijalogAnim");
			Dugme("DoubleCoinsAndDiamondsVideoDugme", dijalog.transform);
		});
		int koini = Konstante.brojKoina, dijamanti = Konstante.brojDijamanata;

		dijalog.SetActive(true);
		Host.Step(2);
		Assert.Equal(koini + 100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(dijamanti + 2, PlayerPrefs.GetInt("brojDijamanata"));

		Konstante.ImaNet = true;
		Host.Send("Komunikacija", "Prikazan_Chartboost", "nije"); // no interstitial shown
		Host.Tap("DoubleCoinsAndDiamondsVideoDugme");
		Host.Step(2);
		Assert.Equal(koini + 100, PlayerPrefs.GetInt("brojKoina"));
		Host.Send("Komunikacija", "OdgledaoVideoReklame", "reward");
		Host.Step(2);
		Assert.Equal(koini + 200, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(dijamanti + 4, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(100, RewardDijalogDoubleReward.coins);
		Assert.False(dijalog.activeSelf);
		AssertNoErrors();
	}

	// The fridge buys food through CoinsKontroler: the price is taken only when the balance covers it.
	[Fact]
	public void FridgePurchaseTakesThePriceOnlyWhenTheBalanceCoversIt()
	{
		PlayerPrefs.SetInt("brojKoina", 150);
		PlayerPrefs.SetInt("brojDijamanata", 3);
		FrizideriSvi frizider = null;
		Transform kupljeno = null;
		Svet(() =>
		{
			var go = Neaktivan("9ShopFrizideriSviEkran");
			frizider = go.AddComponent<FrizideriSvi>();
			frizider.kontrolaProtoka = protok;
			frizider.kontrolaZvuka = zvuk;
			frizider.kontrolaNovcica = GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>();
			kupljeno = new GameObject("KupljenaHrana").transform;
			frizider.holderZaKupljenuHranu = kupljeno;
			var ekran = new GameObject("EkranDrinks");
			Dugme("Hrana0", ekran.transform);
			Dugme("Hrana1", ekran.transform);
			frizider.tipHrane = new[] { new FrizideriSvi.TipHrane { ekraniSaHranama = ekran, podHrane = new[] {
				new FrizideriSvi.PodesavanjaHrane { cenaHrane = 100, tipOtkljucavanja = FrizideriSvi.TipKupovineHrane.Novcic },
				new FrizideriSvi.PodesavanjaHrane { cenaHrane = 2, tipOtkljucavanja = FrizideriSvi.TipKupovineHrane.Dijamanti } } } };
		});
		Assert.Equal(150, Konstante.brojKoina);

		frizider.KlikNa2DObjekat("Hrana0");
		Assert.Equal(50, Konstante.brojKoina);
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, kupljeno.childCount);

		frizider.KlikNa2DObjekat("Hrana0");
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, kupljeno.childCount);
		Assert.True(notEnoughDijalog.activeSelf);

		frizider.KlikNa2DObjekat("Hrana1");
		frizider.KlikNa2DObjekat("Hrana1");
		Assert.Equal(1, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(2, kupljeno.childCount);
		AssertNoErrors();
	}

	// The tooth-brushing room's screenshot button: its things are hidden for the shot and back after it, the photo
	// lands in persistentDataPath, the share screen opens.
	[Fact]
	public void ScreenshotFromTheToothRoomSavesAPhoto()
	{
		GameObject share = null, stvar = null;
		Svet(() =>
		{
			var go = new GameObject("PranjeZubaSoba");
			var soba = go.AddComponent<PranjeZubaSobaPosebnaScena>();
			soba.kontrolaProtoka = protok;
			soba.animacijePranjeZuba = animacije;
			soba.kojiZvuk = zvuk;
			soba.HudCamera = new GameObject("HUDCamera").AddComponent<Camera>();
			soba.objektiPranjeZuba = new GameObject[0];
			stvar = new GameObject("Cetkica");
			soba.stvariZaSlikanje = new[] { stvar };
			soba.podesiModel = new GameObject("PodesavanjeModela").AddComponent<PodesavanjeModela>();
			soba.podesiModel.pozicijaModela = soba.podesiModel.rotacijaModela = soba.podesiModel.velicinaModela = new GameObject("Model").transform;
			soba.podesiModel.slider = new GameObject("Slider").AddComponent<Slider>();
			soba.podesiModel.pranjeZubaPodesavanja = ScriptableObject.CreateInstance<ModelPositions>();
			var slikanje = new GameObject("ScreenShotKontroler").AddComponent<ScreenShotKontroler>();
			share = Neaktivan("7ShareSlikeEkran");
			slikanje.ShareScreenZaSlike = share;
			soba.screenShootKontroler = slikanje;
			Dugme("ScreenshotDugme", go.transform);
		});

		Host.Tap("ScreenshotDugme");
		Assert.False(stvar.activeSelf);
		Host.Wait(1f);
		Assert.True(File.Exists(Path.Combine(dataPath, "MyBestFriendAnna", "Photo01.png")));
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(share.activeSelf);
		Assert.True(stvar.activeSelf);
		AssertNoErrors();
	}
}
