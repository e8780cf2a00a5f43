/*
 * Drives the dress-up room. It reads taps through a raycast from the HUD camera, maps each tapped
 * button to a category index or an action, and asks the DressCharacter in logicScript to step
 * through, preview, select or unlock elements. After every navigation step it rebuilds the element
 * label, the select button's mode and the new-item badges from logicScript's current category and
 * element, which is the state every method here reads. Purchases and unlocks spend coins or
 * diamonds through CoinsKontroler, then commit the element to logicScript and set
 * Konstante.promenioOutFit. Dialogs, shops and leaving the room go through
 * KontrolaProtokaKrozEkrane, and Exit uploads the outfit string to Firebase while the static flag
 * jednomPosaljiNaFirebase is true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Database;

public class DressUpSoba : MonoBehaviour
{

	/// <summary>
	/// Static, so it keeps its value across instances and scene loads. It starts true and
	/// IspitajIPosaljiNaFireBase clears it after a send, after which Exit skips the upload while it
	/// stays false.
	/// </summary>
	public static bool jednomPosaljiNaFirebase = true;

	/// <summary>
	/// Local list of select-button modes. SetSelectButton translates each one to
	/// SelectButtonInterface's own enum, and LockedUntil maps to LockedUntilLevel.
	/// </summary>
	public enum SelectButtonType
	{			//ovo se vezuje za tekst koji pise na dugmetu
		Selected,
		LockedUntil,
		Select,
		Premium,
		Buy,
		DialyBonus,
		InstallGame,
		GameStones,
		BuyDiamonds,
		WatchVideo
	}

	/// <summary>
	/// Direction for the two click methods. Previous steps back with ViewPrevElement. Next first
	/// jumps to an unseen element if the category has one. When ClickOnNonCostumesButton enters a
	/// different category, the direction is ignored.
	/// </summary>
	public enum NextOrPrev
	{
		next,
		previous
	}

	public KontrolaAnimacija animacije;
	public DressCharacter logicScript;
	public PodesavanjeModela podModela;

	//Kategorije, positionovanje:
	public Transform btn_Oci;
	public Transform btn_Krzna;
	public Transform btn_Naocare;

	/// <summary>
	/// Update maps btn3_Kostimi to category 2, which takes the costume path, btn3_OutFiti to 3,
	/// btn3_KapeKose to 5 and btn3_FacePaint to 6.
	/// </summary>
	public Transform btn3_Kostimi;
	public Transform btn3_OutFiti;
	public Transform btn3_KapeKose;
	public Transform btn3_FacePaint;

	//Arrows :
	public Transform btnLeft;
	public Transform btnRight;

	//Bottom row :
	public Transform btnExit;
	public Transform btnFriends;
	public Transform btnManikir;
	public Transform btnSelect;
	public Transform btnCoins;
	public Transform btnDiamonds;
	public Transform btnScreenshot;

	/// <summary>
	/// Transform under the pointer at press time. A release fires a click only if it hits this same
	/// transform. The field is never cleared after a click, so it keeps the last button matched.
	/// </summary>
	private Transform tempTransform;

	/// <summary>
	/// One highlight object per category index. ButtonSetActive indexes this array directly, so it
	/// needs entries for every index used, up to 6.
	/// </summary>
	public GameObject[] activeButtons;
	/// <summary>
	/// One badge per category, indexed by position in the unseen-count list from logicScript. Each
	/// badge needs a TextMesh on child 1 or child 0.
	/// </summary>
	public GameObject[] newItemBadges;

	/// <summary>
	/// Shown while browsing an unseen element. It is hidden at the start of each navigation step
	/// and whenever the Selected mode is set.
	/// </summary>
	public GameObject newItemDugme;

	/// <summary>
	/// Category whose highlight is on. Arrow taps outside the costume category reuse it as the
	/// category to step through.
	/// </summary>
	private int activeButtonIndex;

	public KontrolaZvuka soundScript;

	/// <summary>
	/// Name of the last pressed object. AnimacijaDugmeta keeps it so the release resets the same
	/// animator the press started.
	/// </summary>
	private string pom = string.Empty;

	public GameObject kolajderZaRotate;

	public static bool outfitBoys;
	public static bool outfitGirls;

	public TextMesh ElementName;
	public TextMesh ElementNameFront;
	public Transform ControlFlow;

	public Transform ControlCoins;

	public Camera HUDCamera;

	private bool firstTime = true;

	/// <summary>
	/// Runs each time the room is shown and resets the view to category 0 and its current element.
	/// The manicure button is only switched on outside scene build index 2 and is never switched
	/// off here.
	/// </summary>
	private void OnEnable ()
	{
		if (SceneManager.GetActiveScene ().buildIndex != 2) {
			btnManikir.gameObject.SetActive (true);
		}

		kolajderZaRotate.SetActive (true);

		// Stays true while the room is enabled. OnDisable and Exit clear it.
		Konstante.dressUpSobaAktivna = true;

		podModela.PodesiModelDressUp ();

		RenderSettings.ambientLight = Color.white;

		animacije.PustiIdleDressUp ();

		// Resetting this to 0 means arrow taps start on the non-costume path, and
		// MarkNonCostumesButton(0) below sets activeButtonIndex to match.
		aktivanIndeks = 0;

        CheckNewElements ();

		ActivateArrows ();

		// Previews category 0's current element first, because the highlight, label and select
		// button below are all derived from logicScript's current element.
		logicScript.ViewElement (0, logicScript.getCurrentElementIndex (0));
		MarkNonCostumesButton (0);

		// Overwrites the label that MarkNonCostumesButton just set, using a name looked up
		// explicitly for category 0.
		SetElementText (logicScript.GetElementName (0, logicScript.getCurrentElementIndex (0)));

	}

	/// <summary>
	/// Hides every badge first, so a category with no unseen elements loses its badge, then shows a
	/// badge with its count for each positive entry. Example: the list [0, 3, 0] shows only badge
	/// 1, reading "3". The count goes to child 1's TextMesh if it has one, otherwise to child 0's.
	/// A badge with fewer than two children fails at GetChild(1).
	/// </summary>
	private void CheckNewElements ()
	{
		//sakrij sve iks na izborniku 
		for (int i = 0; i < newItemBadges.Length; i++) {
			newItemBadges [i].gameObject.SetActive (false);
		}

		//proveri da li postoje novi elementi
		List<int> newCategoriesAndElements = new List<int> ();
		// The list from logicScript replaces the empty one, and its order must match
		// newItemBadges. A list longer than the badge array runs past its end.
		newCategoriesAndElements = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements ();
		for (int i = 0; i < newCategoriesAndElements.Count; i++) {

			if (newCategoriesAndElements [i] > 0) {
				newItemBadges [i].SetActive (true);
				if (newItemBadges [i].transform.GetChild (1).gameObject.GetComponent<TextMesh> () != null) {
					newItemBadges [i].transform.GetChild (1).gameObject.GetComponent<TextMesh> ().text = newCategoriesAndElements [i].ToString ();
				} else if (newItemBadges [i].transform.GetChild (0).gameObject.GetComponent<TextMesh> () != null) {
					newItemBadges [i].transform.GetChild (0).gameObject.GetComponent<TextMesh> ().text = newCategoriesAndElements [i].ToString ();

				}

			}
		}
	}

	/// <summary>
	/// Completes a coin-for-diamond exchange. It deducts the whole coin balance at call time
	/// (Konstante.brojKoina) plus the Konstante.brojDijamantaZaTrade diamonds that
	/// ClickedSelectedButton stored, then commits the current element the same way as every other
	/// purchase.
	/// </summary>
	public void BuyItem ()
	{
		ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (Konstante.brojKoina);
		ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojDijamanata (Konstante.brojDijamantaZaTrade);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)Konstante.ZvukoviInterface.buy);

		// Commit sequence shared by every purchase path: mark the element bought, make it the
		// active prop of the current category, store that category's active data, show Selected,
		// and flag the outfit as changed.
		logicScript.SetCurrentElementBought ();

		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

		SetSelectButton (SelectButtonType.Selected);

		Konstante.promenioOutFit = true;

	}

	/// <summary>
	/// Spends Konstante.brojDijamanataZaUnlockNow. The locked branch of ClickedSelectedButton sets
	/// it from the element's diamond price before opening the unlock dialog. The element is
	/// recorded as unlocked-now as well as bought.
	/// </summary>
	public void UnlockNowItem ()
	{
		ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojDijamanata (Konstante.brojDijamanataZaUnlockNow);

		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface ((int)Konstante.ZvukoviInterface.buy);

		logicScript.setCurrentElementUnlockedNow ();

		logicScript.SetCurrentElementBought ();

		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

		SetSelectButton (SelectButtonType.Selected);

		Konstante.promenioOutFit = true;


	}

	/// <summary>
	/// Coin purchase started from a dialog. A price equal to the balance is allowed. On success it
	/// also closes all dialogs. On failure it calls SetOnEnd, stops the musicPlay sound and opens
	/// the not-enough-coins dialog.
	/// </summary>
	public void KupiItemSkuplje ()
	{
		if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
			soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.buy);

			ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (logicScript.getCurrentElementPrice ());

			logicScript.SetCurrentElementBought ();

			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

			SetSelectButton (SelectButtonType.Selected);

			Konstante.promenioOutFit = true;

			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UgasiSveDijaloge ();

		} else {
			soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.locked);

			logicScript.SetOnEnd ();
			soundScript.ZaustaviJedanZvuk ((int)Konstante.zvukovi.musicPlay);

			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughCoinsDijalog ();

		}
	}

	/// <summary>
	/// Acts on the current element by testing its states in a fixed order, where the first match
	/// wins: select, premium (only when not the full game), install game, stones, coin buy, diamond
	/// buy, watch video, locked. SetAppropriateSelectButton uses a different order, checking
	/// selected and locked before select.
	/// </summary>
	private void ClickedSelectedButton ()
	{
		if (logicScript.IsCurrentElementSelect ()) {
			// Tapping an already selected element plays the locked sound but still reruns the
			// commit steps.
			if (logicScript.IsCurrentElementSelected ()) {
				soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.locked);
			} else {
				soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
			}


			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

			SetSelectButton (SelectButtonType.Selected);

			Konstante.promenioOutFit = true;

		} else if (logicScript.IsCurrentElementPremium () && !Konstante.fullGame) {
			Debug.Log ("Item je premium");
			soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.locked);

			logicScript.SetOnEnd ();
			logicScript.GetActiveData ();
			Konstante.shopIzDressUp = true;

			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaPremium ();
		} else if (logicScript.IsCurrentElementForInstallGame ()) {
			soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);

			// The element's tipOtklj picks the dialog: InstallGame1 opens dialog 1 and any other
			// type opens dialog 2.
			if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame1) {

				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().DijalogZaInstallGame (1);

			} else {
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().DijalogZaInstallGame (2);

			}

		} else if (logicScript.IsCurrentElementForStones ()) {
			soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);

			// Sticker collections 1 to 5 map to dialog indices 0 to 4. Any other type opens
			// nothing, though the sound still plays.
			if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection1) {
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().PrikaziDijalogZaGameStone (0);
			} else if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection2) {
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().PrikaziDijalogZaGameStone (1);
			} else if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection3) {
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().PrikaziDijalogZaGameStone (2);
			} else if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection4) {
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().PrikaziDijalogZaGameStone (3);
			} else if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection5) {
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().PrikaziDijalogZaGameStone (4);
			}



		} else if (logicScript.IsCurrentElementBuyable ()) {

			if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
				soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.buy);

				ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (logicScript.getCurrentElementPrice ());

				logicScript.SetCurrentElementBought ();

				logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
				logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

				SetSelectButton (SelectButtonType.Selected);

				Konstante.promenioOutFit = true;

			} else {
				soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.locked);

				//da dodjemo do cene
				//cena - broj koina izracunaj 
				int cena = logicScript.getCurrentElementPrice ();

				// Converts the coin shortfall to diamonds at 50 coins per diamond using
				// Mathf.RoundToInt, and any shortfall up to 50 costs 1. Example: price 420 with
				// 100 coins gives a shortfall of 320, which is 6.4, so 6 diamonds. A shortfall of
				// 30 gives 0.6, forced to 1. A shortfall of 75 gives 1.5, which rounds to 2. A
				// shortfall of 125 gives 2.5, which also rounds to 2, because RoundToInt rounds
				// halves to the even number.
				int kolikoFaliKoina = cena - Konstante.brojKoina;

				//ovo je vrednost koju cemo slati na menjacnicu
				float ovolikoTreba = kolikoFaliKoina / 50f;

				ovolikoTreba = Mathf.RoundToInt (ovolikoTreba);

				if (kolikoFaliKoina <= 50) {
					ovolikoTreba = 1f;
				}


				logicScript.SetOnEnd ();

				logicScript.SetOnEnd ();

				// The exchange is offered only when diamonds strictly exceed the required count;
				// an equal count opens the not-enough-coins dialog. BuyItem later reads the two
				// stored values.
				if (Konstante.brojDijamanata > ovolikoTreba) {
					Konstante.brojKoinaKojiFaleDoCene = kolikoFaliKoina;
					Konstante.brojDijamantaZaTrade = (int)ovolikoTreba;

					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliMenjacnicuDijalog ();
				} else {
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughCoinsDijalog ();

				}

			}
		} else if (logicScript.IsCurrentElementBuyableDiamonds ()) {

			// Diamond prices come from the same getCurrentElementPrice as coin prices. A failed
			// diamond purchase opens the diamond shop.
			if (logicScript.getCurrentElementPrice () <= Konstante.brojDijamanata) {
				soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.buy);

				ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojDijamanata (logicScript.getCurrentElementPrice ());

				logicScript.SetCurrentElementBought ();

				logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
				logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

				SetSelectButton (SelectButtonType.Selected);

				Konstante.promenioOutFit = true;

			} else {
				soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.locked);
				logicScript.SetOnEnd ();
				soundScript.ZaustaviJedanZvuk ((int)Konstante.zvukovi.musicPlay);
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaDijamante ();

			}
		} else if (logicScript.IsCurrentElementWatchVideo ()) {
			
			// The first tap ever, when the PlayerPrefs key is absent, stores the key and shows the
			// intro dialog with lokacijaVideo set to "dressup" instead of the ad. Later taps ask
			// the "Komunikacija" object, through SendMessage, to play the video for "dressup". The
			// reward then comes back through OdgledaoVideoZaItem.
			if (Konstante.imaVideoReklame)
            {
                if (PlayerPrefs.HasKey("kliknuoPrviPutNaWatchDressDugme"))
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "dressup");
                    }
                }
                else
                {
                    PlayerPrefs.SetString("kliknuoPrviPutNaWatchDressDugme", "aaa");
                    WatchVideoAwesome.lokacijaVideo = "dressup";
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNoviWatchVideoAwesomeDijalog();
                }
            }

			else if (!Konstante.ImaNet && GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
			}
		} else if (logicScript.IsCurrentElementLocked()) {
			
			Debug.Log ("Zakljucan Upali Locked Unitil Level");
			// Stores the diamond cost and the unlock level for the unlock dialog. UnlockNowItem
			// reads the cost later.
			Konstante.brojDijamanataZaUnlockNow = logicScript.getCurrentElementPriceDiamonds();
			logicScript.SetOnEnd ();
			UnlockNowDijalog.kojiLevel = logicScript.getCurrentElementUnlockLvl();
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliUnlockNowDijalog ();

            soundScript.PustiZvukInterface((int)Konstante.ZvukoviInterface.lockedmalaaa);
        }

	}

	/// <summary>
	/// Reward after a watched video: it runs the commit sequence without spending any currency.
	/// </summary>
	public void OdgledaoVideoZaItem ()
	{

		logicScript.SetCurrentElementBought ();

		logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (), logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
		logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

		SetSelectButton (SelectButtonType.Selected);

		Konstante.promenioOutFit = true;

	}




	private void OnDisable ()
	{
		// Resets the model's rotation, hides the rotate collider and stops all sounds, then stores
		// the active data in logicScript.
		rotateTransform.localRotation = new Quaternion (0f, 0f, 0f, 0f);

		kolajderZaRotate.SetActive (false);
		soundScript.ZaustaviSveZvuke ();

		Konstante.dressUpSobaAktivna = false;

		logicScript.SetOnEnd ();
		logicScript.GetActiveData ();
		ProveriOutFitKombinaciju ();
	}

	private void ProveriOutFitKombinaciju(){
		
			int krzno = logicScript.getActiveElementIndex (3);
			int kostimi = logicScript.getActiveElementIndex (5);
			int face = logicScript.getActiveElementIndex (0);
			int kape = logicScript.getActiveElementIndex (2);
			int oci = logicScript.getActiveElementIndex (1);
			int naocare = logicScript.getActiveElementIndex (4);

	}

	//promeni button u kostimi
	private void MarkCostumesButton ()
	{
		ButtonSetActive (0);

		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();

	}

	//promeni button izmedju  krzna, ociju, face paintinga, shopa
	private void MarkNonCostumesButton (int categoryIndex)
	{
		ButtonSetActive (categoryIndex);

		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();

	}

	/// <summary>
	/// Sets the costumes flag, then steps: next prefers an unseen element and shows newItemDugme,
	/// while previous steps back. The highlight, label, select button and badges are all recomputed
	/// after the step.
	/// </summary>
	private void ClickOnCostumesButton (int category, NextOrPrev nextOrPrev)
	{

		Debug.Log ("**************** ClickOnCostumesButton");

		logicScript.PodesiCostumesSelectedBool (true);
		ActivateArrows ();

		newItemDugme.SetActive (false);

		if (nextOrPrev == NextOrPrev.next) {

			if (logicScript.getUnseenElements (category).Count > 0) {
				newItemDugme.SetActive (true);
				logicScript.ViewNextUnseenElement (category);
			} else {
				logicScript.ViewNextElement (category);
			}

		} else {
			logicScript.ViewPrevElement (category);
		}

		ButtonSetActive (category);

		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();


		CheckNewElements ();
	}

	/// <summary>
	/// The current category is read from logicScript before the step. Entering a different category
	/// ignores the direction and shows the next unseen element if there is one, otherwise the next
	/// element. Inside the same category, next prefers unseen elements and previous steps back.
	/// </summary>
	public void ClickOnNonCostumesButton (int categoryIndex, NextOrPrev nextOrPrev)
	{
		logicScript.PodesiCostumesSelectedBool (false);
		ActivateArrows ();

		newItemDugme.SetActive (false);

		Debug.Log ("categoryIndex:  " + categoryIndex);

		if (categoryIndex != logicScript.getCurrentCategoryIndex ()) {
			Debug.Log ("razlicit je:________________");
			if (logicScript.getUnseenElements (categoryIndex).Count > 0) {
				newItemDugme.SetActive (true);
				Debug.Log ("razlicit je:________________getUnseenElements");
				logicScript.ViewNextUnseenElement (categoryIndex);
			} else {
				Debug.Log ("razlicit je:________________ViewElement " + categoryIndex);
				Debug.Log ("ovo ne valja za costumes jer na pocetku getCurrentElementIndex vraca 1000 i ne postavi nista");
				logicScript.ViewNextElement (categoryIndex);
			}
		} else {
			//ista je opet sam kliknuo na taj card  
			if (nextOrPrev == NextOrPrev.next) {

				if (logicScript.getUnseenElements (categoryIndex).Count > 0) {
					newItemDugme.SetActive (true);
					Debug.Log ("ViewNextUnseenElement:________________");
					logicScript.ViewNextUnseenElement (categoryIndex);
				} else {
					Debug.Log ("ViewNextElement:________________");
					logicScript.ViewNextElement (categoryIndex);
				}

			} else {
				Debug.Log ("ViewPrevElement:________________");
				logicScript.ViewPrevElement (categoryIndex);
			}
		}
		ButtonSetActive (categoryIndex);

		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();


		CheckNewElements ();
	}

	void DeActivateArrows ()
	{
		btnLeft.gameObject.SetActive (false);
		btnRight.gameObject.SetActive (false);

	}

	void ActivateArrows ()
	{
		btnLeft.gameObject.SetActive (true);
		btnRight.gameObject.SetActive (true);

	}

	/// <summary>
	/// Turns every highlight off and exactly one on, then remembers the index for later arrow taps.
	/// The index must lie within activeButtons.
	/// </summary>
	void ButtonSetActive (int buttonIndex)
	{
		for (int i = 0; i < activeButtons.Length; i++) {
			activeButtons [i].SetActive (false);
		}
		activeButtons [buttonIndex].SetActive (true);

		activeButtonIndex = buttonIndex;
	}

	/// <summary>
	/// Writes the same text to both TextMeshes so the two labels stay in sync.
	/// </summary>
	public void SetElementText (string texttt)
	{

		ElementName.text = texttt;
		ElementNameFront.text = texttt;
	}

	/// <summary>
	/// Picks the mode from the first state that matches. If no state matches, the button keeps its
	/// previous mode.
	/// </summary>
	public void SetAppropriateSelectButton ()
	{
		if (logicScript.IsCurrentElementSelected ()) {
			Debug.Log ("IsCurrentElementSelected");
			SetSelectButton (SelectButtonType.Selected);
		} else if (logicScript.IsCurrentElementLocked ()) {
			Debug.Log ("IsCurrentElementLocked");
			SetSelectButton (SelectButtonType.LockedUntil);
		} else if (logicScript.IsCurrentElementSelect ()) {
			Debug.Log ("IsCurrentElementSelect");
			SetSelectButton (SelectButtonType.Select);
		} else if (logicScript.IsCurrentElementForDialyBonus ()) {
			Debug.Log ("IsCurrentElementForDialyBonus");
			SetSelectButton (SelectButtonType.DialyBonus);
		} else if (logicScript.IsCurrentElementForStones ()) {
			Debug.Log ("IsCurrentElementForStones");
			SetSelectButton (SelectButtonType.GameStones);
		} else if (logicScript.IsCurrentElementForInstallGame ()) {
			Debug.Log ("IsCurrentElementForInstallGame");
			SetSelectButton (SelectButtonType.InstallGame);
		} else if (logicScript.IsCurrentElementPremium () && !Konstante.fullGame) {
			Debug.Log ("IsCurrentElementPremium");
			SetSelectButton (SelectButtonType.Premium);
		} else if (logicScript.IsCurrentElementBuyable ()) {
			Debug.Log ("IsCurrentElementBuyable");
			SetSelectButton (SelectButtonType.Buy);
		}else if (logicScript.IsCurrentElementBuyableDiamonds ()) {
			Debug.Log ("IsCurrentElementBuyableDiamonds");
			SetSelectButton (SelectButtonType.BuyDiamonds);
		} else if (logicScript.IsCurrentElementWatchVideo ()) {
			Debug.Log ("IsCurrentElementWatchVideo");
			SetSelectButton (SelectButtonType.WatchVideo);
		}
	}

	/// <summary>
	/// Selected also hides the new-item button. LockedUntil fills in the unlock level, and Buy and
	/// BuyDiamonds fill in the price from getCurrentElementPrice. Every other mode only switches
	/// the button's look.
	/// </summary>
	public void SetSelectButton (SelectButtonType selectButtType)
	{

		if (selectButtType == SelectButtonType.Selected) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Selected);
			newItemDugme.SetActive (false);
		} else if (selectButtType == SelectButtonType.LockedUntil) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface> ().SetUnlockAtLevelText (logicScript.getCurrentElementUnlockLvl ());
		} else if (selectButtType == SelectButtonType.DialyBonus) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.DialyBonus);
		} else if (selectButtType == SelectButtonType.GameStones) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.GameStones);
		} else if (selectButtType == SelectButtonType.InstallGame) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.InstallGame);
		} else if (selectButtType == SelectButtonType.Select) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Select);
		} else if (selectButtType == SelectButtonType.Premium) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Premium);
		} else if (selectButtType == SelectButtonType.Buy) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface> ().SetBuyPriceText (logicScript.getCurrentElementPrice ());
		}else if (selectButtType == SelectButtonType.BuyDiamonds) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.BuyDiamonds);
			btnSelect.GetComponent<SelectButtonInterface> ().SetBuyPriceTextDiamonds (logicScript.getCurrentElementPrice ());
		} else if (selectButtType == SelectButtonType.WatchVideo) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.WatchVideo);
		}
	}

    /// <summary>
    /// Time.time of the last press. A click counts only if the release comes less than 0.25 s
    /// later.
    /// </summary>
    private float vremeKlika;
	private bool poceoRotate;
	/// <summary>
	/// Mouse position and model yaw captured when a drag starts; the drag in Update measures from
	/// these values.
	/// </summary>
	private Vector3 pocetnaPozMis;
	public Transform rotateTransform;

	private float pocetnaRotacija;

	/// <summary>
	/// Category index of the last category button tapped. A value of 2 sends arrow taps to the
	/// costume path; any other value sends them to the non-costume path with activeButtonIndex.
	/// </summary>
	private int aktivanIndeks;

    public ScreenShotKontroler screenShootKontroler;

    /// <summary>
    /// Each frame handles, in order, Escape, then a press or a release, then the drag rotation. A
    /// press records the time, the target and the press animation. A release checks for the same
    /// target within the time limit before dispatching the action.
    /// </summary>
    private void Update ()
	{
		// Escape exits only when no dialog is active.
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.dialogActive) {
			Exit ();
		}

		if (Input.GetMouseButtonDown (0)) {
			vremeKlika = Time.time;

			Ray ray1 = HUDCamera.ScreenPointToRay (Input.mousePosition);

			RaycastHit hit1;

			if (Physics.Raycast (ray1, out hit1)) {
                // On the select button, each of the first six children that is active gets the
                // press animation. Each call overwrites pom, so pom ends up holding the last
                // active child's name. The button needs at least six children.
                if(hit1.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);

                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);

                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);

                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);

                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);

                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
                }
                else
                { 
				    AnimacijaDugmeta(hit1.transform.name, 0);
                }

				Debug.Log (hit1.transform.name);

				// Drag rotation starts only on the background collider, and only in scene build
				// index 2.
				if (hit1.transform.name == "PozadinaCol" && SceneManager.GetActiveScene ().buildIndex == 2) {
					Debug.Log ("poceo rotate");
					pocetnaPozMis = Input.mousePosition;
					pocetnaRotacija = rotateTransform.localEulerAngles.y;
					poceoRotate = true;
				}

				// Records which known button was pressed. A later match on a name containing
				// DuggmeKategorije overrides it.
				if (hit1.transform == btn_Oci) {
					tempTransform = btn_Oci;
				}
				if (hit1.transform == btn_Krzna) {
					tempTransform = btn_Krzna;
				}
				if (hit1.transform == btn_Naocare) {
					tempTransform = btn_Naocare;
				}



				if (hit1.transform == btn3_Kostimi) {
					tempTransform = btn3_Kostimi;
				}
				if (hit1.transform == btn3_OutFiti) {
					tempTransform = btn3_OutFiti;
				}
				if (hit1.transform == btn3_KapeKose) {
					tempTransform = btn3_KapeKose;
				}
				if (hit1.transform == btn3_FacePaint) {
					tempTransform = btn3_FacePaint;
				}



				if (hit1.transform == btnLeft) {
					tempTransform = btnLeft;
				}
				if (hit1.transform == btnRight) {
					tempTransform = btnRight;
				}

				if (hit1.transform == btnSelect) {
					tempTransform = btnSelect;
				}
				if (hit1.transform == btnCoins) {
					tempTransform = btnCoins;
				}
				if (hit1.transform == btnDiamonds) {
					tempTransform = btnDiamonds;
				}
				if (hit1.transform == btnScreenshot) {
					tempTransform = btnScreenshot;
				}
				if (hit1.transform == btnExit) {
					tempTransform = btnExit;
				}
				if (hit1.transform == btnFriends) {
					tempTransform = btnFriends;
				}
				if (hit1.transform == btnManikir) {
					tempTransform = btnManikir;
				}



				if (hit1.transform.name.Contains ("DuggmeKategorije")) {
					tempTransform = hit1.transform;
				}


			}

		} else if (Input.GetMouseButtonUp (0)) {
			// A release always ends drag rotation, even when the ray hits nothing.
			poceoRotate = false;
			Ray ray1 = HUDCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit1;

			if (Physics.Raycast (ray1, out hit1)) {

                if (hit1.transform.name == "SelectButtons")
                {
                    // On release, AnimacijaDugmeta ignores its name argument and resets pom, so
                    // all six calls clear the same animator that was recorded at press.
                    AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(1).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(2).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(3).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(4).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(5).name, 1);

                }
                else
                {
                    AnimacijaDugmeta(hit1.transform.name, 1);
                }



                Debug.Log(" : " + hit1.transform);
				// Example: a press at 10.00 s and a release at 10.20 s on the same button counts
				// as a click. A release at 10.30 s is ignored, although the press animation is
				// still reset above.
				if ((hit1.transform == tempTransform) && Time.time - vremeKlika < 0.25f) {

					// Each category tap sets aktivanIndeks to that button's category index.
					// MenjaStajling runs only when zabranaKlika is false, and the eyes button
					// never triggers it.
					if (hit1.transform == btn_Oci) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 0;
						ClickOnNonCostumesButton (0, NextOrPrev.next);
					} else if (hit1.transform == btn_Krzna) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 1;
						ClickOnNonCostumesButton (1, NextOrPrev.next);
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btn_Naocare) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 4;
						ClickOnNonCostumesButton (4, NextOrPrev.next);
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btn3_Kostimi) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 2;
						ClickOnCostumesButton (2, NextOrPrev.next);
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btn3_OutFiti) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 3;
						ClickOnNonCostumesButton (3, NextOrPrev.next);
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btn3_KapeKose) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 5;
						ClickOnNonCostumesButton (5, NextOrPrev.next);
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btn3_FacePaint) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						aktivanIndeks = 6;
						ClickOnNonCostumesButton (6, NextOrPrev.next);
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btnLeft) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_PrevCostume);
						if (aktivanIndeks == 2) {
							ClickOnCostumesButton (aktivanIndeks, NextOrPrev.previous);

						} else {
							ClickOnNonCostumesButton (activeButtonIndex, NextOrPrev.previous);

						}
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btnRight) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_PrevCostume);
						if (aktivanIndeks == 2) {
							ClickOnCostumesButton (aktivanIndeks, NextOrPrev.next);

						} else {
							ClickOnNonCostumesButton (activeButtonIndex, NextOrPrev.next);

						}
						if (!Konstante.zabranaKlika) {
							animacije.MenjaStajling ();
						}
					} else if (hit1.transform == btnSelect) {
						ClickedSelectedButton ();
					} else if (hit1.transform == btnCoins) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);

						// Runs SetOnEnd and stores active data before opening the shop, and
						// shopIzDressUp records where the shop was opened from.
						logicScript.SetOnEnd ();
						logicScript.GetActiveData ();
						Konstante.shopIzDressUp = true;

						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaCoins ();

					} else if (hit1.transform == btnDiamonds) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);

						logicScript.SetOnEnd ();
						logicScript.GetActiveData ();
						Konstante.shopIzDressUp = true;

						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaDijamante ();

					} else if (hit1.transform == btnExit) {
						soundScript.PustiZvukInterface ((int)Konstante.ZvukoviInterface.btn_NextPrev);
						Exit ();
					} else if (hit1.transform == btnFriends) {
						// Sets the izDressUp flag and closes both kinds of bubbles before opening
						// the friends screen.
						FacebookEkranPrikazPrijatelja.izDressUp = true;
						Debug.Log ("FacebookEkranDugme AAAAA");
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UgasiSveBubblove ();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UgasiSveBubbloveZaSpavacu ();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliFacebookEkran ();

					} else if (hit1.transform == btnManikir) {
                        
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliManikir();
                    } else if (hit1.transform == btnScreenshot) {
						soundScript.PustiZvukInterface (1);
						UhvatiScreenshot ();
					} 

                    // An object whose name contains DuggmeKategorije plays sound 3 after any
                    // matched action.
                    if (hit1.transform.name.Contains("DuggmeKategorije"))
                    {
                        soundScript.PustiZvukInterface(3);
                    }
                }
			}

		}

		// Yaw equals the start angle minus the horizontal mouse travel, at 1 degree per pixel, and
		// x and z are kept. Example: starting at 30 and moving the mouse 50 px right gives 30 - 50
		// = -20.
		if (poceoRotate) {
			Vector3 trenutnaRot = rotateTransform.localEulerAngles;
			rotateTransform.localEulerAngles = new Vector3 (trenutnaRot.x, pocetnaRotacija - (Input.mousePosition.x - pocetnaPozMis.x), trenutnaRot.z);

		}
	}


	/// <summary>
	/// Joins every color into one log line, each entry prefixed by a space.
	/// </summary>
	private void PrintColorArray (Color[] colorsForMenu)
	{
		string fullList = string.Empty;
		for (int i = 0; i < colorsForMenu.Length; i++) {

			fullList = fullList + " " + colorsForMenu [i].ToString ();

		}
		Debug.Log ("lista boja je : " + fullList);

	}

	/// <summary>
	/// Resets the rotation, stops the dress-up sound, clears the costumes flag and stores active
	/// data before returning to the previous room. The Firebase check runs afterwards.
	/// </summary>
	void Exit ()
	{
		rotateTransform.localEulerAngles = Vector3.zero;


		soundScript.ZaustaviJedanZvuk ((int)Konstante.zvukovi.dress_up);

		logicScript.PodesiCostumesSelectedBool (false);

		logicScript.SetOnEnd ();
		logicScript.GetActiveData ();

		Konstante.dressUpSobaAktivna = false;

		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliPrethodnuSobu ();


		Konstante.dressUpSobaAktivna = false;



		if (jednomPosaljiNaFirebase) {
			IspitajIPosaljiNaFireBase ();
		}

	}

	/// <summary>
	/// Builds one entry per category from the PlayerPrefs key "characterActive" followed by the
	/// category index, falling back to the live active index, joining entries with '#' and
	/// appending the level. Example: three categories at 2, 0, 5 and level 7 give "2#0#5#7". It
	/// sends only when this differs from the last string stored under PoslatoNaFirebase; an
	/// unchanged outfit sends nothing and leaves the flag true.
	/// </summary>
	private void IspitajIPosaljiNaFireBase (){
		string outfitNiz = string.Empty;

		for (int i = 0; i < logicScript.catArray.Length; i++) {
			string pom1 = PlayerPrefs.GetInt ("characterActive" + i.ToString (), logicScript.getActiveElementIndex (i)).ToString ();
			outfitNiz = outfitNiz + pom1 + "#";
		}

		outfitNiz += Konstante.level.ToString(); 

		string vrednostOut = PlayerPrefs.GetString ("PoslatoNaFirebase", string.Empty);

		if( vrednostOut != outfitNiz ){

			jednomPosaljiNaFirebase = false;
			PlayerPrefs.SetString ("PoslatoNaFirebase", outfitNiz);

			FacebookSve.facebooksve.PosaljiNaFirebaseDresspUpPodatke (outfitNiz);
		}

	}

	public void UhvatiScreenshot ()
	{
        // Capture is done entirely by ScreenShotKontroler.
        screenShootKontroler.Slikaj();
    }

	/// <summary>
	/// With 0, stores the name and sets dugmePritisnuto true on that object's Animator. With any
	/// other value, it sets the flag false on the object named by pom and ignores arg.
	/// GameObject.Find matches only active objects by name, so objects that share a name resolve to
	/// whichever one is found first.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
}
