/*
 * Drives the kitchen decor screen, in which the player browses decor elements by category, pays
 * for them, selects them and recolors them. All element state comes from `logicScript`: category,
 * current element, prices, lock and purchase flags, and color palettes. Coins and diamonds go
 * through `ControlCoins`, and dialogs and screen changes go through `ControlFlow`. `Update`
 * raycasts through `HUDCamera` on mouse down and again on mouse up. A click only acts when both
 * rays hit the same button transform. Each category or arrow click then refreshes, in order, the
 * element name text, the unseen-item badges and the select button state. Entering the screen,
 * leaving it or opening a shop calls `SetOnEnd` and `GetActiveData` on `logicScript`, which
 * returns the room to its stored active data.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorKuhinjaInterfejs: MonoBehaviour 
{
	#region Public_Atributs
	/// <summary>
	/// Every element query and state change on this screen goes through this component, so it must
	/// be assigned before the object is enabled.
	/// </summary>
	public DecorKuhinja logicScript;
	
	/// <summary>
	/// The bottom category buttons do not map to category indices in declaration order: KuhElementi
	/// is 0, Frizideri 1, Prozor 2, Zid 3 and Stolnjak 4 (see the release branch of `Update`).
	/// </summary>
	public Transform btn_Zid_Dugme;
	public Transform btn_Prozor_Dugme;
	public Transform btn_Stolnjak_Dugme;
	public Transform btn_Frizideri_Dugme;
	public Transform btn_KuhElementi_Dugme;
	/// <summary>
	/// The arrow, exit, select and currency buttons are found by comparing their transforms with
	/// the raycast hit, so each needs a collider that the HUD camera ray can hit.
	/// </summary>
	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnExit;
	public Transform btnSelect;
	public Transform btnCoins;
	public Transform btnDiamonds;
	
	
	/// <summary>
	/// This object is shown and hidden with the coloring UI. The palette is handed to its
	/// `SliderClickerRotational` or `BojaDugmeMenjanjeBoja` component.
	/// </summary>
	public Transform coloringScript;
	public GameObject forColoring;
	
	#endregion
	
	#region private_atributs
	/// <summary>
	/// Holds the button hit on mouse down. On mouse up a button acts only if the release ray hits
	/// this same transform.
	/// </summary>
	private Transform tempTransform;
	private Transform animatingTransform;
	private bool animButtonOn = false;
	private bool firstTime = true;
	
	
	/// <summary>
	/// Must carry `KontrolaProtokaKrozEkrane`. Every dialog, shop and screen switch is requested
	/// through it.
	/// </summary>
	public Transform ControlFlow;
	/// <summary>
	/// Must carry `CoinsKontroler`, which deducts coins and diamonds after a purchase.
	/// </summary>
	public Transform ControlCoins;
	
	// reference na badzeve za novi item
	public GameObject[] newItemBadges;
	/// <summary>
	/// Shown when an unseen element is being displayed. It is hidden again on the next category
	/// click, on the select button and whenever the Selected state is set.
	/// </summary>
	public GameObject newItemDugme;
	/// <summary>
	/// Mirrors `SelectButtonInterface.SelectButtonType`. `SetSelectButton` translates each value,
	/// and `LockedUntil` becomes `LockedUntilLevel`.
	/// </summary>
	public enum SelectButtonType {Selected,LockedUntil,Select,Premium,Buy,DialyBonus, InstallGame, GameStones, Timer};
	
	/// <summary>
	/// Plays the numbered interface sounds. `BuyItem` uses the static `KontrolaZvuka.kontrolaZvuka`
	/// instead of this field.
	/// </summary>
	public KontrolaZvuka soundScript;
	
	#endregion
	
	// za Slidere u Sobicama
	public Camera HUDCamera;
	public Transform sto;
	public Transform kuhinjaSoba3D;
	
	/// <summary>
	/// Direction passed to `ClickOnButton`: next shows unseen elements first, previous steps
	/// backwards.
	/// </summary>
	private enum NextOrPrev{ next, previous};
	
	/// <summary>
	/// One highlight object per category index. `ButtonSetActive` keeps exactly one of them
	/// visible.
	/// </summary>
	public GameObject[] activeButtons;
	private int activeButtonIndex = 0;
	
	// text meshes for element names
	public TextMesh ElementName;
	/// <summary>
	/// `SetElementText` writes the same name into this mesh and into `ElementName`.
	/// </summary>
	public TextMesh ElementNameFront;
	
	
	
	#region SETOVANJE_POZICIJA_PRED_IZMENU
	/// <summary>
	/// Remembers the name of the object whose press animation started on mouse down. The release
	/// call resets this stored name, not the name it is given.
	/// </summary>
	private string pom = string.Empty;
	
	private void SetObjects()
	{
	}
	
	private void ReturnObjects()
	{
	}
	#endregion
	
	/// <summary>
	/// Completes the coin-for-diamond exchange set up in `ClickedSelectedButton`. It deducts the
	/// player's entire coin balance (`Konstante.brojKoina`) plus the diamond count stored in
	/// `Konstante.brojDijamantaZaTrade`, then puts the element into the temp-bought Timer state. It
	/// relies on both values having been set by that exchange branch.
	/// </summary>
	public void BuyItem()
	{
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);
		logicScript.SetCurrentElementTempBought();
		SetSelectButton(SelectButtonType.Timer);
	}
	
	#region OSNOVNE UNITY METODE 
	
	/// <summary>
	/// Opens on category 3, the Zid button. The highlight and the coloring panel both use index 3,
	/// while the name and select button reflect whatever element `logicScript` currently holds.
	/// </summary>
	private void OnEnable()
	{
		SetObjects();
		CheckNewElements();
		
		ButtonSetActive(3);
		if(logicScript.ReturnIsColorableElement())
		{
			ActivateColoringButtons(3, NextOrPrev.next);
		}
		else
		{
			DeactivateColoringButtons();
		}
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
		
		// Any sounds still playing from the previous screen are stopped on entry.
		soundScript.ZaustaviSveZvuke();
	}
	
	/// <summary>
	/// Hides every badge, then shows badge i for each category whose unseen count is above zero.
	/// For example, counts [0,2,0,0,1] show badges 1 and 4 with "2" and "1". The count is written
	/// to the `TextMesh` on child 1 if present, otherwise on child 0. Each badge needs at least two
	/// children, and `newItemBadges` must be at least as long as the returned list.
	/// </summary>
	public void CheckNewElements()
	{
		// disable all badges on enable.
		for(int i = 0; i < newItemBadges.Length; ++i)
		{
			newItemBadges[i].gameObject.SetActive(false);
		}
		
	
		// update badges according to number of unseen elements.
		List<int> numberOfUnseenElementsForCategory = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
		for(int i = 0; i < numberOfUnseenElementsForCategory.Count; ++i)
		{
			if(numberOfUnseenElementsForCategory[i] > 0)
			{
				newItemBadges[i].SetActive(true);
				if(newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
				{
					newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = numberOfUnseenElementsForCategory[i].ToString();
				}
				else
				{
					if(newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
					{
						newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = numberOfUnseenElementsForCategory[i].ToString();
						
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Buys the current element outright with coins, with no timer. When the price fits, it deducts
	/// coins, marks the element bought, applies it as the category's active prop, shows Selected,
	/// flags the decor as changed and closes open dialogs. Otherwise it plays sound 2, restores the
	/// stored state and opens the not-enough-coins dialog.
	/// </summary>
	public void KupiItemSkuplje()
	{
		if(logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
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
	/// When the temp-bought timer runs out, the element becomes bought and the button offers
	/// Select. The element is not applied automatically.
	/// </summary>
	public void IstekloVremeOtkljucajItem()
	{
		logicScript.SetCurrentElementBought();
		SetSelectButton(SelectButtonType.Select);
	}
	
	/// <summary>
	/// Acts on the current element's state. The first matching branch wins, in this order: select,
	/// premium (only outside the full game), install-game, buyable, temp-bought, locked. This order
	/// differs from the display priority in `SetAppropriateSelectButton`.
	/// </summary>
	private void ClickedSelectedButton()
	{
		newItemDugme.SetActive(false);
		// An element that is already selected also passes this check. It gets sound 2 instead of 0
		// and is re-applied.
		if(logicScript.IsCurrentElementSelect())
		{
			if(logicScript.IsCurrentElementSelected())
			{
				soundScript.PustiZvukInterface(2);
			}
			else
			{
				soundScript.PustiZvukInterface(0);
			}
			
			// Makes the element the visible prop and stores it as the category's active data, so
			// that `GetActiveData` on exit keeps it.
			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);
			Konstante.promenioDecorSobe = true;
			
			// Misije Baloni
			if(MisijeGlavnaKontrola.kontrolaMisija != null)
			{
				// Progress of 1 is reported toward the change-the-kitchen mission whenever an
				// element is applied here.
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission67_Change_the_way_your_kitchen_looks_at_least_once,1,0);
			}
			
	
		}
		else if(logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
		{
			Debug.Log("Item je premium");
			soundScript.PustiZvukInterface(4);
			// The stored room state is restored before the premium shop opens, so the previewed
			// element is not left in place. `shopIzKuhinje` records that the shop was opened from
			// this screen.
			logicScript.SetOnEnd();
			logicScript.GetActiveData();
			Konstante.shopIzKuhinje = true;
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
		}
		else if(logicScript.IsCurrentElementForInstallGame())
		{
		
			soundScript.PustiZvukInterface(0);
			// The element's `tipOtklj` picks which install dialog opens: 1 for `InstallGame1`, 2
			// for anything else.
			if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(1);
			}
			else
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(2);
			}
		}
		else if(logicScript.IsCurrentElementBuyable())
		{
			// Having enough coins only moves the element to temp-bought with a running timer.
			// Finishing it early is the diamond branch below.
			if(logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
			{
				Debug.Log("kupio za koine");
				soundScript.PustiZvukInterface(8);
				ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
				logicScript.SetCurrentElementTempBought();
				SetSelectButton(SelectButtonType.Timer);
			}
			else
			{
				int coinsNeeded = logicScript.getCurrentElementPrice();
				int amountLeftToBuy = coinsNeeded - Konstante.brojKoina;
				// Converts the missing coins to diamonds at 50 coins each, rounded. For example,
				// price 300 with 120 coins leaves 180 missing, 180/50 = 3.6, which rounds to 4
				// diamonds. Any shortfall of 50 or less costs exactly 1, even when rounding would
				// give 0.
				float  diamondPrice = (float)amountLeftToBuy/50f;
				diamondPrice = Mathf.RoundToInt(diamondPrice);
				if(amountLeftToBuy <= 50)
				{
					diamondPrice = 1;
				}
				logicScript.SetOnEnd();
				// The check is strictly greater, so a player holding exactly the diamond price
				// gets the not-enough-coins dialog instead of the exchange.
				if(Konstante.brojDijamanata > diamondPrice)
				{
					// These two values are stored for the exchange dialog and are later spent by
					// `BuyItem`.
					Konstante.brojKoinaKojiFaleDoCene = amountLeftToBuy;
					Konstante.brojDijamantaZaTrade = (int)diamondPrice;
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
				}
				else
				{
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
				}
			}
		}
		else if(logicScript.IsCurrentElementTempBought())
		{
			// Paying the element's diamond price skips the remaining timer and applies the element
			// at once. Without enough diamonds, the diamond shop opens.
			if(logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata)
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
		else if(logicScript.IsCurrentElementLocked())
		{
			Debug.Log("Zakljucan Upali Locked Unitil Level");
			soundScript.PustiZvukInterface(4);
		}
		
	}
	
	/// <summary>
	/// Leaving the screen by any route restores the stored active data, so any element that was
	/// only being previewed is dropped.
	/// </summary>
	private void OnDisable()
	{
		ReturnObjects();
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		soundScript.ZaustaviSveZvuke();
	}
	
	private void ClickDown(Transform button)
	{
		this.animButtonOn = true;
		this.animatingTransform = button;
	}

	/// <summary>
	/// Checks Escape first, and only when no dialog is open. The mouse-down branch starts the press
	/// animation and records `tempTransform`. The mouse-up branch ends the animation and acts only
	/// when the released button is the recorded one.
	/// </summary>
	private void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && Konstante.dialogActive == false)
		{
			Exit();
		}
		//Detektuj kada je button kliknut
		if (Input.GetMouseButtonDown (0)) 
		{
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{	
				// The select button is a collider named "SelectButtons" with six state children.
				// Each active child is animated, and `pom` ends up holding the name of the last
				// active one.
				if(hit.transform.name == "SelectButtons")
				{
					if(btnSelect.GetChild(0).gameObject.activeSelf)
						AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);
					if(btnSelect.GetChild(1).gameObject.activeSelf)
						AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);
					if(btnSelect.GetChild(2).gameObject.activeSelf)
						AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);
					if(btnSelect.GetChild(3).gameObject.activeSelf)
						AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);
					if(btnSelect.GetChild(4).gameObject.activeSelf)
						AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);
					if(btnSelect.GetChild(5).gameObject.activeSelf)
						AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
				}
				else
					AnimacijaDugmeta(hit.transform.name, 0);
				
				//------ Donje Dugmice -------//
				//Donji button 1
				if(hit.transform == btn_Zid_Dugme)
				{
					tempTransform = btn_Zid_Dugme;
				}
		
				//Donji button 2
				if(hit.transform == btn_Prozor_Dugme)
				{
					tempTransform = btn_Prozor_Dugme;
				}
		
				//Donji button 3
				if(hit.transform == btn_Stolnjak_Dugme)
				{
					tempTransform = btn_Stolnjak_Dugme;
				}
		
				//Donji button 4
				if(hit.transform == btn_Frizideri_Dugme)
				{
					tempTransform = btn_Frizideri_Dugme;
				}
		
				//Donji button 5
				if(hit.transform == btn_KuhElementi_Dugme)
				{
					tempTransform = btn_KuhElementi_Dugme;
				}
				
				//------ Donje Dugmice -------//
				
				//------ Ostala Dugmad -------//
				//Left Button
				if(hit.transform == btnLeft)
				{
					tempTransform = btnLeft;
				}
				
				//Right Button
				if(hit.transform == btnRight)
				{
					tempTransform = btnRight;
				}
				
				//Select Button
				if(hit.transform == btnSelect)
				{
					tempTransform = btnSelect;
				}
				//------ Ostala Dugmad -------//
				if(hit.transform == btnCoins)
				{
					tempTransform = btnCoins;
				}
				if(hit.transform == btnDiamonds)
				{
					tempTransform = btnDiamonds;
				}
				if(hit.transform == btnExit)
				{
					tempTransform = btnExit;
				}
			}
		}
		else
		{
			//Detektuj kada je button otkliknut
			if (Input.GetMouseButtonUp (0)) 
			{	
				Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit))
				{	
					if(hit.transform.name == "SelectButtons")
					{
						// All six children are reset on release, but `AnimacijaDugmeta` with 1
						// only affects the object named in `pom`, so the six calls repeat one
						// reset.
						AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
						AnimacijaDugmeta(btnSelect.GetChild(1).name, 1);
						AnimacijaDugmeta(btnSelect.GetChild(2).name, 1);
						AnimacijaDugmeta(btnSelect.GetChild(3).name, 1);
						AnimacijaDugmeta(btnSelect.GetChild(4).name, 1);
						AnimacijaDugmeta(btnSelect.GetChild(5).name, 1);
					}
					else
						AnimacijaDugmeta(hit.transform.name, 1);
					
					// A press that starts on one button and ends on another does nothing beyond
					// the animation.
					if(hit.transform == tempTransform)
					{
						//------ Donje Dugmice -------//
						//Donji button 5
						if(hit.transform == btn_KuhElementi_Dugme)
						{
							soundScript.PustiZvukInterface(0);
							ClickOnButton(0, NextOrPrev.next);
							if(logicScript.ReturnIsColorableElement())
							{
								ActivateColoringButtons(0, NextOrPrev.next);
							}
							else
							{
								DeactivateColoringButtons();
							}
						}
						//Donji button 4
						if(hit.transform == btn_Frizideri_Dugme)
						{
							soundScript.PustiZvukInterface(0);
							ClickOnButton(1, NextOrPrev.next);
							if(logicScript.ReturnIsColorableElement())
							{
								ActivateColoringButtons(1, NextOrPrev.next);
							}
							else
							{
								DeactivateColoringButtons();
							}
						}
				
						//Donji button 2
						if(hit.transform == btn_Prozor_Dugme)
						{
							soundScript.PustiZvukInterface(0);
							ClickOnButton(2, NextOrPrev.next);
							if(logicScript.ReturnIsColorableElement())
							{
								ActivateColoringButtons(2, NextOrPrev.next);
							}
							else
							{
								DeactivateColoringButtons();
							}
						}
				
						//Donji button 1
						if(hit.transform == btn_Zid_Dugme)
						{
							soundScript.PustiZvukInterface(0);
							ClickOnButton(3, NextOrPrev.next);
							if(logicScript.ReturnIsColorableElement())
							{
								Debug.Log("Element se boji");
								ActivateColoringButtons(3, NextOrPrev.next);
							}
							else
							{
								DeactivateColoringButtons();
								Debug.Log("Element se ne boji");
							}
						}
				
						//Donji button 3
						if(hit.transform == btn_Stolnjak_Dugme)
						{
							soundScript.PustiZvukInterface(0);
							ClickOnButton(4, NextOrPrev.next);
							if(logicScript.ReturnIsColorableElement())
							{
								ActivateColoringButtons(4, NextOrPrev.next);
							}
							else
							{
								DeactivateColoringButtons();
							}
						}
						//------ Donje Dugmice -------//
						
						//------ Ostala Dugmad -------//
						//Left Button
						if(hit.transform == btnLeft)
						{
							// The arrows play sound 3. Their coloring panel uses the category
							// index that `logicScript` reports after the step.
							soundScript.PustiZvukInterface(3);
							ClickOnButton(0, NextOrPrev.previous);
							if(logicScript.ReturnIsColorableElement())
							{
								ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
							}
							else
							{
								DeactivateColoringButtons();
							}
						}
				
						//Right Button
						if(hit.transform == btnRight)
						{
							soundScript.PustiZvukInterface(3);
							ClickOnButton(0, NextOrPrev.next);
							
							if(logicScript.ReturnIsColorableElement())
							{
								ActivateColoringButtons(logicScript.getCurrentCategoryIndex(),NextOrPrev.previous);
							}
							else
							{
								DeactivateColoringButtons();
							}
						}
				
						//Select Button
						if(hit.transform == btnSelect)
						{
							// All purchase, selection and unlock handling for the select button
							// lives in `ClickedSelectedButton`.
							ClickedSelectedButton();
						}
						
						if(hit.transform == btnCoins)
						{
							soundScript.PustiZvukInterface(0);
							// The stored room state is restored before the shop opens, the same as
							// in the premium branch.
							logicScript.SetOnEnd();
							logicScript.GetActiveData();
							Konstante.shopIzKuhinje = true;
							ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
						}
						
						if(hit.transform == btnDiamonds)
						{
							soundScript.PustiZvukInterface(0);
							logicScript.SetOnEnd();
							logicScript.GetActiveData();
							Konstante.shopIzKuhinje = true;
							ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
						}
						
						//Exit Button
						if(hit.transform == btnExit)
						{
							soundScript.PustiZvukInterface(0);
							
							Exit();
						}
						//------ Ostala Dugmad -------//
					}
				}
			}
		}
	}
	/// <summary>
	/// Restores the stored room state, returns to the kitchen room screen and stops sound 71.
	/// Escape and the exit button both end up here.
	/// </summary>
	private void Exit()
	{
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuKuhinju();	
		soundScript.ZaustaviJedanZvuk(71);
	}
	#endregion
	
	
	
	/// <summary>
	/// Order matters here. Other elements are reset and marketing items made visible before the
	/// highlight moves. Next shows an unseen element first, if the category has one, and then
	/// displays the new-item marker. Otherwise it advances normally, and previous steps backwards.
	/// The badges are recounted after the element is shown, so the counts reflect whatever that
	/// step changed.
	/// </summary>
	private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
	{
		newItemDugme.SetActive(false);
		// Set Old element active to false
		// use standard click, not visible and not seen
		logicScript.ResetOtherElements(buttonIndex);
		
		
		
		
		// set items visible - marketing objects.
		logicScript.SetItemsVisible();
		
		
		ButtonSetActive(buttonIndex);
		
		if(nextOrPrev == NextOrPrev.next)
		{
			if(logicScript.getUnseenElements(buttonIndex).Count > 0)
			{
				// make element beeing shown
				logicScript.ViewNextUnseenElement(buttonIndex);
				newItemDugme.SetActive(true);
				
			}
			else
			{
				// make element beeing shown
				logicScript.ViewNextElement(buttonIndex);
			}
		}
		else
		{
			logicScript.ViewPrevElement(buttonIndex);
		}
		
		
		// set text.
		SetElementText(logicScript.GetCurrentElementName());
		// sets unseen badges numbers.
		CheckNewElements();
		SetAppropriateSelectButton();
	
	}
	
	
	/// <summary>
	/// `buttonIndex` must be a valid index into `activeButtons`. All highlights are hidden first so
	/// that exactly one stays visible.
	/// </summary>
	private void ButtonSetActive(int buttonIndex)
	{
		// for all active buttons
		for(int i = 0; i < activeButtons.Length; ++i)
		{
			// they are seperate se set them active to false, and activate only the wanted one with a new index.
			activeButtons[i].SetActive(false);
		}
		
		// activate only the button with the index
		activeButtons[buttonIndex].SetActive(true);
		// update activeButtonIndex Parametar
		activeButtonIndex = buttonIndex;
	}
	
	
	/// <summary>
	/// Hides the coloring component's object and the separate `forColoring` object together.
	/// </summary>
	private void DeactivateColoringButtons()
	{
		coloringScript.gameObject.SetActive(false);
		forColoring.SetActive(false);
	}
	
	// colorElement specific element based on index. (color index)
	public void ColorStuff(int colorIndex)
	{
		// Applies the chosen palette entry to the current element of the current category.
		logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()),colorIndex);
	}
	
	/// <summary>
	/// Reads the palette and the currently applied color index for the category's current element,
	/// passes both to `SliderClickerRotational`, and then shows the panel. The panel is shown
	/// whatever the palette length.
	/// </summary>
	private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
	{
		int currentColorPaletteLength = 0;
		currentColorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);
		Color[] entryColors = logicScript.getColorsForElement(
		                                       testCategoryIndex,
		                                       logicScript.getCurrentElementIndex(testCategoryIndex));
		
			coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(
			                                           entryColors,
			                                           logicScript.getCurrentColorIndex(
			                                           													testCategoryIndex,
			                                           													logicScript.getCurrentElementIndex(testCategoryIndex))
			                                           );
			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive(true);
			
	}
	
	/// <summary>
	/// Shows the element first so that it is live before its colors are read. The
	/// `BojaDugmeMenjanjeBoja` panel appears only when the palette has more than one color;
	/// otherwise the coloring UI is hidden.
	/// </summary>
	private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
	{
		// added to be sure that when turning on current associated element is live.
		logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
		
		
		
		int currentColorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
		
		if(currentColorPaletteLength > 1)
		{
			Color[] entryColors = logicScript.getColorsForElement(
		                                           testCategoryIndex,
		                                           logicScript.getCurrentElementIndex(testCategoryIndex));
			
			coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(
		                                               entryColors,
		                                               logicScript.getCurrentColorIndex(
		                                           													testCategoryIndex,
		                                           													logicScript.getCurrentElementIndex(testCategoryIndex))
		                                           );
			coloringScript.gameObject.SetActive(true);
			forColoring.SetActive(true);
		}
		else
		{
			DeactivateColoringButtons();
		}
			
	}
	
	/// <summary>
	/// Both text meshes always receive the same string.
	/// </summary>
	public void SetElementText(string texttt)
	{
		ElementName.text = texttt;
		ElementNameFront.text = texttt;	
	}
	
	/// <summary>
	/// Picks the displayed state in priority order: selected, locked, select, daily bonus, stones,
	/// install-game, premium (only outside the full game), buy, and finally timer. If none matches,
	/// the error is logged and the button keeps its previous state.
	/// </summary>
	public void SetAppropriateSelectButton()
	{
		if(logicScript.IsCurrentElementSelected())
		{
			SetSelectButton(SelectButtonType.Selected);
		}
		else if(logicScript.IsCurrentElementLocked())
		{
			SetSelectButton(SelectButtonType.LockedUntil);
		}
		else if(logicScript.IsCurrentElementSelect())
		{
			SetSelectButton(SelectButtonType.Select);
		}
		else if(logicScript.IsCurrentElementForDialyBonus())
		{
			SetSelectButton(SelectButtonType.DialyBonus);
		}
		else if(logicScript.IsCurrentElementForStones())
		{
			SetSelectButton(SelectButtonType.GameStones);
		}
		else if(logicScript.IsCurrentElementForInstallGame())
		{
			SetSelectButton(SelectButtonType.InstallGame);
		}
		else if(logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
		{
			SetSelectButton(SelectButtonType.Premium);
		}
		else if(logicScript.IsCurrentElementBuyable() == true)
		{
			SetSelectButton(SelectButtonType.Buy);
		}
		else if(logicScript.IsCurrentElementTempBought())
		{
			Debug.Log("kupljen ali se ceka vreme");	
			SetSelectButton(SelectButtonType.Timer);	
		}
		else
		{
			Debug.Log("Greska Decor Dnevna Interfejs");
		}
	}
	
	/// <summary>
	/// Forwards the state to `SelectButtonInterface`. LockedUntil also writes the unlock level, Buy
	/// also writes the coin price, and Selected also hides the new-item marker.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType)
	{
		if(selectButtType == SelectButtonType.Selected)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
			newItemDugme.SetActive(false);
		}
		else if(selectButtType == SelectButtonType.LockedUntil)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
		}
		else if(selectButtType == SelectButtonType.Select)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}
		else if(selectButtType == SelectButtonType.DialyBonus)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
		}
		else if(selectButtType == SelectButtonType.GameStones)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
		}
		else if(selectButtType == SelectButtonType.InstallGame)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
		}
		else if(selectButtType == SelectButtonType.Premium)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}
		else if(selectButtType == SelectButtonType.Buy)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
		else if(selectButtType == SelectButtonType.Timer)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Timer);
		}
	}
	
	/// <summary>
	/// Debug helper that logs all colors of a palette on one line, separated by spaces.
	/// </summary>
	void PrintColorArray(Color[] colorsForMenu)
	{
		string str = string.Empty;
		for(int i = 0; i < colorsForMenu.Length; ++i)
		{
			str = str + " " + colorsForMenu[i].ToString();
		}
		Debug.Log("lista boja je : " + str);
	}
	
	/// <summary>
	/// `on` 0 presses and any other value releases. The release acts on the name stored in `pom` by
	/// the last press. `GameObject.Find` matches by name among active objects, so buttons need
	/// unique names and an `Animator` with a "dugmePritisnuto" bool to animate.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)	
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
}
