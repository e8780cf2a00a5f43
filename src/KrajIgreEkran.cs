/*
 * End-of-round screen for the monkey mini game. Each time it is enabled it records that a round
 * was played, saves the best score, adds the round's coins to the stored total and fills the score
 * texts. Start can swap the regular dialog for a native-ad layout and hides the leaderboard on
 * some store builds. Update turns a mouse press and release into a button click by raycasting from
 * HudCamera, and drives the button's pressed animation. Static fields on kontrolaMajmuni
 * (krajIgre, scoreBroj, coinsBroj, restart) link it to the gameplay controller, and many outside
 * actions are sent by SendMessage to the "Komunikacija" object.
 */
using UnityEngine;
using System.Collections;

public class KrajIgreEkran : MonoBehaviour 
{
	public Camera HudCamera;
	/// <summary>
	/// rez2dKamera keeps the name hit on press so the release can be compared with it; pom keeps
	/// the name whose animator was set to pressed, so the release can clear the same object.
	/// </summary>
	string rez2dKamera, pom = string.Empty;
	
	public int KojaIgrica;
	public string reklameParametar;
	
	/// <summary>
	/// Set on enable and cleared 0.3 s later by OdblokirajKlik; only the restart button checks it,
	/// so a tap that lands as the screen appears cannot restart at once.
	/// </summary>
	bool blokirajKLik;
	
	public TextMesh lastScoreTXT;
	public TextMesh highScoreTXT;
	public TextMesh CoinsScoreTXT;
	public kontrolaZvukaMajmuni pustiZvuk;
	public GameObject loader;
	
	public GameObject leaderBoardDugme;
	public GameObject leaderBoardOkvir;
	public GameObject restartDugme;
	public GameObject restartOkvir;
	
	public GameObject dialogRegular;
	public GameObject dialogNative;
	public Transform tekstovi;
	public Transform isprekidanaObjekat;
	public Transform wonObjekat;
	public Transform closeDugme;
	
	public GameObject leaderBoardOkvirNative;
	public GameObject restartOkvirNative;
	
	public GameObject ctaButton;
	public GameObject iconButton;
	public GameObject adsenceButton;
		
	void ProveriNative()
	{
		// RegisterForBubble is evaluated first, so it runs even when the ad is not fully loaded;
		// the native layout is used only when both conditions hold.
		if(Komunikacija.instance.RegisterForBubble(ctaButton, iconButton, adsenceButton) && Komunikacija.instance.unifiedNativeAdFullyLoadedBubble)	
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PrikazanNativeBubbleAd");
			}
			
			dialogRegular.SetActive(false);
			dialogNative.SetActive(true);
			
			// For the native dialog, the texts, win marker, close button and divider get fixed y
			// positions while keeping their x and z.
			tekstovi.localPosition 			= new Vector3(tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
			wonObjekat.localPosition 		= new Vector3(wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
			closeDugme.localPosition 		= new Vector3(closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
			isprekidanaObjekat.localPosition = new Vector3(isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);
			
			// Both buttons share the same y of -4.068 so they sit on one row under the native ad.
			leaderBoardDugme.transform.localPosition 	= new Vector3(leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
				
			restartDugme.transform.localPosition 		= new Vector3(restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
		}
	}
	
	void ProveriStore()
	{
		// On Amazon and Windows builds the leaderboard button and frame are hidden, the restart
		// button is centred at x 0 and its frame moves to x 1.61.
		if(Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows)
		{
			leaderBoardDugme.SetActive(false);
			leaderBoardOkvir.SetActive(false);
			restartDugme.transform.localPosition = new Vector3(0, restartDugme.transform.localPosition.y, restartDugme.transform.localPosition.z);
			restartOkvir.transform.localPosition = new Vector3(1.61f, restartOkvir.transform.localPosition.y, restartOkvir.transform.localPosition.z);
		}
	}
	
	void Start () 
	{
		ProveriNative();
		
		ProveriStore();
		
		// The analytics event name is "KrajMiniIgre" followed by the scene name; for example,
		// scene "Level1" gives "KrajMiniIgreLevel1".
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KrajMiniIgre"+Application.loadedLevelName);
	}
	
	IEnumerator OdblokirajKlik ()
	{
		yield return new WaitForSeconds(0.3f);
		blokirajKLik = false;
	}
	
	/// <summary>
	/// After 0.5 s, sets pitch and volume back to 1 on the AudioSource of the first entry in Zvuci.
	/// </summary>
	IEnumerator UpaliPozadinsku ()
	{
		yield return new WaitForSeconds(0.5f);
		
		if(pustiZvuk != null)
		{
			pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1;
		}
		
		if(pustiZvuk != null)
		{
			pustiZvuk.Zvuci[0].GetComponent<AudioSource>().volume = 1;
		}
	}
	
	void OnEnable()
	{
		// The counter goes up once for each time the screen is enabled.
		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames ++;
		
		// krajIgre stays true while this screen is active; OnDisable clears it, and the Escape
		// handler checks it.
		kontrolaMajmuni.krajIgre = true;
		blokirajKLik = true;
		StartCoroutine(OdblokirajKlik());
		
		// Keeps the larger score. With 120 stored and 150 new, 150 is saved and both texts show
		// it. With 90 new, the last score shows "90 PT" and the high score stays "120 PT". A
		// missing key reads as 0.
		int trenutniScore = PlayerPrefs.GetInt("ScoreMajmuni", 0);
		int noviScore = kontrolaMajmuni.scoreBroj;
		if(noviScore > trenutniScore)
		{
			trenutniScore = noviScore;
			PlayerPrefs.SetInt("ScoreMajmuni", trenutniScore);
		}
		
		lastScoreTXT.text = noviScore + " PT";
		highScoreTXT.text = trenutniScore + " PT";
		CoinsScoreTXT.text = kontrolaMajmuni.coinsBroj.ToString();
		
		// Coins are added to the stored total on every enable, so enabling the screen twice for
		// one round adds them twice.
		int stariBrojKoina = PlayerPrefs.GetInt("brojKoina");
		int noviBrojKoina = stariBrojKoina + kontrolaMajmuni.coinsBroj;
		PlayerPrefs.SetInt("brojKoina", noviBrojKoina);
		
		// The best score is reported, not the score of this round.
		int noviSKore = trenutniScore;
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("ScoreZaMajmune", noviSKore);
	}
	
	void OnDisable()
	{
		kontrolaMajmuni.krajIgre = false;
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}	
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct(Input.mousePosition);
			
			// A click counts only when press and release hit the same name, so dragging off a
			// button cancels it. A miss on both gives two empty names, which are equal, but the
			// empty name matches no branch.
			if(rez2dKamera == rez2dKamera2)
			{
				KlikNaObjekat(rez2dKamera2);
			}
			// The release always clears the pressed state on pom, whether or not the click
			// counted.
			AnimacijaDugmeta(rez2dKamera, 1);			
		}
		
		// When the Chartboost flag is set, Escape only asks Komunikacija to close it; otherwise it
		// opens the loader, and only while krajIgre is set.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if(kontrolaMajmuni.krajIgre)
				{
					loader.SetActive(true);
				}				
			}
		}
	}
	
	void KlikNaObjekat (string imeObjekta)
	{
		if(imeObjekta == "RestartDugme")
		{
			// Only restart respects the click block; quit and the other buttons act at once.
			if(!blokirajKLik)
			{
				// A coroutine runs up to its first yield inside StartCoroutine, so the ad message
				// is sent before LoadLevel reloads the current scene.
				StartCoroutine("PustiReklame");
				
				if(pustiZvuk != null)
				{
					pustiZvuk.PustiZvuk(1);
				}
				kontrolaMajmuni.restart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else if(imeObjekta == "QuitDugme")
		{
			StartCoroutine("PustiReklame");
			
			if(pustiZvuk != null)
			{
				pustiZvuk.PustiZvuk(1);
			}
			loader.SetActive(true);
		}
		else if(imeObjekta == "LeaderboardDugme")
		{
			if(pustiZvuk != null)
			{
				pustiZvuk.PustiZvuk(1);
			}
			Debug.Log("klik na LeaderboardDugme");
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);			
			}
		}
		else if(imeObjekta == "DoubleCoinsDugme")
		{
			if(pustiZvuk != null)
			{
				pustiZvuk.PustiZvuk(1);
			}
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");			
			}
						
		}
		else if(imeObjekta == "NativeInstallDugme")
		{
			Debug.Log("NativeInstallDugme clicked");
			if(pustiZvuk != null)
			{
				pustiZvuk.PustiZvuk(1);
			}
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();			
			}
		}
		else if(imeObjekta == "AdSenceDugme")
		{
			Debug.Log("AdSenceDugme clicked");
			if(pustiZvuk != null)
			{
				pustiZvuk.PustiZvuk(1);
			}
		}
	}
	
	void Reklame()
	{
		// A set video flag is consumed once: it is cleared and the counter is not incremented.
		if(Konstante.pustenVideoIzMiniIgrica)
		{
			Konstante.pustenVideoIzMiniIgrica = false;
			return;
		}
		
		Konstante.brojacPartijaMiniGames ++;
		if(Konstante.brojacPartijaMiniGames%2 == 0)
		{
		}
	}
	
	IEnumerator PustiReklame ()
	{
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("Reklame", "mini_game_"+Application.loadedLevelName);
		
		yield return new WaitForSeconds(0.1f);
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{		
		// on 0 stores arg in pom and sets "dugmePritisnuto" true; any other value clears it on the
		// stored pom and ignores arg.
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray2dKamera = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		// Returns the name of the first 3D collider within 30 units along the ray, or an empty
		// string on a miss.
		if (Physics.Raycast(ray2dKamera, out hit, 30))
		{
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
