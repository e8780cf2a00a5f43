/*
 * Komunikacija is a persistent singleton bridge between the Unity game and its Android host
 * activity. Outgoing requests go through PozoviEclipse or RazneFunkcije, which call a named Java
 * method on the current activity, and the public single-string methods are the callbacks the
 * native side sends back. Start seeds first-run PlayerPrefs, applies sound and notification
 * settings, checks connectivity and saved progress files, and schedules a three-second fallback
 * that starts the game unless the native side has already begun. Native ads from the Google Mobile
 * Ads SDK are requested here; their load callbacks only raise flags, and Update copies textures
 * and texts into shared fields on the next frame. Most results are published as static fields on
 * Konstante or passed to screen objects found by name, and rewarded-video flows pair a start call
 * that sets a flag with a completion callback that reads and clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using System;
using System.IO;
using Firebase.Database;

/// <summary>
/// Meant to exist once; Awake stores it in instance and Start marks its GameObject
/// DontDestroyOnLoad, so it keeps receiving native callbacks across scene changes.
/// </summary>
public class Komunikacija : MonoBehaviour {
	/// <summary>
	/// Set in Awake; if a second copy were ever created, the most recent Awake would win.
	/// </summary>
	public static Komunikacija instance;
	/// <summary>
	/// Set by PrikaziMic, PrikaziMicGlavnaScena, PodesiJezik and UpaliIgru. Once true, the delayed
	/// UcitajGlavnuScenuIzUnity does nothing, so an earlier native call suppresses the Unity-side
	/// fallback.
	/// </summary>
	bool poceoUcitavanjeScene=false;
	/// <summary>
	/// Stays false until Start runs, so OnApplicationPause ignores pause events that arrive before
	/// start-up has finished.
	/// </summary>
	bool pauza;
	public GameObject loader;

	// Use this for initialization
	void Awake () {
		instance=this;
		NativeAwake();
	}
	public	  void PrikazanNativeIntersititialDialog()
	{

	}
	public	  void PrikazanNativeIntersititialFullscreen()
	{

	}
	public Texture2D watermark;
	public GameObject mikrofonEkranAndroid;
	public GameObject mikrofonEkranAndroid2;
	[Header("Samo za iOS")]
	public GameObject xmlObjekat;
	public GameObject mikrofonEkran;
	bool upaliMikrofon=false;
	/// <summary>
	/// Static one-time guards for ucitanaScena. Being static, they hold for the whole process and
	/// not just for this instance.
	/// </summary>
	public static bool inicijalnoProsao=false;
	public static bool inicijalnoProsao2=false;
	public	void TrenutnaVerzijaIgre(string arg)
	{
		// int.Parse throws a FormatException on a non-numeric argument, and the update check below
		// would then never start.
		int verzija=int.Parse(arg);
		Konstante.trenutnaVerzijaIgre=verzija;
		// Needs a ForcedUpdateHelper on this same GameObject; without one, GetComponent returns
		// null and the call throws.
		gameObject.GetComponent<ForcedUpdateHelper>().InitializeUpdateCheck();
	}
	void Start(){
		// The scene-loaded handler stays subscribed for as long as this object lives, which
		// DontDestroyOnLoad below makes the whole session.
		SceneManager.sceneLoaded += ucitanaScena;
		DontDestroyOnLoad(gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
		// Pending notifications are cleared through the native side at every launch.
		OtkaziNotifikacije();
		pauza=true;
		pozvanInApp=false;
		// PodesiNaPocetku runs first so that the session counter is bumped and first-run keys are
		// written before ProveraDozvola and UpaliIgru read them.
		PodesiNaPocetku();
		ProveriNet();
		ProveraDozvola();
		PodesiShopInstalirane();
		SnimiFajloveSaClauda();
		// Fallback start: after 3 seconds the game is started with English defaults unless a
		// native callback has already set poceoUcitavanjeScene.
		Invoke("UcitajGlavnuScenuIzUnity",3f);
		// Tells the host activity that Unity is up; the second argument is filler because
		// PozoviEclipse always passes one string.
		PozoviEclipse("PokrenutUnityZaPaljenjeIgre","ssss");
		Application.targetFrameRate = 300;
	}
	public GameObject nativeInterstitialObject;
	void OnLevelWasLoaded(int buildIndex) {
	}
	/// <summary>
	/// Called for every scene load. Scene 1 triggers a one-time native ad request, and the first
	/// load of scene 2 or 18 triggers the video-ad check, the native notification and, on the very
	/// first launch, an autosave.
	/// </summary>
	void ucitanaScena(Scene level, LoadSceneMode mode)
	{
		Debug.Log("Ucitana Scena: ------------_______________"+level.buildIndex);
		if(level.buildIndex==1)
		{
			if(!inicijalnoProsao2)
			{
				Debug.Log("_________________------------Sigurno je Ucitana Scena: ------------_______________"+level.buildIndex);
				inicijalnoProsao2=true;
				// This argument is one of the two that RazneFunkcije exempts from clearing
				// Konstante.moguNotifikacije.
				RazneFunkcije("UcitajNativeADObican");
			}
		}
		if(level.buildIndex==2 || level.buildIndex == 18)
		{
			if(!inicijalnoProsao)
			{
				ProveriVideoReklame("sss");
				inicijalnoProsao=true;
				Debug.Log("_________________------------Sigurno je Ucitana Scena: ------------_______________"+level.buildIndex);
				PozoviEclipse("UcitanaGlavnaScena","ssss");
				// The PlayerPrefs marker persists across launches, so the autosave runs only once
				// per install, while inicijalnoProsao limits the rest of this block to once per
				// process.
				if(!PlayerPrefs.HasKey("PozoviAutoSave"))
				{
					PlayerPrefs.SetString("PozoviAutoSave","sss");
					PozoviAutosave();
				}
				Application.targetFrameRate = 300;
			}
		}
	}
	/// <summary>
	/// Invoked once from Start after 3 seconds. It does nothing if the native side already called
	/// one of the methods that set poceoUcitavanjeScene.
	/// </summary>
	void UcitajGlavnuScenuIzUnity(){
		if(!poceoUcitavanjeScene)
		{
			Debug.Log("***************** UcitajGlavnuScenuIzUnity *************** ");
			// PodesiJezik writes "jezik" only when no language is saved yet, so this default never
			// overwrites a stored choice.
			PodesiJezik("Engleski");
			// Any argument other than "pali" switches the volume screen off.
			UpaliIgru("sadsa");
		}
	}


	public NativeInterstitialData interstitialData1;
	/// <summary>
	/// Static copy of the location last passed to ReklamePosleChartboost when a native interstitial
	/// was shown.
	/// </summary>
	public static string lokacijaNativeInterstitial=string.Empty;
	/// <summary>
	/// Initializes the ads SDK and starts the interstitial and bubble requests as early as Awake,
	/// so they have time to load before first use.
	/// </summary>
	void NativeAwake() {
		string appId = "YOUR_ADMOB_APP_ID";
		// Initialize the Google Mobile Ads SDK.
		GoogleMobileAds.Api.MobileAds.Initialize(appId);
		RequestNativeAd();
		RequestNativeAdBubble();
	}
	private AdLoader adLoader;
	private AdLoader adLoaderMiniGames;
	private AdLoader adLoaderBubble;
	/// <summary>
	/// Each ad slot has a raw Loaded flag, set by the SDK callback and cleared by Update, and a
	/// FullyLoaded flag that Update sets only after textures and texts have been copied.
	/// </summary>
	private UnifiedNativeAd nativeAd;
	private bool unifiedNativeAdLoaded = false;
	/// <summary>
	/// This is the value ProveriSpremnostNativeInterstitial reports; UcitajNoviNativeIntestitial
	/// clears it when a replacement is requested.
	/// </summary>
	private bool unifiedNativeAdFullyLoaded = false;
	public List<Texture2D> textures;
	public Texture2D icon;
	private bool unifiedNativeAdLoadedMiniGames = false;
	public bool unifiedNativeAdFullyLoadedMiniGames = false;
	private UnifiedNativeAd nativeAdMiniGames;
	public List<Texture2D> texturesMiniGames;
	public Texture2D iconMiniGames;

	private bool unifiedNativeAdLoadedBubble = false;
	public bool unifiedNativeAdFullyLoadedBubble = false;
	private UnifiedNativeAd nativeAdBubble;
	public List<Texture2D> texturesBubble;
	public Texture2D iconBubble;
	/// <summary>
	/// Destroys the previous ad and builds a fresh loader with its own handlers. Because every
	/// request uses a new loader, handlers do not pile up on a single loader across retries.
	/// </summary>
	private void RequestNativeAd() {
		if (nativeAd != null) {
			nativeAd.Destroy();
		}
		adLoader = new AdLoader.Builder("YOUR_NATIVE_INTERSTITIAL_AD_UNIT_ID").ForUnifiedNativeAd().Build();
		Debug.Log("KOMUNIKACIJA AWAKE RequestNativeAd");
		adLoader.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoaded;
		adLoader.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
		adLoader.LoadAd(new AdRequest.Builder().Build());
	}

	private void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Native ad failed to load: " + args.Message);
		// Retries by method name after 3 seconds, and keeps retrying on every failure until an ad
		// loads.
		Invoke("RequestNativeAd",3f);
	}

	/// <summary>
	/// Only keeps the ad and raises a flag; the icon, image and text work happens in Update on the
	/// next frame.
	/// </summary>
	private void HandleUnifiedNativeAdLoaded(object sender, UnifiedNativeAdEventArgs e)
	{
		Debug.Log("Native ad  LOADED " +e.nativeAd.GetHeadlineText());
		nativeAd = e.nativeAd;
		unifiedNativeAdLoaded = true;
	}
	/// <summary>
	/// Same request-and-retry pattern as RequestNativeAd, for the mini-games slot.
	/// </summary>
	private void RequestNativeAdMiniGames() {
		if (nativeAdMiniGames != null) {
			nativeAdMiniGames.Destroy();
		}
		adLoaderMiniGames = new AdLoader.Builder(string.Empty).ForUnifiedNativeAd().Build();
		Debug.Log("KOMUNIKACIJA AWAKE RequestNativeAd");
		adLoaderMiniGames.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoadedMiniGames;
		adLoaderMiniGames.OnAdFailedToLoad += this.HandleOnAdFailedToLoadMiniGames;
		adLoaderMiniGames.LoadAd(new AdRequest.Builder().Build());
	}
	private void HandleOnAdFailedToLoadMiniGames(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Native ad mini games failed to load: " + args.Message);
		// A failed mini-games load reschedules itself in 3 seconds, just like the other slots.
		Invoke("RequestNativeAdMiniGames",3f);
	}

	private void HandleUnifiedNativeAdLoadedMiniGames(object sender, UnifiedNativeAdEventArgs e)
	{
		Debug.Log("Native ad mini games LOADED " +e.nativeAd.GetHeadlineText());
		nativeAdMiniGames = e.nativeAd;
		unifiedNativeAdLoadedMiniGames = true;
	}
	/// <summary>
	/// Same pattern for the bubble slot. Its texts go to Konstante rather than to
	/// interstitialData1.
	/// </summary>
	private void RequestNativeAdBubble() {
		if (nativeAdBubble != null) {
			nativeAdBubble.Destroy();
		}
		adLoaderBubble = new AdLoader.Builder("YOUR_NATIVE_BUBBLE_AD_UNIT_ID").ForUnifiedNativeAd().Build();
		Debug.Log("KOMUNIKACIJA AWAKE RequestNativeAd");
		adLoaderBubble.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoadedBubble;
		adLoaderBubble.OnAdFailedToLoad += this.HandleOnAdFailedToLoadBubble;
		adLoaderBubble.LoadAd(new AdRequest.Builder().Build());
	}
	private void HandleOnAdFailedToLoadBubble(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Native ad mini games failed to load: " + args.Message);
		Invoke("RequestNativeAdBubble",3f);
	}

	private void HandleUnifiedNativeAdLoadedBubble(object sender, UnifiedNativeAdEventArgs e)
	{
		Debug.Log("Native ad mini games LOADED " +e.nativeAd.GetHeadlineText());
		nativeAdBubble = e.nativeAd;
		unifiedNativeAdLoadedBubble = true;
	}

	/// <summary>
	/// Each block runs once per loaded ad because it clears its own flag first. The FullyLoaded
	/// flag is set last, so readers never see it true while the texts are still being copied.
	/// </summary>
	void Update() {
		if (unifiedNativeAdLoaded) {
			Debug.Log("UCITAN OGLAS KOMUNIKACIJA UPDATE");
			unifiedNativeAdLoaded = false;
			// A missing or failing icon leaves the icon field null instead of aborting the copy of
			// the images and texts.
			try {
				icon = nativeAd.GetIconTexture();
			}
			catch(Exception) {
				icon=null;
			}
			textures = nativeAd.GetImageTextures();
			// The interstitial texts are stored on interstitialData1 through the
			// Podesi...Interstitial setters near the end of the class.
			PodesiAdTitleInterstitial(nativeAd.GetHeadlineText());
			PodesiCallToActionInterstitial(nativeAd.GetCallToActionText());
			PodesiDescriptionInterstitial(nativeAd.GetBodyText());
			unifiedNativeAdFullyLoaded = true;
		}
		if (unifiedNativeAdLoadedMiniGames) {
			Debug.Log("UCITAN OGLAS KOMUNIKACIJA UPDATE MINI GAMES");
			unifiedNativeAdLoadedMiniGames = false;
			try {
				iconMiniGames = nativeAdMiniGames.GetIconTexture();
			}
			catch(Exception) {
				iconMiniGames=null;
			}
			texturesMiniGames = nativeAdMiniGames.GetImageTextures();
			unifiedNativeAdFullyLoadedMiniGames = true;
		}
		if (unifiedNativeAdLoadedBubble) {
			Debug.Log("UCITAN OGLAS KOMUNIKACIJA UPDATE MINI GAMES");
			unifiedNativeAdLoadedBubble = false;
			try {
				iconBubble = nativeAdBubble.GetIconTexture();
			}
			catch(Exception) {
				iconBubble=null;
			}
			texturesBubble = nativeAdBubble.GetImageTextures();
			// The bubble texts go to the static Konstante fields through PodesiAdTitle,
			// PodesiCallToAction and PodesiAdDescription.
			PodesiAdTitle(nativeAdBubble.GetHeadlineText());
			PodesiCallToAction(nativeAdBubble.GetCallToActionText());
			PodesiAdDescription(nativeAdBubble.GetBodyText());
			unifiedNativeAdFullyLoadedBubble = true;
		}
	}
	/// <summary>
	/// Marks the interstitial as not ready straight away, so ReklamePosleChartboost uses the native
	/// path until the replacement, requested 1 second later, has finished loading.
	/// </summary>
	public void UcitajNoviNativeIntestitial()
	{
		unifiedNativeAdFullyLoaded = false;
		Invoke("RequestNativeAd",1f);
	}
	/// <summary>
	/// Same as UcitajNoviNativeIntestitial, for the bubble slot.
	/// </summary>
	public void UcitajNoviNativeBubble()
	{
		unifiedNativeAdFullyLoadedBubble = false;
		Invoke("RequestNativeAdBubble",1f);
	}
	/// <summary>
	/// Registers the views in order and returns false at the first registration the SDK rejects.
	/// The result of the image registration is not checked, and the headline result becomes the
	/// return value. It assumes nativeAd is already set, which ProveriSpremnostNativeInterstitial
	/// reports.
	/// </summary>
	public bool RegisterForInterstitial(GameObject cta,GameObject ico,GameObject adchoice,GameObject bigImage,GameObject headlineText,GameObject bodyText)
	{
		if (!nativeAd.RegisterCallToActionGameObject(cta)) {

			return false;
		}
		if (!nativeAd.RegisterIconImageGameObject(ico)) {
			return false;
		}
		if (!nativeAd.RegisterAdChoicesLogoGameObject(adchoice))
		{
			return false;
		}
		List<GameObject> images = new List<GameObject>();
		images.Add(bigImage);
		nativeAd.RegisterImageGameObjects(images);
		if (!nativeAd.RegisterBodyTextGameObject(bodyText))
		{
			return false;
		}
		var success = nativeAd.RegisterHeadlineTextGameObject(headlineText);
		return success;
	}
	/// <summary>
	/// Like RegisterForInterstitial, but only for the call-to-action, the icon and the ad-choices
	/// views, and with no null check on nativeAdMiniGames.
	/// </summary>
	public bool RegisterForMiniGame(GameObject cta,GameObject ico,GameObject adchoice)
	{
		if (!nativeAdMiniGames.RegisterCallToActionGameObject(cta)) {
			return false;
		}
		if (!nativeAdMiniGames.RegisterIconImageGameObject(ico)) {
			return false;
		}
		var success = nativeAdMiniGames.RegisterAdChoicesLogoGameObject(adchoice);
		return success;
	}
	public bool RegisterForBubble(GameObject cta,GameObject ico,GameObject adchoice)
	{
		// Unlike the other Register methods, this one returns false when no bubble ad has loaded
		// yet.
		if (nativeAdBubble == null || !nativeAdBubble.RegisterCallToActionGameObject(cta)) {
			return false;
		}
		if (!nativeAdBubble.RegisterIconImageGameObject(ico)) {
			return false;
		}
		var success = nativeAdBubble.RegisterAdChoicesLogoGameObject(adchoice);
		return success;
	}
	/// <summary>
	/// Turns the active scene index into a location label used in ad and event names. Indices 4 to
	/// 9 map to the listed mini-games, and every other scene uses Konstante.kojaSoba. For example,
	/// scene 6 gives "Clash_of_Pets"; scene 2 with kojaSoba 3 and spavaAvatar true gives
	/// "sleep_bubble"; a kojaSoba outside 0 to 3 gives an empty string.
	/// </summary>
	public string VratiLokacijuZaReklame()
	{
		int brojSobe = SceneManager.GetActiveScene().buildIndex;
		string lokacija = string.Empty;
		switch(brojSobe)
		{
		case 4 :
			lokacija = "Juicy_Splash";
			break;
		case 5 :
			lokacija="Tic_Tac_Toe";
			break;
		case 6 :
			lokacija = "Clash_of_Pets";
			break;
		case 7 :
			lokacija = "Catch_the_Cake";
			break;
		case 8 :
			lokacija = "Color_Switch";
			break;
		case 9 :
			lokacija = "Draw_Lines";
			break;
		default :
			if(Konstante.kojaSoba==0)
				lokacija="bubble_dnevna";
			else if(Konstante.kojaSoba==1)
				lokacija="bubble_kuhinja";
			else if(Konstante.kojaSoba==2)
				lokacija="bubble_kupatilo";
			else if(Konstante.kojaSoba==3)
			{
				if(Konstante.spavaAvatar)
					lokacija="sleep_bubble";
				else
					lokacija="bubble_spavaca";
			}
			break;
		}
		return lokacija;
	}




	/// <summary>
	/// Bumps the "Sesija" counter, which stops at 4: 0 becomes 1, 3 becomes 4, and 4 stays 4. As a
	/// result, Sesija equals 1 only on the very first launch, which UpaliIgru relies on.
	/// </summary>
	void PodesiNaPocetku()
	{
		Debug.Log ("***************** PODESSAVAM NA POCETKU ***************");
		int godine=PlayerPrefs.GetInt("Sesija",0);
		int godine2=godine;
		if(godine!=4)
		{
			godine2=godine+1;
		}
		PlayerPrefs.SetInt("Sesija",godine2);
		// On the first run, writes the starting level, sound and notification switches, 2500 coins
		// and 100 diamonds. "PrviPut" only marks that this has been done.
		if(!PlayerPrefs.HasKey("PrviPut"))
		{
			PlayerPrefs.SetString("PrviPut","sad");
			PlayerPrefs.SetInt("TrenutniLevel",1);
			PlayerPrefs.SetInt("MuzikaOn",1);
			PlayerPrefs.SetInt("NotificationOn",1);
			DateTime todaydate=DateTime.Now;
			// ToShortDateString follows the device culture, so the stored format varies by locale.
			string dat = todaydate.ToShortDateString();
			PlayerPrefs.SetString("datumRodjenja",dat);
			PlayerPrefs.SetInt("brojKoina", 2500);
			PlayerPrefs.SetInt("brojDijamanata", 100);
			PlayerPrefs.SetString("OstavljenDaSpava","ne");
		}
	}
	/// <summary>
	/// Missing keys count as on (default 1), so a fresh install has sound and notifications enabled
	/// even before first-run defaults exist.
	/// </summary>
	void ProveraDozvola()
	{
		if(PlayerPrefs.GetInt("NotificationOn",1)==1)
		{
			Konstante.notifDozvojene=true;
		}
		else
		{
			Konstante.notifDozvojene=false;
		}
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{
			AudioListener.volume=1;
			Konstante.muzika=true;
		}
		else
		{
			AudioListener.volume=0;
			Konstante.muzika=false;
		}
	}
	/// <summary>
	/// A native callback. Any call, whatever its argument, also counts as the native side having
	/// taken over start-up.
	/// </summary>
	public	  void PrikaziMic(string arg)
	{
		poceoUcitavanjeScene=true;
		if(arg =="prikazi")
		{
			upaliMikrofon=true;
		}
		else
		{
			upaliMikrofon=false;
		}
	}
	/// <summary>
	/// Like PrikaziMic, but the result goes to the static Konstante.upaliMikrofonGlavnaScena.
	/// </summary>
	public	  void PrikaziMicGlavnaScena(string arg)
	{
		poceoUcitavanjeScene=true;
		if(arg =="prikazi")
		{
			Konstante.upaliMikrofonGlavnaScena=true;
		}
		else
		{
			Konstante.upaliMikrofonGlavnaScena=false;
		}
	}
	/// <summary>
	/// Saves the language only if none is stored, then activates xmlObjekat when one is assigned.
	/// </summary>
	public void PodesiJezik(string jezik)
	{
		poceoUcitavanjeScene=true;
		Debug.Log ("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** "+jezik);
		if(!PlayerPrefs.HasKey("jezik"))
		{
			PlayerPrefs.SetString("jezik",jezik);
		}
		if(xmlObjekat!=null)
			xmlObjekat.SetActive(true);
	}
	
	/// <summary>
	/// Enables the volume screen only when the argument is "pali" and this is not the first
	/// session. For example, Sesija 1 gives false and Sesija 2 to 4 give true. The Unity fallback
	/// passes another string, so it always gives false.
	/// </summary>
	public	  void UpaliIgru(string pom)
	{
		poceoUcitavanjeScene=true;
		Konstante.moguNotifikacije=true;
		if(pom=="pali")
		{
			if(PlayerPrefs.GetInt("Sesija")!=1)
			{
				Konstante.upaliVolumeEkran=true;
			}
			else
			{
				Konstante.upaliVolumeEkran=false;			
			}
		}
		else
		{
			Konstante.upaliVolumeEkran=false;
		}
	}
	public void Prikazan_Chartboost(string pom)
	{
		if(pom=="prikazan")
		{
			Konstante.Chartboost=true;
		}
		else
		{
			Konstante.Chartboost=false;
		}
	}
	/// <summary>
	/// Clears Konstante.Chartboost after 0.2 seconds instead of at once.
	/// </summary>
	public void ZakasniChartboost()
	{
		Invoke("SklonjenCH",0.2f);
	}
	void SklonjenCH()
	{
		Konstante.Chartboost=false;
	}
	/// <summary>
	/// While a level-up is active, the native dismissal request is skipped entirely.
	/// </summary>
	public void SkloniChartboost()
	{
		if(Konstante.levelUpAktivan)
		{

		}
		else
		{
		PozoviEclipse ("SkloniChartboost","sss");
		}
	}
	public bool ProveriSpremnostNativeInterstitial()
	{
		return unifiedNativeAdFullyLoaded;
	}
	public void OtkaziNotifikacije()
	{
		PozoviEclipse ("BrisiSveNotifikacije","sss");
	}
	public void Toastuj(string arg)
	{
		PozoviEclipse("ToastujPoruku",arg);
	}
	/// <summary>
	/// Logs locally and forwards the event name to the activity method of the same name.
	/// </summary>
	public void LogujFlurryDogadjaj(string arg)
	{	
		Debug.Log ("flurry iz Unity: "+arg);
		PozoviEclipse("LogujFlurryDogadjaj",arg);
	}
	public void PodesiShopInstalirane()
	{
		PozoviEclipse("ProveriInstaliraneAplikacije","sss");
	}
	//poziva se iz Eclipsa
	public void PodesavamAkoNemaInstalirane(string arg)
	{
		if(arg == "Facebook")
		{
			PlayerPrefs.DeleteKey("ImaFacebook");
		}
		else if(arg == "Twitter")
		{
			PlayerPrefs.DeleteKey("ImaTwitter");
		}
		else if(arg == "vkontakte")
		{
			PlayerPrefs.DeleteKey("ImaVK");
		}
		else if(arg == "youtube")
		{
			PlayerPrefs.DeleteKey("ImaYoutube");
		}
		else if(arg == "instagram")
		{
			PlayerPrefs.DeleteKey("ImaInstagram");
		}
		else if(arg == "tumblr")
		{
			PlayerPrefs.DeleteKey("ImaTumblr");
		}
		else if(arg == "viber")
		{
			PlayerPrefs.DeleteKey("ImaViber");
		}
		else if(arg == "telegram")
		{
			PlayerPrefs.DeleteKey("ImaTelegram");
		}
	}
	//poziva se iz Eclipsa
	public void PodesavamAkoImaInstalirane(string arg)
	{
		if(arg == "Facebook")
		{
			PlayerPrefs.SetString("ImaFacebook","sadsad");
		}
		else if(arg == "Twitter")
		{
			PlayerPrefs.SetString("ImaTwitter","sadsad");
		}
		else if(arg == "vkontakte")
		{
			PlayerPrefs.SetString("ImaVK","sadsad");
		}
		else if(arg == "youtube")
		{
			PlayerPrefs.SetString("ImaYoutube","sadsad");
		}
		else if(arg == "instagram")
		{
			PlayerPrefs.SetString("ImaInstagram","sadsad");
		}
		else if(arg == "tumblr")
		{
			PlayerPrefs.SetString("ImaTumblr","sadsad");
		}
		else if(arg == "viber")
		{
			PlayerPrefs.SetString("ImaViber","sadsad");
		}
		else if(arg == "line")
		{
			PlayerPrefs.SetString("ImaLine","sadsad");
		}
		else if(arg == "telegram")
		{
			PlayerPrefs.SetString("ImaTelegram","sadsad");
		}
	}
	/// <summary>
	/// Forwards the check result to the mini-games screen if that screen is present in the scene.
	/// </summary>
	public void VracaNakonProvere(string arg)
	{
		if(GameObject.Find("4MiniGamesScreenController")!=null)
		{
			GameObject.Find("4MiniGamesScreenController").GetComponent<MiniGamesScreenController>().ProverioDonwload(arg);
		}
	}

	public void OtvoriExternuIgru(string arg)
	{

	}

	
	/// <summary>
	/// Provreava da li ima Internet Konekcija.
	/// </summary>
	public	  void ProveriNet()
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Konstante.ImaNet=true;

		}
		else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			Konstante.ImaNet=true;
		}
		else if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Konstante.ImaNet=false;
		}
		else
		{
			Debug.Log(" NEMA NET ");
			Konstante.ImaNet=false;
		}
	}
	/// <summary>
	/// Calls the Java method named imeFunkcije on the current activity with exactly one string
	/// argument. The using blocks release the JNI references after each call. The name must match a
	/// method on the activity, or the call fails at run time.
	/// </summary>
	void PozoviEclipse(string imeFunkcije,string parametar)
	{
		using (AndroidJavaClass androidclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject androidobject = androidclass.GetStatic<AndroidJavaObject>("currentActivity")){
				androidobject.Call(imeFunkcije,new object[1]{parametar});
			}	
		}
	}
	/// <summary>
	/// Any argument containing "mini_game_" is replaced by the current location. The ad is
	/// requested only when no "BlokirajReklame" key exists (KupioInApp writes it) and more than 30
	/// seconds have passed since the last interstitial.
	/// </summary>
	public void Reklame(string arg)
	{	
		if(arg.Contains("mini_game_"))
		{
			arg=VratiLokacijuZaReklame();
		}
		if(!PlayerPrefs.HasKey("BlokirajReklame"))
		{
			Debug.Log("Reklame iz Unitija sa arg: "+arg+" a blokiraj reklame je FALSE");
		}
		else
		{
			Debug.Log("Reklame iz Unitija sa arg: "+arg+" a blokiraj reklame je TRUE");
		}
		if(!PlayerPrefs.HasKey("BlokirajReklame") && VremenskaBlokadaReklama())
		{
			PozoviEclipse("ChartboostRekama",arg);
		}
	}
	/// <summary>
	/// If the native interstitial has fully loaded, it is shown in Unity with the location;
	/// otherwise the request goes to the native "Reklame" method.
	/// </summary>
	public void ReklamePosleChartboost(string arg)
	{
		if(ProveriSpremnostNativeInterstitial())
		{
			Debug.Log("SPREMAN NATIVE INTERSTITIAL -> PRIKAZI");
			lokacijaNativeInterstitial=arg;
			NativeInterstitialController.currentLocation=arg;
			nativeInterstitialObject.SetActive(true);
		}
		else
		{
			Debug.Log("NIJE SPREMAN NATIVE INTERSTITIAL");
			Debug.Log("Reklame iz Unitija sa arg: "+arg);
			Konstante.moguNotifikacije=false;
			PozoviEclipse ("Reklame",arg);
		}
	}
	/// <summary>
	/// Starts at -100 so that the first check passes: even at 0 seconds, 0 - (-100) = 100 &gt; 30.
	/// </summary>
	float vremeZadnjePrikazaReklame=-100;
	/// <summary>
	/// A native callback after an interstitial; it restarts the 30-second window and restores
	/// sound.
	/// </summary>
	public void PrikazaoInterstitialReklamu(string arg)
	{
		vremeZadnjePrikazaReklame=Time.realtimeSinceStartup;
		UpaliZvukZaVideoReklame("sss");
	}
	/// <summary>
	/// Example: with the last ad at 50 s, a request at 75 s gives 25, which is not more than 30, so
	/// false; at 81 s it gives 31, so true.
	/// </summary>
	bool VremenskaBlokadaReklama()
	{
		float vremeSad=Time.realtimeSinceStartup;
		if(vremeSad-vremeZadnjePrikazaReklame>30)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public  void UpaliBanerBojanke(string arg)
	{
		RazneFunkcije("PrikaziBanerBojanka");
	}
	public  void UgasiBanerBojanke(string arg)
	{
		RazneFunkcije("SkloniBanerBojanka");
	}
	public void ProveriVideoReklame(string arg)
	{	
		PozoviEclipse ("ProveraVideoReklama",arg);
	}
	/// <summary>
	/// Stores whether the native side reports a video ad ready; only the exact string "ima" means
	/// yes.
	/// </summary>
	public void ProverioVideoReklame(string arg)
	{
		if(arg=="ima")
		{
			Konstante.imaVideoReklame=true;
		}
		else
		{
			Konstante.imaVideoReklame=false;
		}
	}
	public void TipVideoReklame(string arg)
	{
		if(arg=="admob")
		{
			Konstante.spremneReklameSuAdmob=true;
		}
		else
		{
			Konstante.spremneReklameSuAdmob=false;
		}
	}
	/// <summary>
	/// Logs start events and sets the Konstante flag for the source that OdgledaoVideoReklame later
	/// reads. An unrecognised argument still plays the video, just without a source flag.
	/// </summary>
	public void PustiVideoReklame(string arg)
	{
		Debug.Log("PustiVideoReklame: "+arg);
			LogujFlurryDogadjaj("rw_all_start");
			if(arg=="minigames")
			{
				// The location label is inserted into the event name; for example, in scene 7 this
				// logs "rw_Catch_the_Cake_start".
				LogujFlurryDogadjaj("rw_"+VratiLokacijuZaReklame()+"_start");
				Konstante.pustenVideoIzMiniIgrica=true;
			}
			else if(arg=="dressup")
			{
				LogujFlurryDogadjaj("rw_dress_up_start");
				Konstante.pustenVideoZaDressUp=true;
			}
			else if(arg=="food")
			{
				LogujFlurryDogadjaj("rw_unlock_food_start");
				Konstante.pustenVideoZaHranu=true;
			}
			else if(arg=="reward")
			{
				LogujFlurryDogadjaj("rw_level_up_start");
				Konstante.pustenVideoZaDoubleReward=true;
			}
			else if(arg=="skipSleep")
			{
				LogujFlurryDogadjaj("rw_skip_sleep_start");
				Konstante.pustenVideoZaSkipSleep=true;
			}
			else if(arg=="kutija")
			{
			LogujFlurryDogadjaj("rw_giftbox_start");
				Konstante.pustenVideoKutija=true;
			}
			else if(arg=="tocakDugme")
			{
			LogujFlurryDogadjaj("rw_wheelIcon_start");
				Konstante.pustenVideoWheelIcon=true;
			}
			else if(arg=="tocakSrece")
			{
			LogujFlurryDogadjaj("rw_spin_again_start");
				Konstante.pustenVideoSpinAgain=true;
			}
			else if(arg=="surprise_egg")
			{
			LogujFlurryDogadjaj("rw_surprise_egg_start");
				Konstante.pustenVideoZaJaja=true;
			}
			Konstante.moguNotifikacije=false;

		PozoviEclipse("PustiVideoReklame",arg);
		LogujFlurryDogadjaj("PustaVideoReklame "+arg);
	}
	/// <summary>
	/// A native callback when a rewarded video finishes. The flags are checked in a fixed priority,
	/// and only the flag of the branch taken is cleared. The final else handles the wheel and shop
	/// cases. After that, the gift-box, wheel and spin flags are cleared, and a mini-game reward is
	/// sent based on the loaded level.
	/// </summary>
	public void OdgledaoVideoReklame(string arg)
	{
		Debug.Log("OdgledaoVideoReklame: "+arg);
		LogujFlurryDogadjaj("rw_all_done");
		if(Konstante.pustenVideoZaDressUp)
		{
			LogujFlurryDogadjaj("rw_dress_up_done");
			Konstante.pustenVideoZaDressUp=false;
			if(GameObject.Find("10ChangeDressUp")!=null)
			{
				GameObject.Find("10ChangeDressUp").GetComponent<DressUpSoba>().OdgledaoVideoZaItem();
			}
		}
		else if(Konstante.pustenVideoZaJaja)
		{
			Konstante.pustenVideoZaJaja=false;
			LogujFlurryDogadjaj("rw_surprise_egg_done");
			if(GameObject.Find("TempSwitchScene")!=null)
			{
				GameObject.Find("TempSwitchScene").GetComponent<SwitchScene>().OdgledaoVideoZaJaja();
			}
		}
		else if(Konstante.pustenVideoZaHranu)
		{
			LogujFlurryDogadjaj("rw_unlock_food_done");
			Konstante.pustenVideoZaHranu=false;
			if(GameObject.Find("9ShopFrizideriSviEkran")!=null)
			{
				GameObject.Find("9ShopFrizideriSviEkran").GetComponent<FrizideriSvi>().OdgledaoVideoHrana();
			}
		}
		else if(Konstante.pustenVideoZaDoubleReward)
		{
			LogujFlurryDogadjaj("rw_level_up_done");
			Konstante.pustenVideoZaDoubleReward=false;
			if(GameObject.Find("ItemsContoller")!=null)
			{
				GameObject.Find("ItemsContoller").GetComponent<ItemsControllScript>().DoubleReward();
			}
			if(GameObject.Find("NoviLevelUp")!=null)
			{
				GameObject.Find("NoviLevelUp").GetComponent<NoviLevelUp>().OdgledaoVideoReward();
			}
		}
		else if(Konstante.pustenVideoZaSkipSleep)
		{
			LogujFlurryDogadjaj("rw_skip_sleep_done");
			Konstante.pustenVideoZaSkipSleep=false;
			if(GameObject.Find("5.SleepTajmerDijalogNormal")!=null)
			{
				GameObject.Find("5.SleepTajmerDijalogNormal").GetComponent<SleepTajmerNormal>().OdgledaoVideoSkipSleep();
			}
			if(GameObject.Find("6.SleepTajmerBezDijamanata")!=null)
			{
				GameObject.Find("6.SleepTajmerBezDijamanata").GetComponent<SleepTajmerBezDijamanata>().OdgledaoVideoSkipSleep();
			}
		}
		else
		{
			// The wheel screen takes precedence. The return statements leave the whole method, so
			// the flag resets and the per-scene mini-game handling below are skipped in that case.
			if(GameObject.Find("13.TocakSreceEkran")!=null)
			{
				if(GameObject.Find("13.TocakSreceEkran").GetComponent<tocakSrece>()!=null)
				{
					GameObject.Find("13.TocakSreceEkran").GetComponent<tocakSrece>().OdgledaoJeVideo();
					return;
				}
				if(GameObject.Find("13.TocakSreceEkran").GetComponent<wheeloffortunePosebanShop>()!=null)
				{
					GameObject.Find("13.TocakSreceEkran").GetComponent<wheeloffortunePosebanShop>().OdgledaoJeVideo();
					return;
				}
			}
			if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliWheelOfFortuneEkran();
				// Shop events are logged only when none of the gift-box, wheel-icon or spin-again
				// flags is set; Konstante.coinsShop chooses between the coins and diamonds event.
				if (!Konstante.pustenVideoKutija && !Konstante.pustenVideoWheelIcon && 
					!Konstante.pustenVideoSpinAgain && !Konstante.pustenVideoWheelIcon) {
					if (Konstante.coinsShop) {
						if(GameObject.Find("Komunikacija")!=null)
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_shop_coins_done");
					} else {
						if(GameObject.Find("Komunikacija")!=null)
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_shop_diamonds_done");
					}
				}
			}
			if (Konstante.pustenVideoKutija) {
				LogujFlurryDogadjaj ("rw_giftbox_done");
			} else if (Konstante.pustenVideoWheelIcon) {
				LogujFlurryDogadjaj ("rw_wheelIcon_done");
			} else if (Konstante.pustenVideoSpinAgain) {
				LogujFlurryDogadjaj ("rw_spin_again_done");
			} 
			if(GameObject.Find("KontrolaZaShopProtoka")!=null)
			{

				if (!Konstante.pustenVideoKutija && !Konstante.pustenVideoWheelIcon && 
					!Konstante.pustenVideoSpinAgain && !Konstante.pustenVideoWheelIcon) {
					if (Konstante.coinsShop) {
						if(GameObject.Find("Komunikacija")!=null)
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_shop_coins_done");
					} else {
						if(GameObject.Find("Komunikacija")!=null)
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("rw_shop_diamonds_done");
					}
				}
				GameObject.Find("KontrolaZaShopProtoka").GetComponent<KontrolaProtokaKrozEkraneZaShop>().UpaliWheelOfFortuneEkran();
			}
		}
		Konstante.pustenVideoKutija=false;
		Konstante.pustenVideoWheelIcon=false;
		Konstante.pustenVideoSpinAgain=false;
		// These level numbers match the mapping in VratiLokacijuZaReklame. SendMessage with
		// default options logs an error if the target has no method of that name.
		if(Application.loadedLevel==4)
		{
			LogujFlurryDogadjaj("rw_Juicy_Splash_done");
			if(GameObject.Find("MenuFailed")!=null)
			{
				GameObject.Find("MenuFailed").SendMessage("OdgledaoVideoConncet");
			}
		}
		else if(Application.loadedLevel==6)
		{
			LogujFlurryDogadjaj("rw_Clash_of_Pets_done");
			if(GameObject.Find("Kontrola")!=null)
			{
				GameObject.Find("Kontrola").SendMessage("OdgledaoVideoWatchOut");
			}
		}
		else if(Application.loadedLevel==7)
		{
			LogujFlurryDogadjaj("rw_Catch_the_Cake_done");
			if(GameObject.Find("EkraniMajmuni")!=null)
			{
				GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
			}
		}
		else if(Application.loadedLevel==8)
		{
			LogujFlurryDogadjaj("rw_Color_Switch_done");
			if(GameObject.Find("HolderTapTheColor")!=null)
			{
				GameObject.Find("HolderTapTheColor").SendMessage("OdgledaoTapTheColorVideo");
			}
		}
		else if(Application.loadedLevel==9)
		{
			LogujFlurryDogadjaj("rw_Draw_Lines_done");
			if(GameObject.Find("SelectLevelManualy")!=null)
			{
				GameObject.Find("SelectLevelManualy").SendMessage("OdgledaoVideoDrawLines");
			}
		}
	}
	/// <summary>
	/// Mutes only when music is enabled, and UpaliZvukZaVideoReklame unmutes only in the same case,
	/// so a player who turned music off stays muted.
	/// </summary>
	public void UgasiZvukZaVideoReklame(string arg)
	{
		if(Konstante.muzika)
		{
			AudioListener.volume= 0;
		}
	}
	public void UpaliZvukZaVideoReklame(string arg)
	{
		if(Konstante.muzika)
		{
			AudioListener.volume= 1;
		}
	}
	/// <summary>
	/// The price strings from the store arrive from the native side and are kept as-is on Konstante
	/// for display.
	/// </summary>
	public	  	void CenaSpecialOfferCoini(string arg)
	{
		Konstante.cenaSpecialOfferC=arg;
	}
	public	  	void PaketKoini1(string arg)
	{
		Konstante.paketC1=arg;
	}
	public	 	void PaketKoini2(string arg)
	{
		Konstante.paketC2=arg;
	}
	public	 	void PaketKoini3(string arg)
	{
		Konstante.paketC3=arg;
	}
	public	 	void PaketKoini4(string arg)
	{
		Konstante.paketC4=arg;
	}
	public	 	void PaketKoini5(string arg)
	{
		Konstante.paketC5=arg;
	}
	public		void CenaSpecialOfferDijamanti(string arg)
	{
		Konstante.cenaSpecialOfferD=arg;
	}
	public 		void PaketDijamanti1(string arg)
	{
		Konstante.paketD1=arg;
	}
	public 		void PaketDijamanti2(string arg)
	{
		Konstante.paketD2=arg;
	}
	public 		void PaketDijamanti3(string arg)
	{
		Konstante.paketD3=arg;
	}
	public 		void PaketDijamanti4(string arg)
	{
		Konstante.paketD4=arg;
	}
	public 		void PaketDijamanti5(string arg)
	{
		Konstante.paketD5=arg;
	}
	bool pozvanInApp=false;
	/// <summary>
	/// Logs click events for the diamond products, clears moguNotifikacije and pozvanInApp-guards
	/// the flow, then starts the purchase natively with the same product name.
	/// </summary>
	public void InAppKupovina(string arg)
	{
		Konstante.moguNotifikacije=false;
		pozvanInApp=true;
		if(arg == "SpecialOfferDijamanti")
		{
			LogujFlurryDogadjaj("Inapp_750_diamonds_sp_4_99_click");
		}
		else if(arg == "PaketDijamanti1")
		{
			LogujFlurryDogadjaj("Inapp_100_d_1_99_click");
		}
		else if(arg == "PaketDijamanti2")
		{
			LogujFlurryDogadjaj("Inapp_300_d_4_99_click");
		}
		else if(arg == "PaketDijamanti3")
		{
			LogujFlurryDogadjaj("Inapp_580_d_9_99_click");
		}
		else if(arg == "PaketDijamanti4")
		{
			LogujFlurryDogadjaj("Inapp_1500_d_19_99_click");
		}
		else if(arg == "PaketDijamanti5")
		{
			LogujFlurryDogadjaj("Inapp_5000_d_49_99_click");
		}
		PozoviEclipse("KupiConsumableInApp",arg);
	}
	/// <summary>
	/// A native callback after a purchase. Any call writes "BlokirajReklame", which stops Reklame
	/// from showing ads from then on. Special offers use reward index 0, and packages 1 to 5 use
	/// indices 2 to 6 of the coin or diamond arrays.
	/// </summary>
	public void KupioInApp(string arg)
	{
		if(arg == "SpecialOfferDijamanti")
		{
			LogujFlurryDogadjaj("Inapp_750_diamonds_sp_4_99_purchased");
		}
		else if(arg == "PaketDijamanti1")
		{
			LogujFlurryDogadjaj("Inapp_100_d_1_99_purchased");
		}
		else if(arg == "PaketDijamanti2")
		{
			LogujFlurryDogadjaj("Inapp_300_d_4_99_purchased");
		}
		else if(arg == "PaketDijamanti3")
		{
			LogujFlurryDogadjaj("Inapp_580_d_9_99_purchased");
		}
		else if(arg == "PaketDijamanti4")
		{
			LogujFlurryDogadjaj("Inapp_1500_d_19_99_purchased");
		}
		else if(arg == "PaketDijamanti5")
		{
			LogujFlurryDogadjaj("Inapp_5000_d_49_99_purchased");
		}
		PlayerPrefs.SetString("BlokirajReklame","sss");
		float valuta=0;
		if(arg=="SpecialOfferKoini")
		{
				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[0]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[0]);
				}
			valuta=4.99f;

		}
		else if(arg=="SpecialOfferDijamanti")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[0]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[0]);
				}
				valuta=4.99f;
		}
		else if(arg=="PaketKoini1")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[2]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[2]);
				}
			valuta=1.99f;
		}
		else if(arg=="PaketDijamanti1")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[2]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[2]);
				}
			valuta=1.99f;
		}
		else if(arg=="PaketKoini2")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[3]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[3]);
				}
			valuta=4.99f;
		}
		else if(arg=="PaketDijamanti2")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[3]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[3]);
				}
			valuta=4.99f;
		}
		else if(arg=="PaketKoini3")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[4]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[4]);
				}
			valuta=9.99f;
		}
		else if(arg=="PaketDijamanti3")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[4]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[4]);
				}
			valuta=9.99f;
		}
		else if(arg=="PaketKoini4")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[5]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[5]);
				}
			valuta=19.99f;
		}
		else if(arg=="PaketDijamanti4")
		{
				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[5]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[5]);
				}
			valuta=19.99f;
		}
		else if(arg=="PaketKoini5")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakCoinShop[6]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojKoina(Konstante.dobitakCoinShop[6]);
				}
			valuta=49.99f;
		}
		else if(arg=="PaketDijamanti5")
		{

				if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(Konstante.dobitakDiamondsShop[6]);
				}
				if(GameObject.Find("CoinsControler")!=null)
				{
					GameObject.Find("CoinsControler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(Konstante.dobitakDiamondsShop[6]);
				}
			valuta=49.99f;
		}
		else if(arg=="DoubleCoins")
		{
			int osvojeno=0;
			if(Application.loadedLevel==4 && LevelManager.THIS!=null) osvojeno=LevelManager.THIS.CoinsWon;
			else if(Application.loadedLevel==7) osvojeno=kontrolaMajmuni.coinsBroj;
			else if(Application.loadedLevel==9) osvojeno=SelectLevelManualy.brojOsvojenihNovcica;
			PlayerPrefs.SetInt("brojKoina",PlayerPrefs.GetInt("brojKoina")+osvojeno);
		}
		Dictionary<string, object> parametri=new Dictionary<string, object>();
		parametri["nazivInApp"]=arg;
	}
	/// <summary>
	/// Reads the image at path, blends the watermark into its bottom-right corner (row 0 is the
	/// bottom in texture coordinates) and overwrites the same file with PNG bytes. It expects the
	/// image to be at least as wide and as tall as the watermark, and the watermark texture to be
	/// readable.
	/// </summary>
	public void AddWatermark(string path,Texture2D watermark)
	{
		byte[] ts = File.ReadAllBytes(path);
		// A 1x1 starting size is enough because LoadImage resizes the texture to the decoded
		// image.
		Texture2D texture = new Texture2D(1, 1,TextureFormat.ARGB32,false);
		texture.LoadImage(ts);
		
		// set position and colour of watermark overlay
		int x = texture.width-watermark.width;
		int y = 0;
		for (int i=x;i<texture.width;i++)
		{
			for (int j=y; j<watermark.height;j++)
			{
				Color bgColor = texture.GetPixel(i,j);
				Color fgColor = watermark.GetPixel(i-x, j-y);
				
				// do colour blending
				Color finalColor = Color.Lerp(bgColor,fgColor,fgColor.a/1); 				// set new colour for the image
				texture.SetPixel(i, j, finalColor);
			}
		}
		texture.Apply();
		// write altered image data to save file
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes (path,bytes);
	}
	/// <summary>
	/// The watermark is written into the file before the path is handed to the native share, so the
	/// shared image already carries it.
	/// </summary>
	public  void FaceShareSlike(string arg)
	{
		Konstante.moguNotifikacije=false;
		AddWatermark(arg,watermark);
		PozoviEclipse ("ShareSlikeFB",arg);
	}
	public  void TwitterShareSlike(string arg)
	{
		Konstante.moguNotifikacije=false;
		AddWatermark(arg,watermark);
		using (AndroidJavaClass androidclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject androidobject = androidclass.GetStatic<AndroidJavaObject>("currentActivity")){
				// Unlike PozoviEclipse, this passes two arguments: the path and the saved
				// language, which defaults to "Engleski".
				androidobject.Call("ShareSlikeTW",new object[2]{arg,PlayerPrefs.GetString("jezik","Engleski")});
			}	
		}
	}
	public  void InstagramShareSlike(string arg)
	{
		AddWatermark(arg,watermark);
		Konstante.moguNotifikacije=false;
		PozoviEclipse ("ShareSlikeIN",arg);
	}
	public  void DefaultShareSlike(string arg)
	{
		AddWatermark(arg,watermark);
		Konstante.moguNotifikacije=false;
		PozoviEclipse ("DefaultShareSlike",arg);
	}
	public void PodesiTekstZaShare(string arg)
	{
		if(arg == "bojanaka")
		{
			RazneFunkcije("ShareGalery0");
		}
		else
		{
			RazneFunkcije("ShareGalery1");
		}
	}
	/// <summary>
	/// The first call ever also asks the native side to check the storage permission, once per
	/// install thanks to the marker key. The gallery refresh is sent on every call.
	/// </summary>
	public void OsveziGaleriju(string arg)
	{
		if(!PlayerPrefs.HasKey("pitaoZaWriteExtPermisiju"))
		{
			PlayerPrefs.SetString("pitaoZaWriteExtPermisiju","aaa");
			RazneFunkcije("ProveriPermisijuExternalStorage");
		}
			PozoviEclipse("OsveziGaleriju",arg);
	}
	/// <summary>
	/// The share screen may carry either dialog component, so each one is checked and notified
	/// separately.
	/// </summary>
	public void UspesanFacebookShareShop(string arg)
	{
		if(GameObject.Find("2.SharePonude")!=null)
		{
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanFacebookShare();
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>().UspesanFacebookShare();
		}
	}
	public void UspesanTwitterShareShop(string arg)
	{
		if(GameObject.Find("2.SharePonude")!=null)
		{
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanTwitterShare();
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>().UspesanTwitterShare();
		}
	}
	public void UspesanInstaShareShop(string arg)
	{
		// Started by name, so it can also be stopped by name; the shop is notified 2 seconds after
		// the Instagram share reports success.
		StartCoroutine("UspesanShareNaInstagramIzShopa");
	}
	IEnumerator UspesanShareNaInstagramIzShopa()
	{
		yield return new WaitForSeconds(2);
		if(GameObject.Find("2.SharePonude")!=null)
		{
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanInstagramShare();
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>().UspesanInstagramShare();
		}
	}
	public void UspesanDefaultShareShop(string arg)
	{
		if(GameObject.Find("2.SharePonude")!=null)
		{
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanDefaultShare();
			if(GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>()!=null)
				GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalogPosebanShop>().UspesanDefaultShare();
		}
	}
	public void OnemoguciResume()
	{
		Konstante.moguNotifikacije=false;
		PozoviEclipse("OnemoguciResume","sss");
	}
	float vremeIzlaska;
	float vremeVracanja;
	/// <summary>
	/// Ignored until Start sets pauza. Going to the background records the time. Returning re-polls
	/// connectivity, re-checks installed apps, clears pozvanInApp and restores sound.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(pauza)
		{
			if(paused)
			{
				vremeIzlaska=Time.realtimeSinceStartup;
			}
			else if (!paused)
			{
				StartCoroutine("ProveriInternetVisePutaPoslePauze");
				PodesiShopInstalirane();
				vremeVracanja=Time.realtimeSinceStartup;
				float razlika=vremeVracanja-vremeIzlaska;
				pozvanInApp=false;
				UpaliZvukZaVideoReklame("asdas");
			}
		}
	}
	/// <summary>
	/// Re-checks connectivity at about 1, 3, 4, 6, 7, 9, 10 and 15 seconds after resume, by adding
	/// up the waits 1+2+1+2+1+2+1+5.
	/// </summary>
	IEnumerator ProveriInternetVisePutaPoslePauze()
	{
		yield return new WaitForSeconds(1);
		ProveriNet();
		yield return new WaitForSeconds(2);
		ProveriNet();
		yield return new WaitForSeconds(1);
		ProveriNet();
		yield return new WaitForSeconds(2);
		ProveriNet();
		yield return new WaitForSeconds(1);
		ProveriNet();
		yield return new WaitForSeconds(2);
		ProveriNet();
		yield return new WaitForSeconds(1);
		ProveriNet();
		yield return new WaitForSeconds(5);
		ProveriNet();
	}
	/// <summary>
	/// The index is passed straight to GPlaySkripta. The score methods below use 0 for Connect, 1
	/// for Draw Lines, 2 for Watch Out, 3 for the monkeys game and 4 for Tap the Color.
	/// </summary>
	public void OtvoriLeaderBoard(int arg)
	{
		gplaySkripta.ShowLeaderBoard(arg);
	}
	public void ScoreZaMajmune(int arg)
	{
		Konstante.odigraoMiniIgricu=true;
		gplaySkripta.PublishScore(3,arg);
	}
	public void ScoreZaWatchOut(int arg)
	{
		Konstante.odigraoMiniIgricu=true;
		gplaySkripta.PublishScore(2,arg);
	}
	public void ScoreZaTapTheColor(int arg)
	{
		Konstante.odigraoMiniIgricu=true;
		gplaySkripta.PublishScore(4,arg);
	}
	public void ScoreZaConnect(int arg)
	{
		Konstante.odigraoMiniIgricu=true;
		gplaySkripta.PublishScore(0,arg);
	}
	public void ScoreZaDrawLines(int arg)
	{
		Konstante.odigraoMiniIgricu=true;
		gplaySkripta.PublishScore(1,arg);
	}
	public void PozoviGoogleInvite()
	{
		RazneFunkcije("CallGoogleInvite");
	}
	public void UspesanGoogleInvite(string arg)
	{
		if(GameObject.Find("2.SharePonude")!=null)
		{
			GameObject.Find("2.SharePonude").GetComponent<SharePonudeDijalog>().UspesanGoogleInvite();
		}
	}
	/// <summary>
	/// Treats godine as a birth year: age is the current year minus godine. For example, a value 15
	/// below the current year gives 15, which falls in 13 to 17. Exactly 65 falls into the last
	/// bucket. Any pol other than 1 is logged as female. The raw values are also sent to the native
	/// side.
	/// </summary>
	public void PosaljiGodineIPol(int godine,int pol)
	{
		if(pol==1)
		{
			Debug.Log("muski");
			LogujFlurryDogadjaj("PLAYER_GENDER_MALE");
		}
		else
		{
			Debug.Log("zenski");
			LogujFlurryDogadjaj("PLAYER_GENDER_FEMALE");
		}
		int godineRealno=DateTime.Now.Year-godine;
		if(godineRealno<13)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_0_TO_12");
		}
		else if(godineRealno<18)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_13_TO_17");
		}
		else if(godineRealno<25)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_18_TO_24");
		}
		else if(godineRealno<35)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_25_TO_34");
		}
		else if(godineRealno<45)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_35_TO_44");
		}
		else if(godineRealno<55)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_45_TO_54");
		}
		else if(godineRealno<65)
		{
			LogujFlurryDogadjaj("PLAYER_AGE_55_TO_64");
		}
		else
		{
			LogujFlurryDogadjaj("PLAYER_AGE_OVER_65");
		}
		Debug.Log("godineRealno: "+godineRealno);
		Debug.Log("PosaljiGodineIPol: "+godine+"   "+pol);
		using (AndroidJavaClass androidclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject androidobject = androidclass.GetStatic<AndroidJavaObject>("currentActivity")){
				androidobject.Call("PodesiGodineIPol",new object[2]{godine,pol});
			}	
		}
	}
	/// <summary>
	/// Sends arg and the saved language to the native RazneFunkcije. Every argument except
	/// "UcitajNativeADObican" and "NemaNetToast" clears Konstante.moguNotifikacije, and
	/// "NemaNetToast" refreshes Konstante.ImaNet first.
	/// </summary>
	public void RazneFunkcije(string arg)
	{
		if(arg != "UcitajNativeADObican" && arg != "NemaNetToast")
		{
			Konstante.moguNotifikacije=false;
		}
		if(arg == "NemaNetToast")
		{
			ProveriNet();
		}
		using (AndroidJavaClass androidclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject androidobject = androidclass.GetStatic<AndroidJavaObject>("currentActivity")){
				androidobject.Call("RazneFunkcije",new object[2]{arg,PlayerPrefs.GetString("jezik","Engleski")});
			}	
		}
	}
	public GPlaySkripta gplaySkripta;
	public void ProveriSnimanje(string arg)
	{
	}

	public void ProverioSnimanje(string arg)
	{
		if(arg=="podrzano")
		{
			Konstante.podrzanoSnimanje=true;
		}
		else
		{
			Konstante.podrzanoSnimanje=false;
		}
	}

	/// <summary>
	/// Blocks the camera and stops listening in the animation controller while recording.
	/// ZavrsenoSnimanjeVidea lifts the block only when it receives "sklonjen".
	/// </summary>
	public void PozoviSnimanje()
	{
				Konstante.blokirajPaljenjeKamereZbogSnimanja=true;


				if(GameObject.Find("AnimationKontroler")!=null)
				{
					GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().UgasiSlushanje();
				}

	}
	/// <summary>
	/// Any result other than "sklonjen" keeps the camera blocked and stops listening again.
	/// </summary>
	public void ZavrsenoSnimanjeVidea(string arg)
	{
		if(arg == "sklonjen")
		{
			Konstante.blokirajPaljenjeKamereZbogSnimanja=false;
		}
		else
		{
			Konstante.blokirajPaljenjeKamereZbogSnimanja=true;
			if(GameObject.Find("AnimationKontroler")!=null)
			{
				GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().UgasiSlushanje();
			}
		}

	}
	public void UpaliPrviKameraPermisijaDijalog(string arg)
	{
		GameObject kontrolaProtokaKrozEkrane = GameObject.Find("KontrolaProtokaKrozEkrane");
		if (kontrolaProtokaKrozEkrane != null) {
			kontrolaProtokaKrozEkrane.GetComponent<KontrolaProtokaKrozEkrane>().KameraPermisijaDijalog1();
		}
	}
	public void UpaliDrugiKameraPermisijaDijalog(string arg)
	{
		GameObject kontrolaProtokaKrozEkrane = GameObject.Find("KontrolaProtokaKrozEkrane");
		if (kontrolaProtokaKrozEkrane != null) {
			kontrolaProtokaKrozEkrane.GetComponent<KontrolaProtokaKrozEkrane>().KameraPermisijaDijalog2();
		}
	}
	public void PokreniSelfieSekvencu(string arg)
	{
		GameObject kontrolaProtokaKrozEkrane = GameObject.Find("KontrolaProtokaKrozEkrane");
		if (kontrolaProtokaKrozEkrane != null) {
			kontrolaProtokaKrozEkrane.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSlikanjeKameromSobu();
		}
	}
	public void ProverioUpdate()
	{
		Konstante.imaUpdate=true;
	}
	/// <summary>
	/// Launches another installed app by package name. If the package has no launch intent,
	/// startActivity fails, and that exception, like any other from the Java calls, is caught and
	/// only logged.
	/// </summary>
	public void OpenExtern(string bundleID){ 
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"); 
		AndroidJavaObject manager = currentActivity.Call<AndroidJavaObject>("getPackageManager"); 
		Debug.Log(" ********LaunchOtherApp "); 
		AndroidJavaObject launchIntent = null; 
		try { 
			launchIntent = manager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID); 
			currentActivity.Call("startActivity", launchIntent);
		} catch (System.Exception e) {
			Debug.Log("exception" + e.Message); 
		} 

	}
	/// <summary>
	/// Returns true only when a launch intent exists, so installed apps without a launcher entry
	/// also report false.
	/// </summary>
	public bool IsAppInstalled(string bundleID){ 
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"); 
		AndroidJavaObject manager = currentActivity.Call<AndroidJavaObject>("getPackageManager"); 
		Debug.Log(" ********LaunchOtherApp "); 
		AndroidJavaObject launchIntent = null; 
		try { 
			launchIntent = manager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
			
		} catch (System.Exception e) {
			Debug.Log("exception" + e.Message); 
		} 
		if (launchIntent == null) { 
			return false; 
		} 

		return true; 
	}
	public void ProveriKojeEksterneIgriceSuInstalirane(string arg)
	{
	}
	//Claud Snimanje
	public void SnimiFajloveSaClauda()
	{
		// Counts the save files 5 seconds after start, giving native restores time to finish.
		// SnimljeniSuFajloviSaClauda triggers the same count on demand.
		StartCoroutine ("ProveriPosleUcitavanja");
	}
	IEnumerator ProveriPosleUcitavanja()
	{
		yield return new WaitForSeconds (5);
		ProveriBrojSnimljenihFajlova ();
	}
	public void SnimljeniSuFajloviSaClauda(string arg)
	{
		ProveriBrojSnimljenihFajlova ();
	}
	/// <summary>
	/// These counters keep their values between calls. For example, with playerInfo1 to playerInfo3
	/// present, the first call stops at 4 and reports 3; a later call starts at 4 and only adds
	/// files numbered 4 and up.
	/// </summary>
	int brojFajlova=1;
	int brojNadjenih=0;
	/// <summary>
	/// Needs a SaveLoadControll on this same GameObject, which receives the count along with
	/// PlayerPrefs.
	/// </summary>
	public void ProveriBrojSnimljenihFajlova()
	{
		while(File.Exists (Application.persistentDataPath + "/playerInfo" + brojFajlova.ToString() + ".dat")) {
			brojFajlova++;
			brojNadjenih++;
		}
		Debug.Log("Broj nadjenih fajlova je "+brojNadjenih);
		PlayerPrefs.SetInt ("brojSacuvanihProgresa", brojNadjenih);
			transform.GetComponent<SaveLoadControll> ().PodesiLoadSaveEkranNaPocetku (brojNadjenih);
	}
	public void PozoviAutosave()
	{
		transform.GetComponent<SaveLoadControll> ().AutoSave ();
	}
	/// <summary>
	/// The save outcomes reach the flow controller through SendMessage and are dropped when it is
	/// absent.
	/// </summary>
	public void UspesnoSnimljenoNaClaud(string arg)
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
		}
	}
	public void GreskaUSnimanju(string arg)
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
		}
	}
	public void NijeDostupanClaud(string arg)
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("ProveriNetIliClaud");
		}
	}

	/// <summary>
	/// Logs an impression under both the overall and the per-location event, then tells the native
	/// side.
	/// </summary>
	public void PrikazanNativeBubbleAd()
	{
		LogujFlurryDogadjaj("nt_all_imp");
		LogujFlurryDogadjaj("nt_"+VratiLokacijuZaReklame()+"_imp");
		RazneFunkcije("PrikazanNativeBubbleAd");
	}
	/// <summary>
	/// Logs the click under both event names and requests a new bubble ad after 0.5 s.
	/// unifiedNativeAdFullyLoadedBubble stays true until that ad arrives.
	/// </summary>
	public void OtvoriNativeAd()
	{
		Debug.Log("PozoviNative Ad u UNity");
		LogujFlurryDogadjaj("nt_all_cl");
		LogujFlurryDogadjaj("nt_"+VratiLokacijuZaReklame()+"_cl");
		Invoke("RequestNativeAdBubble",0.5f);
	}
	public void SkloniNativeAd(string pom)
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("SkloniObeBubble");
		}
	}
	public void PodesiAdTitle(string arg)
	{
		Konstante.adtitleFace=arg;
	}
	public	  	void PodesiCallToAction(string arg)
	{
		Konstante.adCalltoActionFace=arg;
	}
	public	  	void PodesiAdChoiceUrl(string arg)
	{
		Konstante.adAdChoiceUrl=arg;
	}
	public	  	void PodesiAdDescription(string arg)
	{
		Konstante.adDescription=arg;
	}
	//share code
	public void AskForCode(string s)
	{
		PozoviEclipse ("AskFriendsForCode",s);
	}
	public void ShareCode(string s)
	{
		PozoviEclipse ("ShareMyCode",s);
	}
	/// <summary>
	/// Asks the FirebaseSve component on the flow controller for the player's code; the reply
	/// arrives through MyCode.
	/// </summary>
	public void GetMyCode()
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<FirebaseSve>().GetMyCode();
		}
	}
	/// <summary>
	/// The code reaches the shop screen only when scene 2 or 18 is active and the screen exists;
	/// otherwise it is dropped. ValidCode and InvalidCode follow the same rule.
	/// </summary>
	public	  	void MyCode(string s)
	{
		int indexScene=SceneManager.GetActiveScene().buildIndex;
		if(indexScene==2 || indexScene == 18)
		{
			if(GameObject.Find("6.ShopZaCoinsEkran")!=null)
			{
				GameObject.Find("6.ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().MojaSifra(s);
			}
		}
	}
	public void CheckCode(string s)
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<FirebaseSve>().CheckCode(s);
		}
	}
	public		void ValidCode(string s)
	{
		int indexScene=SceneManager.GetActiveScene().buildIndex;
		if(indexScene==2 || indexScene == 18)
		{
			if(GameObject.Find("6.ShopZaCoinsEkran")!=null)
			{
				GameObject.Find("6.ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().KupioKovcegUzPomocKoda();
			}
		}
	}
	public	  	void InvalidCode(string s)
	{
		int indexScene=SceneManager.GetActiveScene().buildIndex;
		if(indexScene==2 || indexScene == 18)
		{
			if(GameObject.Find("6.ShopZaCoinsEkran")!=null)
			{
				GameObject.Find("6.ShopZaCoinsEkran").GetComponent<ShopZaCoinsEkran>().NeispravnaSifra();
			}
		}
	}
	/// <summary>
	/// A synchronous call into the activity that returns its boolean directly. Being static, it
	/// works without the singleton, and Java exceptions are not caught here.
	/// </summary>
	public static bool CheckMicPermision() {
		bool retVal=false;
		using(AndroidJavaClass androidclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject context = androidclass.GetStatic<AndroidJavaObject> ("currentActivity")) {
				retVal=context.Call<bool>("CheckMicPermision","aaa");
			}	
		}
		return retVal;
	}
	/// <summary>
	/// ImaPermisiju and NemaPermisiju both activate the loader for the microphone, so the flow
	/// continues whether or not permission was granted.
	/// </summary>
	public void ImaPermisiju(string arg)
	{
		Debug.Log("ImaPermisiju: "+arg);
		if(arg=="microphone")
		{
			loader.SetActive(true);
		}
	}
	public void NemaPermisiju(string arg)
	{
		Debug.Log("NemaPermisiju: "+arg);
		if(arg=="microphone")
		{
			loader.SetActive(true);
		}
	}
	/// <summary>
	/// Shows the first or second Android microphone permission screen, depending on which callback
	/// the native side sends.
	/// </summary>
	public void PrikaziPrviDijalog(string arg)
	{
		Debug.Log("PrikaziPrviDijalog: "+arg);
		if(arg=="microphone")
		{
			mikrofonEkranAndroid.SetActive(true);
		}
	}
	public void PrikaziDrugiDijalog(string arg)
	{
		Debug.Log("PrikaziDrugiDijalog: "+arg);
		if(arg=="microphone")
		{
			mikrofonEkranAndroid2.SetActive(true);
		}
	}

	public	  	void PozoviPermisijuExternalStorage()
	{
		RazneFunkcije("PozoviPermisijuExternalStorage");
	}
	public	  	void PozoviPermisijuMicrophone()
	{
		RazneFunkcije("PozoviPermisijuMicrophone");
	}
	public 		void GoToSettingsExternalStorage()
	{
		RazneFunkcije("GoToSettingsExternalStorage");
	}
	public	  	void GoToSettingsMicrophone()
	{
		RazneFunkcije("GoToSettingsMicrophone");
	}
	public 		void ProveriPermisijuExternalStorage()
	{
		RazneFunkcije("ProveriPermisijuExternalStorage");
	}
	public void UcitajNoviNativeInterstitialAd()
	{
		Debug.Log("UcitajNoviNativeInterstitialAd");
		RazneFunkcije("unistiNativeInterstitialAd");
	}
	/// <summary>
	/// Only the exact string "ima" marks a native interstitial as available on interstitialData1.
	/// </summary>
	public void UcitanNativeAdZaInterstitial(string arg)
	{
		if(arg=="ima")
		{
			interstitialData1.imaNativeAdInterstitial=true;
		}
		else
		{
			interstitialData1.imaNativeAdInterstitial=false;
		}
	}
	public	  	void PodesiAdTitleInterstitial(string arg)
	{
		interstitialData1.adtitleFaceInterstitial=arg;
	}
	public	  	void PodesiCallToActionInterstitial(string arg)
	{
		interstitialData1.adCalltoActionFaceInterstitial=arg;
	}
	public	  	void PodesiDescriptionInterstitial(string arg)
	{
		interstitialData1.adDescriptionInterstitial=arg;
	}
	/// <summary>
	/// Only ever sets the big-image flag to true; nothing in this class resets it.
	/// </summary>
	public	 	void OglasJeSaVelikuSliku(string arg)
	{
		Debug.Log("OglasJeSaVelikuSliku nativeInterstitial");
		interstitialData1.imaVelikuSlikuNativeIntersititial=true;
	}
	public 		void OtvoriNativeInterstitialAd()
	{
		Debug.Log("PozoviNative Ad u UNity");
	}
	/// <summary>
	/// Hides the Unity-side interstitial that ReklamePosleChartboost activated.
	/// </summary>
	public	  void SkloniNativeAdInterstitial(string arg)
	{
		nativeInterstitialObject.SetActive(false);
	}
}
