/*
 * Runs the bedroom decor picker screen and connects taps on its 3D buttons to the item state held
 * in logicScript. Update raycasts from HUDCamera and plays a press animation on mouse down, and
 * remembers the pressed button in tempTransform. On mouse up it acts only if the same button is
 * still under the pointer: category buttons step through a category, the arrows step back or
 * forward, and the select button runs buy or select logic based on the current element's state.
 * Coin, diamond and game flags are shared through static Konstante fields. After each change, the
 * select button, new-item badges, element name and color slider are refreshed from logicScript.
 * OnEnable starts on button 2, and OnDisable and Exit both finish with SetOnEnd followed by
 * GetActiveData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DecorSpavacaInterfejs : MonoBehaviour
{
	/// <summary>
	/// Every element and category query or change in this class goes through this component; the
	/// class stores no item data of its own.
	/// </summary>
	public DecorSpavaca logicScript;

	public Transform btn_Zid_Dugme;
	public Transform btn_Kreveti_Dugme;
	public Transform btn_Lampe_Dugme;
	public Transform btn_Posteljine_Dugme;
	public Transform btn_Slike_Dugme;
	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnExit;
	public Transform btnSelect;

	public Transform btnCoins;
	public Transform btnDiamonds;

	/// <summary>
	/// The SliderClickerRotational on this object receives the palette from
	/// ActivateColoringButtons, and it is shown and hidden together with forColoring.
	/// </summary>
	public Transform coloringScript;
	public GameObject forColoring;


	/// <summary>
	/// Button hit on mouse down. A release triggers an action only if it hits this same transform,
	/// so dragging off a button cancels it. A press on any other object leaves this field
	/// unchanged.
	/// </summary>
	private Transform tempTransform;
	private bool firstTime = true;

	private Transform animatingTransform;
	private bool animButtonOn;
	/// <summary>
	/// Name of the last object pressed. Releasing un-presses the object named here, not the object
	/// under the pointer at release.
	/// </summary>
	string pom = string.Empty;

	public Transform ControlFlow;
	public Transform ControlCoins;

	/// <summary>
	/// Indexed by category index, in the same order as the list from
	/// GetCategoryIndecesAndElementsNumberForUnseenElements, so that list must not be longer than
	/// this array.
	/// </summary>
	public GameObject[] newItemBadges;
	public GameObject newItemDugme;

	public KontrolaZvuka soundScript;
	public Camera HUDCamera;

	/// <summary>
	/// One highlight object per category button, using the same indices that Update passes to
	/// ClickOnButton.
	/// </summary>
	public GameObject[] activeButtons;
	int activeButtonIndex;

	public TextMesh ElementName;
	public TextMesh ElementNameFront;

	/// <summary>
	/// Mirrors SelectButtonInterface.SelectButtonType one to one, except that LockedUntil maps to
	/// LockedUntilLevel.
	/// </summary>
	public enum SelectButtonType
	{
		Selected,
		LockedUntil,
		Select,
		Premium,
		Buy,
		DialyBonus,
		InstallGame,
		GameStones,
		Timer
	}

	/// <summary>
	/// Spends the player's whole coin count (Konstante.brojKoina) plus the diamond count that
	/// ClickedSelectedButton's exchange branch stored in brojDijamantaZaTrade. It then leaves the
	/// element in the same temp-bought, Timer state as a plain coin purchase. The sound plays
	/// through the static KontrolaZvuka instance instead of soundScript.
	/// </summary>
	public void BuyItem()
	{
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);

		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);

		logicScript.SetCurrentElementTempBought();
		SetSelectButton(SelectButtonType.Timer);
	}

	/// <summary>
	/// The highlight and the coloring palette use category 2 explicitly, while the colorable check,
	/// element name and select button come from whatever element logicScript reports as current.
	/// </summary>
	void OnEnable()
	{
		CheckNewElements();

		ButtonSetActive(2);

		if (logicScript.ReturnIsColorableElement())
		{
			ActivateColoringButtons(2, NextOrPrev.next);
		}
		else
		{
			DeactivateColoringButtons();
		}

		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();

		soundScript.ZaustaviSveZvuke();
	}

	/// <summary>
	/// All badges are hidden first, so a category whose unseen count fell to zero loses its badge.
	/// Then each positive count is written as text. For example, the list [0, 3] leaves badge 0
	/// hidden and shows "3" on badge 1. Child 1 is checked before child 0, so every badge shown
	/// needs at least two children.
	/// </summary>
	public void CheckNewElements()
	{
		for (int i = 0; i < newItemBadges.Length; i++)
		{
			newItemBadges[i].gameObject.SetActive(false);
		}

		List<int> pom = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();

		for (int i = 0; i < pom.Count; i++)
		{
			if (pom[i] > 0)
			{
				newItemBadges[i].SetActive(true);
				if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
				{
					newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = pom[i].ToString();
				}
				else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
				{
					newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = pom[i].ToString();
				}
			}
		}
	}

	/// <summary>
	/// Coin purchase that makes the element owned and applied at once, with no timer. A price equal
	/// to the coin count is accepted. On success, open dialogs are closed; otherwise SetOnEnd runs
	/// and the not-enough-coins dialog opens.
	/// </summary>
	public void KupiItemSkuplje()
	{
		if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
		{
			soundScript.PustiZvukInterface(8);
			ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
			logicScript.SetCurrentElementBought();
			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);

			Konstante.promenioDecorSobe = true;

			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
		}
		else
		{
			soundScript.PustiZvukInterface(2);
			logicScript.SetOnEnd();
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
		}
	}

	/// <summary>
	/// Turns the current element into a bought one and shows Select, but does not apply it; the
	/// player still has to press Select.
	/// </summary>
	public void IstekloVremeOtkljucajItem()
	{
		logicScript.SetCurrentElementBought();
		SetSelectButton(SelectButtonType.Select);
	}

	/// <summary>
	/// Branches are tested in order and only the first match runs: owned/selectable, premium
	/// without the full game, install-game, buyable, temp-bought, then locked. This order differs
	/// from SetAppropriateSelectButton, so a change to one may need matching changes in the other.
	/// </summary>
	private void ClickedSelectedButton()
	{

		newItemDugme.SetActive(false);

		if (logicScript.IsCurrentElementSelect())
		{
		
			// An element that is already selected only gets a different sound; it is still
			// re-applied and counted for the mission.
			if (logicScript.IsCurrentElementSelected())
			{
				soundScript.PustiZvukInterface(2);
			}
			else
			{
				soundScript.PustiZvukInterface(0);
			}

			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);
			Konstante.promenioDecorSobe = true;

			// The mission controller is a static instance that can be absent, so the call is
			// guarded. The current category index is passed as the task argument.
			if (MisijeGlavnaKontrola.kontrolaMisija != null)
			{
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission73_Change_all_the_furniture_in_the_bedroom_at_least_once, 1, logicScript.getCurrentCategoryIndex());
			}
		}
		else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
		{
			Debug.Log("Item je premium");
			soundScript.PustiZvukInterface(2);
			logicScript.SetOnEnd();
			logicScript.GetActiveData();
			Konstante.shopIzSpavace = true;
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
		}
		else if (logicScript.IsCurrentElementForInstallGame())
		{
			soundScript.PustiZvukInterface(0);
			// Only InstallGame1 opens dialog 1; any other unlock type on an install-game element
			// opens dialog 2.
			if (logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(1);
			}
			else
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(2);
			}
		}
		else if (logicScript.IsCurrentElementBuyable())
		{
			if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
			{
				Debug.Log("kupio za koine");
				soundScript.PustiZvukInterface(8);
				ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
				logicScript.SetCurrentElementTempBought();
				SetSelectButton(SelectButtonType.Timer);
			}
			else
			{
				// Diamonds for the exchange equal the missing coins divided by 50, rounded. For
				// example, price 400 with 120 coins leaves 280 missing, 280 / 50 = 5.6, which
				// rounds to 6 diamonds. Mathf.RoundToInt rounds halves to even, so 125 missing
				// gives 2.5, which becomes 2.
				int nedostaje = logicScript.getCurrentElementPrice() - Konstante.brojKoina;

				float DijamantiZaMenjacncu = nedostaje / 50f;

				DijamantiZaMenjacncu = Mathf.RoundToInt(DijamantiZaMenjacncu);

				// Any shortfall up to 50 costs exactly one diamond. For example, 20 missing gives
				// 0.4, which rounds to 0 and is then forced to 1.
				if (nedostaje <= 50)
				{
					DijamantiZaMenjacncu = 1;
				}

				// Runs before either dialog opens, so the room state is finished whichever dialog
				// appears.
				logicScript.SetOnEnd();

				// Strictly greater: a player holding exactly the required diamonds, say 6 of 6,
				// gets the not-enough-coins dialog instead of the exchange. The shortfall and
				// diamond count are stored in Konstante for BuyItem to read.
				if (Konstante.brojDijamanata > DijamantiZaMenjacncu)
				{            
					Konstante.brojKoinaKojiFaleDoCene = nedostaje;
					Konstante.brojDijamantaZaTrade = (int)DijamantiZaMenjacncu;
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
				}
				else
				{
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
				}
			}
		}
		else if (logicScript.IsCurrentElementTempBought())
		{
			// A temp-bought element can be finished early by paying its diamond price; an equal
			// balance is enough. On success it is bought and applied, and otherwise the diamond
			// shop opens.
			if (logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata)
			{
				Debug.Log("kupio za dijamante");
				soundScript.PustiZvukInterface(8);
				ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPriceDimonds());
				logicScript.SetCurrentElementBought();
				logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
				logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
				SetSelectButton(SelectButtonType.Selected);

				Konstante.promenioDecorSobe = true;
			}
			else
			{
				soundScript.PustiZvukInterface(2);
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
			}
		}
		else if (logicScript.IsCurrentElementLocked())
		{
			Debug.Log("Zakljucan Upali Locked Unitil Level");
			soundScript.PustiZvukInterface(4);

		}

	}

	/// <summary>
	/// Same closing calls as Exit, so leaving the screen by being disabled also finishes the room
	/// state.
	/// </summary>
	void OnDisable()
	{
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		soundScript.ZaustaviSveZvuke();
	}

	void ProveriDecorMisije()
	{
		int index0 = logicScript.getActiveElementIndex(0);
		int index1 = logicScript.getActiveElementIndex(1);
		int index8 = logicScript.getActiveElementIndex(8);
	}


	private void ClickDown(Transform button)
	{
		animButtonOn = true;
		animatingTransform = button;
	}


	/// <summary>
	/// Escape exits only while Konstante.dialogActive is false, so it does not close the screen
	/// behind an open dialog.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive)
		{
			Exit();
		}


		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			//na pritisak samo
			if (Physics.Raycast(ray, out hit))
			{
				// The select button's visuals are its children, and the active ones among the
				// first six get the press animation. Each call overwrites pom, so pom ends up
				// holding the last active child's name. The button needs at least six children.
				if (hit.transform.name == "SelectButtons")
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
				    AnimacijaDugmeta(hit.transform.name, 0);
				}

				// Only these eleven buttons are recorded. A press on anything else still plays its
				// animation by name but changes nothing here.
				if (hit.transform == btn_Zid_Dugme)
					tempTransform = btn_Zid_Dugme;

				if (hit.transform == btn_Kreveti_Dugme)
					tempTransform = btn_Kreveti_Dugme;

				if (hit.transform == btn_Lampe_Dugme)
					tempTransform = btn_Lampe_Dugme;

				if (hit.transform == btn_Posteljine_Dugme)
					tempTransform = btn_Posteljine_Dugme;

				if (hit.transform == btn_Slike_Dugme)
					tempTransform = btn_Slike_Dugme;

				if (hit.transform == btnLeft)
					tempTransform = btnLeft;

				if (hit.transform == btnRight)
					tempTransform = btnRight;

				if (hit.transform == btnSelect)
					tempTransform = btnSelect;

				if (hit.transform == btnCoins)
					tempTransform = btnCoins;

				if (hit.transform == btnDiamonds)
					tempTransform = btnDiamonds;

				if (hit.transform == btnExit)
					tempTransform = btnExit;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;


			//na oslobadjanju samo
			if (Physics.Raycast(ray, out hit))
			{
				// All six calls pass 1, and AnimacijaDugmeta ignores the name when given 1, so
				// together they un-press only the object named in pom.
				if(hit.transform.name == "SelectButtons")
				{
				    AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
				    AnimacijaDugmeta(btnSelect.GetChild(1).name, 1);
				    AnimacijaDugmeta(btnSelect.GetChild(2).name, 1);
				    AnimacijaDugmeta(btnSelect.GetChild(3).name, 1);
				    AnimacijaDugmeta(btnSelect.GetChild(4).name, 1);
				    AnimacijaDugmeta(btnSelect.GetChild(5).name, 1);   
				}
				else
				{
				    AnimacijaDugmeta(hit.transform.name, 1);
				}

				if (hit.transform == tempTransform)
				{
					// Category indices passed to ClickOnButton are btn_Lampe_Dugme 0,
					// btn_Kreveti_Dugme 1, btn_Zid_Dugme 2, btn_Posteljine_Dugme 3 and
					// btn_Slike_Dugme 4. The coloring slider is rebuilt or hidden after each step,
					// depending on the element now shown.
					if (hit.transform == btn_Lampe_Dugme)
					{
						soundScript.PustiZvukInterface(0);
						ClickOnButton(0, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(0, NextOrPrev.next);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					if (hit.transform == btn_Kreveti_Dugme)
					{
						soundScript.PustiZvukInterface(0);
						ClickOnButton(1, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(1, NextOrPrev.next);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					if (hit.transform == btn_Zid_Dugme)
					{
						soundScript.PustiZvukInterface(0);
						ClickOnButton(2, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(2, NextOrPrev.next);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					if (hit.transform == btn_Posteljine_Dugme)
					{
						soundScript.PustiZvukInterface(0);
						ClickOnButton(3, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(3, NextOrPrev.next);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					if (hit.transform == btn_Slike_Dugme)
					{
						soundScript.PustiZvukInterface(0);
						DeactivateColoringButtons();

						ClickOnButton(4, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(4, NextOrPrev.next);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					// ClickOnButton receives category 0 here, so the highlight, ResetOtherElements
					// and the element step all use index 0. Coloring then uses the category
					// logicScript reports as current.
					if (hit.transform == btnLeft)
					{
						soundScript.PustiZvukInterface(3);
						ClickOnButton(0, NextOrPrev.previous);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					// Because this uses next, the right arrow shows unseen elements of category 0
					// first, just as a category button does.
					if (hit.transform == btnRight)
					{
						soundScript.PustiZvukInterface(3);
						ClickOnButton(0, NextOrPrev.next);
						if (logicScript.ReturnIsColorableElement())
						{
							ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
						}
						else
						{
							DeactivateColoringButtons();
						}
					}

					if (hit.transform == btnSelect)
					{
						ClickedSelectedButton();
					}

					// Before going to a shop, the room state is finished and
					// Konstante.shopIzSpavace is set, marking this screen as the shop's origin.
					if (hit.transform == btnCoins)
					{
						soundScript.PustiZvukInterface(0);
						logicScript.SetOnEnd();
						logicScript.GetActiveData();
						Konstante.shopIzSpavace = true;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
					}

					if (hit.transform == btnDiamonds)
					{
						soundScript.PustiZvukInterface(0);
						logicScript.SetOnEnd();
						logicScript.GetActiveData();
						Konstante.shopIzSpavace = true;
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
					}

					if (hit.transform == btnExit)
					{
						soundScript.PustiZvukInterface(0);
						Exit();
					}
				}
			}
		}
	}

	/// <summary>
	/// Finishes the room state first, then unloads unused assets, switches to the bedroom screen
	/// and stops sound 71.
	/// </summary>
	private void Exit()
	{
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		Resources.UnloadUnusedAssets();
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuSpavacu();
		soundScript.ZaustaviJedanZvuk(71);
	}

	private enum NextOrPrev
	{
		next, previous
	}

	/// <summary>
	/// Other categories are reset and items made visible before the step. Next shows an unseen
	/// element, along with newItemDugme, whenever the category still has unseen elements, and
	/// otherwise moves to the next element. Previous never gives unseen elements priority. The
	/// name, badges and select button are refreshed last, so they describe the element just shown.
	/// </summary>
	private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
	{
		logicScript.ResetOtherElements(buttonIndex);
		newItemDugme.SetActive(false);
		logicScript.SetItemsVisible();

		ButtonSetActive(buttonIndex);

		if (nextOrPrev == NextOrPrev.next)
		{
			if (logicScript.getUnseenElements(buttonIndex).Count > 0)
			{
				newItemDugme.SetActive(true);
				logicScript.ViewNextUnseenElement(buttonIndex);
			}

			else
			{
				logicScript.ViewNextElement(buttonIndex);
			}
		}
		else
		{
			logicScript.ViewPrevElement(buttonIndex);
		}

		SetElementText(logicScript.GetCurrentElementName());

		CheckNewElements();
		SetAppropriateSelectButton();
	}

	/// <summary>
	/// Hides every highlight and then shows one, so exactly one stays lit; buttonIndex must be
	/// below activeButtons.Length.
	/// </summary>
	private void ButtonSetActive(int buttonIndex)
	{
		for (int i = 0; i < activeButtons.Length; i++)
		{
		    activeButtons[i].SetActive(false);
		}

		activeButtons[buttonIndex].SetActive(true);
		activeButtonIndex = buttonIndex;
	}

	private void DeactivateColoringButtons()
	{
		coloringScript.gameObject.SetActive(false);
		forColoring.SetActive(false);
	}

	/// <summary>
	/// Applies colorIndex to the current element of logicScript's current category.
	/// </summary>
	public void ColorStuff(int colorIndex)
	{
		logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
	}
	

	/// <summary>
	/// Sends the element's palette and its current color index to the slider and shows it without
	/// checking how many colors the palette has.
	/// </summary>
	private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
	{
		int numberOfColors = 0;

		numberOfColors = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

		Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
		coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
		coloringScript.gameObject.SetActive(true);
		forColoring.SetActive(true);
	}


	private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
	{
		logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

		int numberOfColors = 0;
		numberOfColors = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));

		if (numberOfColors > 1)
		{
			Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
			coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive(true);
		}
		else
		{
			DeactivateColoringButtons();
		}
	}

	/// <summary>
	/// Writes both text meshes so the name and its front copy always match.
	/// </summary>
	public void SetElementText(string texttt)
	{
		ElementName.text = texttt;
		ElementNameFront.text = texttt;
	}

	/// <summary>
	/// Ordered by priority, and the first true check wins. For example, an element that is both
	/// selected and buyable shows Selected. If no check matches, the button keeps its previous
	/// state.
	/// </summary>
	public void SetAppropriateSelectButton()
	{
		if (logicScript.IsCurrentElementSelected())
		{
			SetSelectButton(SelectButtonType.Selected);
		}
		else if (logicScript.IsCurrentElementLocked())
		{
			SetSelectButton(SelectButtonType.LockedUntil);
		}
		else if (logicScript.IsCurrentElementSelect())
		{
			SetSelectButton(SelectButtonType.Select);
		}
		else if (logicScript.IsCurrentElementForDialyBonus())
		{
			SetSelectButton(SelectButtonType.DialyBonus);
		}
		else if (logicScript.IsCurrentElementForStones())
		{
			SetSelectButton(SelectButtonType.GameStones);
		}
		else if (logicScript.IsCurrentElementForInstallGame())
		{
			SetSelectButton(SelectButtonType.InstallGame);
		}
		else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
		{
			SetSelectButton(SelectButtonType.Premium);
		}
		else if (logicScript.IsCurrentElementBuyable())
		{
			SetSelectButton(SelectButtonType.Buy);
		}
		else if (logicScript.IsCurrentElementTempBought())
		{
			Debug.Log("kupljen ali se ceka vreme");
			SetSelectButton(SelectButtonType.Timer);
		}
	}

	/// <summary>
	/// Selected also hides the new-item marker, LockedUntil fills in the unlock level, and Buy
	/// fills in the coin price; the other types only switch the visual.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType)
	{
		if (selectButtType == SelectButtonType.Selected)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
			newItemDugme.SetActive(false);
		}
		else if (selectButtType == SelectButtonType.LockedUntil)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}
		else if (selectButtType == SelectButtonType.Select)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}
		else if (selectButtType == SelectButtonType.Premium)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}
		else if (selectButtType == SelectButtonType.DialyBonus)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
		}
		else if (selectButtType == SelectButtonType.InstallGame)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
		}
		else if (selectButtType == SelectButtonType.GameStones)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
		}
		else if (selectButtType == SelectButtonType.Buy)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
		else if (selectButtType == SelectButtonType.Timer)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Timer);
		}
	}

	private void PrintColorArray(Color[] colorsForMenu)
	{
		string pom = string.Empty;

		for (int i = 0; i < colorsForMenu.Length; i++)
		{
			pom += " " + colorsForMenu[i].ToString();
		}
		Debug.Log("lista boja je : " + pom);      
	}


	/// <summary>
	/// With 0, stores arg in pom and sets dugmePritisnuto to true on the object found by that name.
	/// With any other value, arg is ignored and the object named in pom is set back to false.
	/// Objects without an Animator are skipped. GameObject.Find looks only at active objects and
	/// returns the first match of a duplicated name.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		//0-down
		//1-up

		if (on == 0)
		{
			pom = arg;

			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}
		else
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}
}
