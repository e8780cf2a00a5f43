/*
 * Keeps the settings screen in line with stored preferences and turns button clicks into actions.
 * On enable it copies the PlayerPrefs music and notification choices into the static Konstante
 * flags and then draws the check marks from those flags. It also shows the flag, name and font for
 * the stored language key, then asks the attached text parsers to reload. KlikNa2DObjekat receives
 * clicked object names and passes each one to the sound, screen flow, gallery, cloud save,
 * Facebook or promo handlers. The prijavljen flag, set by the ProverioGoogle callback, decides
 * whether the save button saves or starts sign-in.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreenController : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
	public KontrolaZvuka kontrolaZvuka;
	public Camera HudCamera;
	private string rez2dKamera;

	public GameObject checkMuzika;
	public GameObject checkNotif;
	public GameObject[] zastaveDrzava;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public Font istocnjackiFont;
	public Material istocnjackiMaterijal;
	public Text imeJezika;

	public GameObject loadDugme;
	private bool prijavljen;
	public GameObject facebookEkran;
	public GameObject misijeNotif;
	public SaveLoadDijalog saveloadDijalog;

	public Text dateOfBirthTextMesh;
	public Text modelSizeTextMesh;

	/// <summary>
	/// Stored language keys; SrediJezik pairs index i here with Imena[i] and zastaveDrzava[i], so
	/// all three must keep the same order.
	/// </summary>
	private string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski",
		"Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

	private string[] Imena = new string[] { "English", "FRANÇAIS", "ESPAÑOL", "PУССКИЙ", "PORTUGUÊS", "DEUTSCH", "العربية", "NEDERLANDS", "TÜRK", "DANSKE", "ITALIANO", "VIỆT", "MELAYU", "INDONESIA", "ภาษาไทย", "POLSKA",
		"SRPSKI", "HRVATSKI", "中文", "NORSK", "SVENSKA", "日本語", "ČEŠTINA", "한국어", "MAGYAR", "ROMÂNĂ"};

	void Start () {
	
	}

	/// <summary>
	/// Refreshes the birth date, model size, check marks and language after saved data is loaded;
	/// unlike OnEnable it does not re-read the music and notification preferences into Konstante.
	/// </summary>
	public void OsveziPosleLoad()
	{
		SetDateOfBirthAndSize();
		SrediChecks();
		SrediJezik();
	}

	/// <summary>
	/// Both preferences default to 1 (on), and any other stored value, such as the 2 the toggles
	/// write, counts as off; the Konstante flags must be set here before SrediChecks reads them.
	/// </summary>
	void OnEnable()
	{
		SetDateOfBirthAndSize();
		ProveriGoogle();
		if(PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			Konstante.muzika = true;
		}
		else
		{
			Konstante.muzika = false;
		}
		if(PlayerPrefs.GetInt("NotificationOn", 1) == 1)
		{
			Konstante.notifDozvojene = true;
		}
		else
		{
			// Turning notifications off also asks the Komunikacija object, if present, to cancel
			// them.
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("OtkaziNotifikacije","sss");
			}
			Konstante.notifDozvojene = false;
		}
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
		}

		SrediFontZaJezik();
		SrediChecks();
		SrediJezik();
	}

	void SrediJezik()
	{
		// Example: stored "Ruski" matches index 3, so flag 3 is shown with "PУССКИЙ" in the
		// eastern font; a key not in ImenaLok leaves the index at -1, hides every flag and keeps
		// the old name text.
		string pom = PlayerPrefs.GetString("jezik","Engleski");
		int lokPokazatelj = -1;
		for(int i=0;i<zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == pom)
			{
				lokPokazatelj = i;
			}
		}
		for(int i=0;i<zastaveDrzava.Length; i++)
		{
			if(i == lokPokazatelj)
			{
				zastaveDrzava[i].SetActive(true);
				imeJezika.text = Imena[i];
				// Called after the name text is set so the Arabic fix below works on the new name.
				SrediFontZaJezik();
			}
			else
			{
				zastaveDrzava[i].SetActive(false);
			}
		}
		// Tells the xmlParser components on this screen, the Facebook screen and the missions
		// notice to reload their text in the chosen language.
		gameObject.GetComponent<xmlParser>().PromeniJezik();
		gameObject.GetComponent<xmlParserUIText>().PromeniJezik();
		facebookEkran.GetComponent<xmlParser>().PromeniJezik();
		facebookEkran.GetComponent<xmlParserUIText>().PromeniJezik();
		misijeNotif.GetComponent<xmlParser>().PromeniJezik();
	}

	/// <summary>
	/// Uses one font for Tajlandski, the eastern font for the six listed keys, and the ordinary
	/// font for every other key.
	/// </summary>
	private void SrediFontZaJezik()
	{
		string pom = PlayerPrefs.GetString("jezik","Engleski");
		if(pom == "Tajlandski")
		{
			imeJezika.font = taiFont;
		}
		else if(pom == "Ruski" || pom == "Arapski" || pom == "Kineski" || pom == "Japanski" || pom == "Koreanski" || pom == "Vijetnamski")
		{
			//istocnjacki
			imeJezika.font = istocnjackiFont;
		}
		else
		{
			imeJezika.font = ObicanFont;
		}
		if(pom == "Arapski")
		{
			// The current name text is passed through ArabicFixer, so it must already hold the
			// Arabic name when this runs.
			imeJezika.text = ArabicSupport.ArabicFixer.Fix(imeJezika.text);
		}
	}

	void SrediChecks()
	{
		if(Konstante.muzika)
		{
			checkMuzika.SetActive(true);
		}
		else
		{
			checkMuzika.SetActive(false);
		}

		if(Konstante.notifDozvojene)
		{
			checkNotif.SetActive(true);
		}
		else
		{
			checkNotif.SetActive(false);
		}
	}

	/// <summary>
	/// Flips music, saves 1 for on or 2 for off, mutes or restores all audio through the global
	/// AudioListener volume, then refreshes the check marks.
	/// </summary>
	void ToggleSound()
	{
		if(Konstante.muzika)
		{
			Konstante.muzika = false;
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0f;
		}
		else
		{
			Konstante.muzika = true;
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1f;
		}
		SrediChecks();
	}

	/// <summary>
	/// Same pattern for notifications; only the flag and the stored preference change here.
	/// </summary>
	void ToggleNotif()
	{
		if(Konstante.notifDozvojene)
		{
			Konstante.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn", 2);
		}
		else
		{			
			Konstante.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn", 1);
		}
		SrediChecks();
	}

	/// <summary>
	/// Routes a clicked object name to its action; known buttons play interface sound 0 first (the
	/// login buttons through PustiZvukInterface), and unknown names do nothing.
	/// </summary>
	public void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("ime : " + imeObjekta);
		if(imeObjekta == "xSettingsDugme")
		{
			kontrolaZvuka.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "SoundButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			ToggleSound();
		}
		else if(imeObjekta == "NotificationButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			ToggleNotif();
		}
		else if(imeObjekta == "LanguageButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			kontrolaProtoka.PromenaJezikaDijalog();
		}
		else if(imeObjekta == "GalleryButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			screenShootKontroler.Galerija();
		}
		else if(imeObjekta == "LegalAndSupportButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			kontrolaProtoka.LegalSupportDijalog();
		}
		else if(imeObjekta == "HowToPlayButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			kontrolaProtoka.UpaliHowToPlay();
		}
		else if(imeObjekta == "MoreGamesButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			GameObject komunikacija=GameObject.Find("Komunikacija");
			if(komunikacija!=null)
			{
				komunikacija.SendMessage("LogujFlurryDogadjaj","More_Games_Click");
			}
			GameObject komunikacija2=GameObject.Find("Komunikacija");
			if(komunikacija2!=null)
			{
				komunikacija2.SendMessage("RazneFunkcije","MoreGames");
			}
		}
		else if(imeObjekta == "SaveButton")
		{
			// prijavljen comes from ProverioGoogle; when it is set the button saves to the cloud,
			// and otherwise it asks GooglePlay to sign in.
			if(prijavljen)
			{
				kontrolaZvuka.PustiZvuk(0);
				GameObject googlePlayScript = GameObject.Find("GooglePlay");
				if(googlePlayScript != null)
				{
					googlePlayScript.SendMessage("_SaveToCloud");
				}
			}
			else
			{
				kontrolaZvuka.PustiZvuk(0);
				GameObject googlePlayScript = GameObject.Find("GooglePlay");
				if(googlePlayScript != null)
				{
					googlePlayScript.SendMessage("LogujSe", true);
				}
			}
		}
		else if(imeObjekta == "LoadButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			GameObject googlePlayScript = GameObject.Find("GooglePlay");
			if(googlePlayScript != null)
			{
				googlePlayScript.SendMessage("_LoadFromCloud");
			}
		}
		else if(imeObjekta == "LogInButton")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			if(FacebookSve.facebooksve != null)
			{
				FacebookSve.facebooksve.CallFBLogin();
			}
		}
		else if(imeObjekta == "LogOutButton")
		{
			kontrolaZvuka.PustiZvukInterface(0);
			if(FacebookSve.facebooksve != null)
			{
				FacebookSve.facebooksve.CallFBLogout();
			}
		}
		else if(imeObjekta == "ProgressSyncButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();
		}
		else if(imeObjekta == "PromoCodesButton")
		{
			kontrolaZvuka.PustiZvuk(0);
			kontrolaProtoka.UpaliPromoCodesDijalog();
		}
	}

	private string pom = string.Empty;
	/// <summary>
	/// When on is 0, the press is recorded and the object name is stored in pom; any other value
	/// releases the stored object and ignores arg, so the release always reaches the object that
	/// was pressed.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if((GameObject.Find(pom) != null)&&(GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if((GameObject.Find(pom) != null)&&(GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit along the HUD camera ray within 30 units, or an
	/// empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Stores whether a save exists in Konstante, then asks the save/load dialog to refresh.
	/// </summary>
	public void ImaSaveove(bool ima)
	{
		Konstante.imaSaveGame = ima;
		saveloadDijalog.OsveziPosleSnimanja();
	}

	//za signin googlea
	void ProveriGoogle()
	{
	}

	/// <summary>
	/// Receives the sign-in result as a string; only "logovan" counts as signed in.
	/// </summary>
	public void ProverioGoogle(string pom)
	{
		Debug.Log("proverio google: " + pom);
		if(pom == "logovan")
		{
			prijavljen = true;
		}
		else
		{
			prijavljen = false;
		}
	}

	public void SetDateOfBirthAndSize()
	{
		// The first call records today's short date, so the birth date shown stays fixed on later
		// calls.
		if(!PlayerPrefs.HasKey("DateOfBirth"))
		{
			PlayerPrefs.SetString("DateOfBirth",System.DateTime.Now.ToShortDateString().ToString());
		}
		dateOfBirthTextMesh.text = PlayerPrefs.GetString("DateOfBirth");

		// Model size 1 to 6 selects text id 103 to 108; for example, size 3 gives index 2 and text
		// 105. Values outside 1 to 6 fall outside this array.
		int[] brojeviZaTekstove = {103,104,105,106,107,108};

		int velicina = PlayerPrefs.GetInt("velicinaModela",1);
		modelSizeTextMesh.text = gameObject.GetComponent<xmlParser>().VratiMiTekst2(brojeviZaTekstove[velicina-1]);
	}
}
