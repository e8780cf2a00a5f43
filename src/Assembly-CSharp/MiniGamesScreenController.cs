/*
 * Runs the mini-games menu. On enable it checks whether each external game is installed and builds
 * a string with one 'i' or 'n' per external game. That string toggles the download icons, and
 * every game's icon sprite and localized name are loaded at the same time. A matching click plays
 * a sound and, 0.1 s later, goes back, opens a shop, loads an internal game's scene or opens an
 * external game. Escape dismisses a flagged Chartboost overlay, returns to the coins shop when the
 * menu came from it, or otherwise goes back unless a dialog is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MiniGamesScreenController : MonoBehaviour
{
	/// <summary>
	/// Walks sveIgre in order, with num counting only external games, so arg needs one character
	/// per external game or indexing throws. Example: with games internal, external, external and
	/// arg "in", the second game's download icon is hidden and the third's is shown.
	/// </summary>
	public void PodesiIkonicuEksterneIgre(string arg)
	{
		Debug.Log("PodesiIkonicuEksterneIgre: " + arg);
		int num = 0;
		for (int i = 0; i < this.sveIgre.Length; i++)
		{
			if (this.sveIgre[i].eksterna)
			{
				if (arg[num] == 'i')
				{
					this.sveIgre[i].downloadIcon.SetActive(false);
				}
				else
				{
					this.sveIgre[i].downloadIcon.SetActive(true);
				}
				num++;
			}
			// This runs for every game, internal or external. The sprite is loaded from Resources
			// by brojIkonice, and the name text comes from the xml parser by xmlBroj.
			this.sveIgre[i].ikonica.overrideSprite = Resources.Load<Sprite>("MiniIgreIkonice/" + this.sveIgre[i].brojIkonice.ToString());
			this.sveIgre[i].imeIgreLok.text = this.xmlparser.VratiMiTekstInterfejsBezEntera(this.sveIgre[i].xmlBroj);
		}
	}

	private void PodesiLokalno()
	{
		// Rebuilt from empty on each call, in the order of sveIgre.
		this.proverenString = string.Empty;
		for (int i = 0; i < this.sveIgre.Length; i++)
		{
			if (this.sveIgre[i].eksterna)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(this.sveIgre[i].paket))
					{
						this.proverenString += "i";
					}
					else
					{
						this.proverenString += "n";
					}
				}
				else
				{
					// Without Komunikacija the whole string is replaced by a fixed 7-character
					// pattern, which covers at most seven external games.
					this.proverenString = "ininini";
				}
			}
		}
		this.ProverioDonwload(this.proverenString);
	}

	public void ProverioDonwload(string arg)
	{
		this.PodesiIkonicuEksterneIgre(arg);
	}

	private void Start()
	{
		// The PlayerPrefs key makes the GooglePlay login message go out only on the first start.
		// The key is set even when the GooglePlay object is missing, so no later start retries.
		if (!PlayerPrefs.HasKey("LogujSeJednom"))
		{
			PlayerPrefs.SetString("LogujSeJednom", "sss");
			if (GameObject.Find("GooglePlay") != null)
			{
				GameObject.Find("GooglePlay").SendMessage("LogujSe", false);
			}
		}
	}

	private void OnEnable()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			this.kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		// The scroll canvas gets the HUD camera before the icons are refreshed.
		this.canvasScroll.GetComponent<Canvas>().worldCamera = this.HudCamera;
		this.PodesiLokalno();
	}

	private void OnDisable()
	{
	}

	private void Update()
	{
		// X or Z re-run the install check and icon refresh on demand.
		if (Input.GetKeyUp(KeyCode.X) || Input.GetKeyUp(KeyCode.Z))
		{
			this.PodesiLokalno();
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (ShopZaCoinsEkran.miniGamesIzShopa)
			{
				// The flag is cleared before leaving, so the next Escape follows the normal back
				// path.
				ShopZaCoinsEkran.miniGamesIzShopa = false;
				this.kontrolaProtoka.UpaliShopZaCoins();
			}
			else if (!Konstante.dialogActive)
			{
				this.kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
			// A press clears aktivanSlajder. If it is set before the release, the release only
			// resets the button animation and no click is handled.
			this.aktivanSlajder = false;
			this.AnimacijaDugmeta(this.rez2dKamera, 0);
			return;
		}
		if (Input.GetMouseButtonUp(0))
		{
			string kliknutiObjekat = this.RaycastFunct2DCamera(Input.mousePosition);
			if (this.aktivanSlajder)
			{
				this.aktivanSlajder = false;
				this.AnimacijaDugmeta(this.rez2dKamera, 1);
				return;
			}
			if (this.rez2dKamera == kliknutiObjekat)
			{
				this.KlikNa2DObjekat(kliknutiObjekat);
			}
			this.AnimacijaDugmeta(this.rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// Misses arrive as the empty string and are dropped before any sound plays.
		if (imeObjekta == string.Empty)
		{
			return;
		}
		this.kontrolaZvuka.PustiZvukInterface(0);
		// Started by name, so the chosen action runs 0.1 s after the click sound.
		base.StartCoroutine("UpaliSaZakaznjenjem", imeObjekta);
	}

	private IEnumerator UpaliSaZakaznjenjem(string imeObjekta)
	{
		yield return new WaitForSeconds(0.1f);
		if (imeObjekta == "CloseDuggme")
		{
			this.kontrolaProtoka.UpaliPrethodnuSobu();
			yield break;
		}
		if (imeObjekta == "CoinsHolderDugme")
		{
			this.kontrolaProtoka.UpaliShopZaCoins();
			yield break;
		}
		if (imeObjekta == "DiamondsHolderDugme")
		{
			this.kontrolaProtoka.UpaliShopZaDijamante();
			yield break;
		}
		if (imeObjekta.Contains("MiniGames"))
		{
			// The game number is read from the 15th character on and is 1-based, so a 14-character
			// prefix followed by 3 selects sveIgre[2]. A name without digits there makes int.Parse
			// throw.
			int num = int.Parse(imeObjekta.Substring(14));
			if (!this.sveIgre[num - 1].eksterna)
			{
				// When umoranJe is set, the tired dialog opens instead of the game.
				if (!Konstante.umoranJe)
				{
					// The start time and flags are written to the static Konstante before the
					// scene load, which replaces the current scene.
					Konstante.vremePaljenjaMiniIgrice = Time.time;
					Konstante.izMiniIgrica = true;
					Konstante.odigraoMiniIgricu = true;
					if (this.kom != null)
					{
						this.kom.LogujFlurryDogadjaj("MiniIgra Ulaz : " + this.sveIgre[num - 1].imeIgreLok);
					}
					// kojaScena is a build index.
					SceneManager.LoadScene(this.sveIgre[num - 1].kojaScena);
				}
				else
				{
					this.kontrolaProtoka.UpaliToTiredDijalog();
				}
			}
			else
			{
				this.OtvoriExternuIgru(this.sveIgre[num - 1].paket, this.sveIgre[num - 1].LinkIgreIOS);
			}
		}
		yield break;
	}

	/// <summary>
	/// Opens the app through Komunikacija when it is installed, otherwise the game's Google Play
	/// page. Without Komunikacija it always goes to the store page.
	/// </summary>
	private void OtvoriExternuIgru(string arg, string linkIOS)
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
			}
			else
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
			}
		}
		else
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
		}
	}

	public void AktivanSlajder(bool arg)
	{
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				return;
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	public Camera HudCamera;

	private string rez2dKamera;

	private Komunikacija kom;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kontrolaZvuka;

	public xmlParserKojiVracaTekst xmlparser;

	public GameObject canvasScroll;

	private string[] ImenaLok = new string[]
	{
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"
	};

	/// <summary>
	/// One entry per tile. Clicked number n selects entry n-1, and the install string follows the
	/// order of the external entries.
	/// </summary>
	public MiniGamesScreenController.SveIgrePodesavanje[] sveIgre;

	private bool aktivanSlajder;

	private string proverenString = "inini";

	private string pom = string.Empty;

	/// <summary>
	/// Inspector settings for one mini-game. eksterna chooses between the external fields (package,
	/// download icon) and the internal scene index.
	/// </summary>
	[Serializable]
	public class SveIgrePodesavanje
	{
		public string imeIgre;

		[Header("Za Eksterne")]
		public bool eksterna;

		/// <summary>
		/// Package name used both for the install check and for the store page.
		/// </summary>
		public string paket;

		public string direktLinkIOS;

		public string LinkIgreIOS;

		public GameObject downloadIcon;

		[Header("Za Interne")]
		public int kojaScena;

		[Header("Za SVE")]
		public Image ikonica;

		public int brojIkonice;

		public Text imeIgreLok;

		public int xmlBroj;
	}
}
