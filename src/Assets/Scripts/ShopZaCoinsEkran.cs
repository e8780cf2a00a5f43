/*
 * Drives a shop screen with three tabs (coins, diamonds, chests) plus a code-sharing panel. When
 * the object is enabled it picks the tab from the static Konstante.coinsShop/diamondsShop flags,
 * and it writes those flags back whenever the tab changes. In Update, a mouse press raycasts
 * through HudCamera, records the hit object's name and animates it. A release on the same name
 * calls KlikNa2DObjekat, which buys coin packs with diamonds, starts in-app purchases or rewarded
 * videos through the "Komunikacija" object, or buys chests. Escape and the close button return to
 * the screen named by the first set Konstante origin flag and clear that flag, while chest
 * purchases store PlayerPrefs keys and hand off to a reward screen.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class ShopZaCoinsEkran : MonoBehaviour {
	public static ShopZaCoinsEkran shopZaCoinsEkran = null;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;

	public CoinsKontroler coinsKontroler = null;
	public ItemsControllScript itemsControl = null;

	public SharePonudeDijalog sharePonude = null;
	public ShareFollowPonude followPonude = null;

	public GameObject shareGO = null;
	public GameObject followGO = null;
	public GameObject shareGOdijamanti = null;
	public GameObject followGOdijamanti = null;

	float vremeKlika = 0f;

	public Camera HudCamera = null;

	/// <summary>
	/// Name of the object hit on the last mouse press; Update compares it with the release hit, so
	/// a click counts only when press and release land on the same object.
	/// </summary>
	private string rez2dKamera;

	public static bool buyFullGameIzShopa = false;
	public static bool miniGamesIzShopa = false;

	/// <summary>
	/// Coin-pack price labels, indexed like cenaKoinaUDijamantima; PodesiCenu writes one entry per
	/// label, so this array can hold at most six labels.
	/// </summary>
	public Text[] ceneInapovaTXT = null;
	/// <summary>
	/// Only indexes 1 to 5 are written, from Konstante.paketD1..paketD5, so the array needs at
	/// least six entries and index 0 keeps its own text.
	/// </summary>
	public Text[] ceneInapovaDiamondsTXT = null;
	/// <summary>
	/// Only indexes 1 and 2 are filled, from Konstante.ceneKovcezi[1] and [2], the same prices
	/// chests 2 and 3 charge in KlikNa2DObjekat.
	/// </summary>
	public Text[] ceneKovceziTXT = null;

	public GameObject specialOfferDugme = null;
	public GameObject specialOfferDugme2 = null;
	public GameObject specialOfferDugmeD = null;
	public GameObject specialOfferDugmeD2 = null;
	public GameObject videoAktivanDugme = null;
	public GameObject videoNeaktivanDugme = null;
	public GameObject videoAktivanDugme2 = null;
	public GameObject videoNeaktivanDugme2 = null;
	public GameObject chestsDeo = null;
	public GameObject coinsDeo = null;
	public GameObject diamondsDeo = null;
	public GameObject CodeShareIngDeo = null;

	public GameObject kovceg1Otvoren = null;
	public GameObject kovceg1Zatvoren = null;
	public GameObject kovceg2Otvoren = null;
	public GameObject kovceg2Zatvoren = null;
	public GameObject kovceg3Otvoren = null;
	public GameObject kovceg3Zatvoren = null;

	public Text brojKoinaShare = null;
	public Text brojKoinaFollow = null;
	public Text brojDiamondsShare = null;
	public Text brojDiamondsFollow = null;
	
	private GameObject canvasScroll;
	public GameObject canvasScrollCoins = null;
	public GameObject canvasScrollDiamonds = null;
	
	/// <summary>
	/// PodesiKovcege hides rewards[0] and rewards[1] once chest 1 or chest 2 is bought.
	/// </summary>
	public GameObject[] rewards = null;

	/// <summary>
	/// Diamond price of each coin pack: index 0 is the special offer at price 0, and 1 to 5 match
	/// the Handfull, Pile, Bag, Chest and Safe buttons. For example, KupiKoine(2) charges 125
	/// diamonds and grants Konstante.dobitakCoinShop[3] coins.
	/// </summary>
	private int[] cenaKoinaUDijamantima = new int[6] { 0, 50, 125, 250, 500, 1250 };
	
	[Header("Colors")]
	[SerializeField] public Color textColorForNumbers = Color.white;
	[SerializeField] public Color outlineColorForNumbers = Color.white;
	[SerializeField] public Color bojaZelenaNaDugme = Color.green;
	/// <summary>
	/// Each entry needs a child named "Text" with Text and NicerOutline components; entries without
	/// that child are logged and skipped.
	/// </summary>
	[SerializeField] public Transform[] rewardTexts = null;

	[Header ("AMAZON")]
	[SerializeField] public GameObject[] zaGashenje = null;
	[SerializeField] public Transform dugmePremium;

	private bool facelike = false;
	private bool companylike = false;
	private bool share = false;
	private bool followonvk = false;
	private bool youtube = false;
	private bool followTwitter = false;
	private bool twitshare = false;

	/// <summary>
	/// Runs once from Start, so colours are applied only to the labels present at that moment.
	/// </summary>
	public void SetColorsOnRewardText() {
		for (int i = 0; i < rewardTexts.Length; i++) {
			if (rewardTexts[i].Find("Text") == null) {
				Debug.Log ("GRESKA");
				continue;
			}
			rewardTexts[i].Find("Text").GetComponent<Text>().color = textColorForNumbers;
			rewardTexts[i].Find("Text").GetComponent<NicerOutline>().effectColor = outlineColorForNumbers;
		}
	}

	/// <summary>
	/// Called on every OnEnable. Coin label i shows the diamond cost of pack i, diamond packs show
	/// the store price strings, and all of them get the green outline.
	/// </summary>
	public void PodesiCenu() {
		for (int i = 0; i < ceneInapovaTXT.Length; i++) {
			ceneInapovaTXT[i].text = cenaKoinaUDijamantima[i].ToString ();
			ceneInapovaTXT[i].GetComponent<NicerOutline>().effectColor = bojaZelenaNaDugme;
		}

		ceneInapovaDiamondsTXT[1].text = Konstante.paketD1;
		ceneInapovaDiamondsTXT[2].text = Konstante.paketD2;
		ceneInapovaDiamondsTXT[3].text = Konstante.paketD3;
		ceneInapovaDiamondsTXT[4].text = Konstante.paketD4;
		ceneInapovaDiamondsTXT[5].text = Konstante.paketD5;
		for (int i = 1; i < ceneInapovaDiamondsTXT.Length; i++) {
			ceneInapovaDiamondsTXT[i].GetComponent<NicerOutline>().effectColor = bojaZelenaNaDugme;
		}

		ceneKovceziTXT[1].text = Konstante.ceneKovcezi[1].ToString ();
		ceneKovceziTXT[2].text = Konstante.ceneKovcezi[2].ToString ();
	}

	// Use this for initialization
	void Start () {
		SetColorsOnRewardText ();
	}

	/// <summary>
	/// Alternative layout: opens the chest tab, hides each object in zaGashenje and moves the
	/// premium button to a fixed local position.
	/// </summary>
	void PodesiShopZaAmazon() {
		UpaliShopZaKovcege ();
		for (int i = 0; i < zaGashenje.Length; i++) {
			zaGashenje[i].SetActive(false);	
		}
		dugmePremium.localPosition = new Vector3 (0f, -0.175f, 0.35f);
	}

	/// <summary>
	/// A chest counts as bought when its PlayerPrefs key exists, whatever value it holds. Chests 1
	/// and 2 also hide their reward preview; chest 3 only swaps between open and closed.
	/// </summary>
	void PodesiKovcege() {
		if (PlayerPrefs.HasKey ("kovceg1kupljen")){
			rewards[0].SetActive(false);
			kovceg1Otvoren.SetActive(true);
			kovceg1Zatvoren.SetActive(false);
		}else {
			kovceg1Otvoren.SetActive(false);
			kovceg1Zatvoren.SetActive(true);
		}
		if (PlayerPrefs.HasKey ("kovceg2kupljen")){
			rewards[1].SetActive(false);
			kovceg2Otvoren.SetActive(true);
			kovceg2Zatvoren.SetActive(false);
		}else {
			kovceg2Otvoren.SetActive(false);
			kovceg2Zatvoren.SetActive(true);
		}
		kovceg3Otvoren.SetActive(PlayerPrefs.HasKey ("kovceg3kupljen"));
		kovceg3Zatvoren.SetActive(!PlayerPrefs.HasKey ("kovceg3kupljen"));
	}

	/// <summary>
	/// Stops the repeating video check while the screen is hidden; OnEnable starts it again.
	/// </summary>
	void OnDisable() {
		CancelInvoke ("ProveravajVideoReklame");
	}

	/// <summary>
	/// Each opening starts with the code-sharing panel hidden. Coins only gives the coins tab and
	/// diamonds only gives the diamonds tab; both or neither gives chests. For example, with both
	/// flags true the chest tab opens and UpaliShopZaKovcege clears both flags.
	/// </summary>
	void OnEnable() {
		UgasiCodeShareingDeo ();
		if (Konstante.coinsShop && !Konstante.diamondsShop) {
			UpaliShopZaKoine();
		}
		else if (!Konstante.coinsShop && Konstante.diamondsShop) {
			UpaliShopZaDijamante();
		}
		else {
			UpaliShopZaKovcege();
		}

		PodesiCenu ();
		// The first check runs at once, then every second while the screen stays enabled.
		InvokeRepeating ("ProveravajVideoReklame", 0f, 1f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriNet ();
		}
	}

	/// <summary>
	/// The flags must be set before PodesiDugmice, because it reads coinsShop to decide which
	/// reward counts to fill.
	/// </summary>
	void UpaliShopZaKoine() {
		canvasScroll = canvasScrollCoins;
		canvasScroll.GetComponent<Canvas>().worldCamera = HudCamera;
		
		Konstante.coinsShop = true;
		Konstante.diamondsShop = false;
		PodesiDugmice ();
	
		chestsDeo.SetActive (false);
		coinsDeo.SetActive (true);
		diamondsDeo.SetActive (false);
	}

	/// <summary>
	/// Same order as the coins tab: the flags are set first so PodesiDugmice fills the diamond
	/// reward counts.
	/// </summary>
	void UpaliShopZaDijamante() {
		canvasScroll = canvasScrollDiamonds;
		canvasScroll.GetComponent<Canvas>().worldCamera = HudCamera;
		
		Konstante.coinsShop = false;
		Konstante.diamondsShop = true;
		PodesiDugmice ();

		chestsDeo.SetActive (false);
		coinsDeo.SetActive (false);
		diamondsDeo.SetActive (true);
	}

	/// <summary>
	/// Clears both flags, so a later OnEnable with no new flags reopens the chest tab. This tab
	/// doesn't call PodesiDugmice.
	/// </summary>
	void UpaliShopZaKovcege() {
		Konstante.coinsShop = false;
		Konstante.diamondsShop = false;
		PodesiKovcege ();

		chestsDeo.SetActive (true);
		coinsDeo.SetActive (false);
		diamondsDeo.SetActive (false);
	}

	/// <summary>
	/// Public hook so other code can refresh the buttons after an outside check finishes.
	/// </summary>
	public void PodesiDugmicePosleProvere() {
		PodesiDugmice();
	}

	/// <summary>
	/// Copies Konstante.imaVideoReklame onto the active and inactive video buttons of both tabs,
	/// then asks Komunikacija to check again with "ostalo". The buttons show the flag value as it
	/// stood before this request.
	/// </summary>
	void ProveravajVideoReklame() {
		if (Konstante.imaVideoReklame) {
			videoAktivanDugme.SetActive(true);
			videoAktivanDugme2.SetActive(true);
			videoNeaktivanDugme.SetActive(false);
			videoNeaktivanDugme2.SetActive(false);
		}
		else {
			videoAktivanDugme.SetActive(false);
			videoAktivanDugme2.SetActive(false);
			videoNeaktivanDugme.SetActive(true);
			videoNeaktivanDugme2.SetActive(true);
		}
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}
	}

	/// <summary>
	/// Special diamond-offer buttons show when Konstante.prikaziSpecial is set; otherwise all four
	/// special buttons are hidden. The share and follow sections of both tabs hide when their
	/// dialog counts zero active offers after the installed-app check. Reward counts are filled
	/// only for the current tab, and the chest tab fills none.
	/// </summary>
	public void PodesiDugmice() {
		Debug.Log ("prikaziSpecial " + Konstante.prikaziSpecial);
		bool daLiSuSpecialVidljivi = false;
		if (Konstante.prikaziSpecial ||daLiSuSpecialVidljivi) {
			specialOfferDugmeD.SetActive(true);
			specialOfferDugmeD2.SetActive(true);
		}
		else {
			specialOfferDugme.SetActive(false);
			specialOfferDugme2.SetActive(false);
			specialOfferDugmeD.SetActive(false);
			specialOfferDugmeD2.SetActive(false);
		}
		sharePonude.ProveriInstaliraneApp ();
		if (sharePonude.PrebrojAktivnePonude() == 0) {
			shareGO.SetActive(false);
			shareGOdijamanti.SetActive(false);
		}
		else {
			shareGO.SetActive(true);
			shareGOdijamanti.SetActive(true);
		}
		followPonude.ProveriInstaliraneApp ();
		if (followPonude.PrebrojAktivnePonude() == 0) {
			followGO.SetActive(false);
			followGOdijamanti.SetActive(false);
		}
		else {
			followGO.SetActive(true);
			followGOdijamanti.SetActive(true);
		}
		if (Konstante.coinsShop) {
			brojKoinaShare.text = sharePonude.VratiBrojKoinaZaShare ();
			brojKoinaFollow.text = followPonude.VratiBrojKoinaZaFollow ();
		}
		else if (Konstante.diamondsShop) {
			brojDiamondsShare.text = sharePonude.VratiBrojDijamnataZaShare ();
			brojDiamondsFollow.text = followPonude.VratiBrojDijamanataZaFollow ();
		}
	}

	// privremeno blokiranje klika u igri

	public void AktivanSlajder(bool arg) {
		Debug.Log ("AktivanSlajder " + arg);
		if (arg) {
			StopCoroutine("BlokirajKlik");
			StopCoroutine("OdblokirajKlik");
			StartCoroutine("BlokirajKlik");
		}
		else {
			StopCoroutine("BlokirajKlik");
			StopCoroutine("OdblokirajKlik");
			StartCoroutine("OdblokirajKlik");
		}
	}

	IEnumerator BlokirajKlik() {
		yield return new WaitForSeconds (0.25f);
		aktivanSlajder = true;
	}
	IEnumerator OdblokirajKlik() {
		yield return new WaitForSeconds (0.1f);
		aktivanSlajder = false;
	}

	/// <summary>
	/// While true, a press isn't animated, and the next release is used up without a click and
	/// resets this to false.
	/// </summary>
	private bool aktivanSlajder = false;

	// Update is called once per frame
	void Update () {
		// With Chartboost set, Escape only asks Komunikacija to dismiss it. Otherwise nothing
		// happens while the code-sharing panel is open; else the first set origin flag picks the
		// return screen and is cleared. Coloring and stickers are checked before the rooms here,
		// the reverse of the close button, and the previous room opens only when no dialog is
		// active.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else {
				if (CodeShareIngDeo.activeInHierarchy) {
				}
				else if (Konstante.upaliShopIzBojanke) {
					Konstante.upaliShopIzBojanke = false;
					kontrolaProtoka.UpaliBojanke ();
				}else if (Konstante.upaliShopIzStikera) {
					Konstante.upaliShopIzStikera = false;
					kontrolaProtoka.UpaliSobuStikeri ();
				}else if (Konstante.shopIzFrizidera) {
					Konstante.shopIzFrizidera = false;
					kontrolaProtoka.UpaliFrizider();
				}else if (Konstante.shopIzDressUp) {
					Konstante.shopIzDressUp = false;
					kontrolaProtoka.UpaliDressUpSobu();
				}else if (Konstante.shopIzDnevne) {
					Konstante.shopIzDnevne = false;
					kontrolaProtoka.UpaliDecorSobuDnevnu();
				}else if (Konstante.shopIzKuhinje) {
					Konstante.shopIzKuhinje = false;
					kontrolaProtoka.UpaliDecorSobuKuhinju();
				}else if (Konstante.shopIzKupatila) {
					Konstante.shopIzKupatila = false;
					kontrolaProtoka.UpaliDecorSobuKupatilo();
				}else if (Konstante.shopIzSpavace) {
					Konstante.shopIzSpavace = false;
					kontrolaProtoka.UpaliDecorSobuSpavacu();
				}else if (Konstante.vratiMeNaDijalogSpavanja) {
					kontrolaProtoka.UpaliPrethodnuSobu();
					Konstante.vratiMeNaDijalogSpavanja = false;
					// Example: with 10 diamonds and a wake-up cost of 10 the normal dialog opens;
					// with 9 the no-diamonds variant opens.
					if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje) {
						kontrolaProtoka.UpaliSleepTajmerDijalogNormal();
					}
					else {
						kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta();
					}
				}else if (!Konstante.dialogActive) {
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}	
		}

		if (Input.GetMouseButtonDown(0))
		{
			// The name is stored even while blocked, so the release comparison still has a value.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (aktivanSlajder == false) {
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			// A release that ends a slider drag resets the pressed animation and is never treated
			// as a click.
			if (aktivanSlajder == true) {
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera, 1);
				return;
			}
			// Two misses both give an empty string, so they also match; KlikNa2DObjekat then plays
			// the sound without matching any button.
			if (this.rez2dKamera == rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	/// <summary>
	/// Dispatches on the name of the hit object; the interface sound plays on every call, including
	/// unknown names.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{

		kontrolaZvuka.PustiZvukInterface(0);
		// Origin flags are checked in this order: fridge, dress-up, living room, kitchen,
		// bathroom, bedroom, coloring, stickers, sleep dialog. The first set one wins and is
		// cleared; if none is set, the previous room opens.
		if (imeObjekta == "CloseDuggme")
		{
			if (Konstante.shopIzFrizidera) {
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}else if (Konstante.shopIzDressUp) {
				Konstante.shopIzDressUp = false;
				kontrolaProtoka.UpaliDressUpSobu();
			}else if (Konstante.shopIzDnevne) {
				Konstante.shopIzDnevne = false;
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}else if (Konstante.shopIzKuhinje) {
				Konstante.shopIzKuhinje = false;
				kontrolaProtoka.UpaliDecorSobuKuhinju();
			}else if (Konstante.shopIzKupatila) {
				Konstante.shopIzKupatila = false;
				kontrolaProtoka.UpaliDecorSobuKupatilo();
			}else if (Konstante.shopIzSpavace) {
				Konstante.shopIzSpavace = false;
				kontrolaProtoka.UpaliDecorSobuSpavacu();
			}
			else if (Konstante.upaliShopIzBojanke) {
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanke ();
			}else if (Konstante.upaliShopIzStikera) {
				Konstante.upaliShopIzStikera = false;
				kontrolaProtoka.UpaliSobuStikeri();
			}else if (Konstante.vratiMeNaDijalogSpavanja) {
				kontrolaProtoka.UpaliPrethodnuSobu();
				Konstante.vratiMeNaDijalogSpavanja = false;
				if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje) {
					kontrolaProtoka.UpaliSleepTajmerDijalogNormal();
				}
				else {
					kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta();
				}
			}
			else {
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
			return;
		}
		// Online, this logs a start event and plays a video tagged for the tab. Any tab other than
		// coins uses the diamond tags, and offline a no-internet toast is shown.
		if (imeObjekta == "DugmeShopItemWatch") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("Rewarded_shop_coins_Started");
					}
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("shopCoins");
					}
				}
				else {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("Rewarded_shop_diamonds_Started");
					}
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("shopDiamonds");
					}
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemSpecial") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					KupiKoine(0);
				}
				else if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("SpecialOfferDijamanti");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemHandfull") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					KupiKoine(1);
				}
				else if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("PaketDijamanti1");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemPile") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					KupiKoine(2);
				}
				else if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("PaketDijamanti2");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemBag") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					KupiKoine(3);
				}
				else if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("PaketDijamanti3");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemChest") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					KupiKoine(4);
				}
				else if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("PaketDijamanti4");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemSafe") {
			if (Konstante.ImaNet) {
				if (Konstante.coinsShop) {
					KupiKoine(5);
				}
				else if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("PaketDijamanti5");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("NemaNetToast");
				}
			}
		} else if (imeObjekta == "DugmeShopItemShare") {
			kontrolaProtoka.UpaliSharePonude();
		} else if (imeObjekta == "DugmeShopItemFollow") {
			kontrolaProtoka.UpaliFollowPonude();
		} else if (imeObjekta == "CoinsShopDugme") {
			UpaliShopZaKoine();
		}
		else if (imeObjekta == "PremiumShopDugme") {
			UpaliShopZaKovcege ();
		}
		else if (imeObjekta == "DiamondsShopDugme") {
			UpaliShopZaDijamante();
		}
		else if (imeObjekta == "DugmeKovceg1") {
			UpaliKodShareingSistem ();
		}
		else if (imeObjekta == "Kovceg1Zatvoren") {
			UpaliKodShareingSistem ();
		}
		else if (imeObjekta == "DugmeKovceg2") {
			// On success the key is saved before PodesiKovcege so the chest shows open, then
			// KupljenKovceg2 shows the reward and disables this screen. If diamonds are short, the
			// diamonds tab opens.
			if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[1])) {
				PlayerPrefs.SetString ("kovceg2kupljen", "aaaa");
				PodesiKovcege ();
				KupljenKovceg2 ();
			}
			else {
				UpaliShopZaDijamante ();
			}
		}
		else if (imeObjekta == "Kovceg2noviZatvoren") {
			if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[1])) {
				PlayerPrefs.SetString ("kovceg2kupljen", "aaaa");
				PodesiKovcege ();
				KupljenKovceg2 ();
			}
			else {
				UpaliShopZaDijamante ();
			}
		}
		else if (imeObjekta == "DugmeKovceg3") {
			// Chest 3 follows the chest 2 flow with price ceneKovcezi[2] and its own key.
			if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[2])) {
				PlayerPrefs.SetString ("kovceg3kupljen", "aaaa");
				PodesiKovcege ();
				KupljenKovceg3();
			}
			else {
				UpaliShopZaDijamante ();
			}
		}
		else if (imeObjekta == "DugmeCodeShareIng") {
			UpaliKodShareingSistem();
		}
	}

	/// <summary>
	/// The tab flags stay unchanged; while this panel is active Escape does nothing, and the next
	/// OnEnable hides the panel again.
	/// </summary>
	void UpaliKodShareingSistem() {
		chestsDeo.SetActive (false);
		coinsDeo.SetActive (false);
		diamondsDeo.SetActive (false);
		CodeShareIngDeo.SetActive (true);
	}

	public void UgasiCodeShareingDeo() {
		CodeShareIngDeo.SetActive (false);
	}

	/// <summary>
	/// UpaliShopZaKovcege runs PodesiKovcege before the key exists, so the second PodesiKovcege
	/// after saving is what shows chest 1 open.
	/// </summary>
	public void KupioKovcegUzPomocKoda() {
		UgasiCodeShareingDeo ();
		UpaliShopZaKovcege ();
		
		PlayerPrefs.SetString ("kovceg1kupljen", "aaaa");
		PodesiKovcege ();
		KupljenKovceg1 ();
	}

	/// <summary>
	/// Forwards a rejected code to the entry view with an empty message.
	/// </summary>
	public void NeispravnaSifra() {
		CodeShareIngDeo.GetComponent<CodeShareIng>().CodeShareIngEntercode.GetComponent<CodeShareIngEnterCode>().IncorrectCode ("");
	}

	/// <summary>
	/// Passes the player's own code string on to the panel's code view.
	/// </summary>
	public void MojaSifra(string s) {
		CodeShareIngDeo.GetComponent<CodeShareIng>().CodeShareingCMyCode.GetComponent<CodeShareIngCMyCode>().CodeFromFirebase (s);
	}

	/// <summary>
	/// Charges cenaKoinaUDijamantima[id], then adds dobitakCoinShop[id + 1] coins through the
	/// object named "CoinsControler", found by name. For example, id 4 costs 500 diamonds and pays
	/// dobitakCoinShop[5]; if diamonds are short, the diamonds tab opens.
	/// </summary>
	void KupiKoine(int id) {
		if (coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(cenaKoinaUDijamantima[id])) {
			Debug.Log ("kupio koine");
			if (GameObject.Find ("CoinsControler") != null) {
				GameObject.Find ("CoinsControler").GetComponent<CoinsKontroler> ().PovecajBrojKoina (Konstante.dobitakCoinShop [id + 1]);
			}
		}
		else {
			Debug.Log ("UpaliShopZaDijamante");
			UpaliShopZaDijamante();
		}
	}

	/// <summary>
	/// Reward screens, in 2D and 3D, shown after any chest purchase.
	/// </summary>
	public GameObject dodelaNagradaEkran = null;
	public GameObject dodelaNagradaEkran3D = null;

	/// <summary>
	/// Sets KovceziSoba so only chest 1 is flagged, shows the reward screens, then deactivates this
	/// object, which runs OnDisable and stops the video check.
	/// </summary>
	public void KupljenKovceg1() {
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KupljenKovceg1");
		}
		itemsControl.UnlockBoughtItems (Konstante.DayType.Chest1);
		KovceziSoba.kupioKovceg1 = true;
		KovceziSoba.kupioKovceg2 = false;
		KovceziSoba.kupioKovceg3 = false;
		dodelaNagradaEkran.SetActive (true);
		dodelaNagradaEkran3D.SetActive (true);
		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// Same flow as KupljenKovceg1 for Chest2, with only kupioKovceg2 set.
	/// </summary>
	public void KupljenKovceg2() {
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KupljenKovceg2");
		}
		itemsControl.UnlockBoughtItems (Konstante.DayType.Chest2);
		KovceziSoba.kupioKovceg1 = false;
		KovceziSoba.kupioKovceg2 = true;
		KovceziSoba.kupioKovceg3 = false;
		dodelaNagradaEkran.SetActive (true);
		dodelaNagradaEkran3D.SetActive (true);
		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// Same flow as KupljenKovceg1 for Chest3, with only kupioKovceg3 set.
	/// </summary>
	public void KupljenKovceg3() {
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KupljenKovceg3");
		}
		itemsControl.UnlockBoughtItems (Konstante.DayType.Chest3);
		KovceziSoba.kupioKovceg1 = false;
		KovceziSoba.kupioKovceg2 = false;
		KovceziSoba.kupioKovceg3 = true;
		dodelaNagradaEkran.SetActive (true);
		dodelaNagradaEkran3D.SetActive (true);
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// On resume, waits 0.5 s before PodesiDugmice re-checks installed apps and offers.
	/// </summary>
	void OnApplicationPause (bool paused) {
		if (!paused) {
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}
	IEnumerator PodesiDugmicePosleVracanjauIgru() {
		yield return new WaitForSeconds (0.5f);
		PodesiDugmice ();
	}

	/// <summary>
	/// Name of the pressed object, kept so the release resets the animation on the object that was
	/// pressed.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// on == 0 sets "dugmePritisnuto" on the named object; any other value resets the object
	/// remembered in pom and ignores arg. Objects that are missing or have no Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		}
		else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Casts a 3D physics ray from HudCamera through the screen point, up to 30 units, and returns
	/// the hit transform's name, or an empty string on a miss.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		var mojRay2D = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		RaycastHit mojHit2D;
		if (Physics.Raycast(mojRay2D, out mojHit2D, 30))
		{
			return mojHit2D.transform.name;
		}
		
		return string.Empty;
	}
}
