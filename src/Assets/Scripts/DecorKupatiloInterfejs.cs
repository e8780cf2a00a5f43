/*
 * Runs the bathroom decoration screen's interface on top of the DecorKupatilo logic component,
 * which holds every category, element, ownership state and color. Update raycasts from HUDCamera.
 * A press records which button was hit and starts its press animation. The action only fires when
 * the release lands on that same button. Category and arrow buttons move the logic's current
 * element and then refresh the name text, new-item badges, select button and color menu. The
 * select button moves an element through the buy, temp-bought, bought and selected states,
 * charging coins or diamonds through CoinsKontroler and opening dialogs or shops through
 * KontrolaProtokaKrozEkrane. Enabling starts on the Walls highlight, and leaving calls SetOnEnd
 * then GetActiveData on the logic.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecorKupatiloInterfejs : MonoBehaviour
{
    /// <summary>
    /// Every piece of element state shown here is read from this component, and every purchase or
    /// selection is written back through it.
    /// </summary>
    public DecorKupatilo logicScript;

    private bool firstTime = true;

    /// <summary>
    /// Update compares the raycast hit transform with these references, so each must be the
    /// transform that carries the collider. btnSelect must also have at least six children, which
    /// stand for its display variants.
    /// </summary>
    public Transform btn_Zid_Dugme, btn_Pod_Dugme, btn_Tepih_Dugme, btn_Kade_Dugme, btn_Lavaboi_Dugme, btnLeft, btnRight, btnExit, btnSelect, btnCoins, btnDiamonds;

    /// <summary>
    /// Transform that holds the color picker component; it is shown and hidden together with
    /// forColoring.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;

    /// <summary>
    /// Button hit on the last press; a release triggers an action only when it hits this same
    /// transform.
    /// </summary>
    private Transform tempTransform;

    private Transform animatingTransform;
    private bool animButtonOn;

    /// <summary>
    /// Components are fetched with GetComponent at each use rather than cached.
    /// </summary>
    public Transform ControlFlow, ControlCoins;

    /// <summary>
    /// Indexed in step with the category list returned by
    /// GetCategoryIndecesAndElementsNumberForUnseenElements, so it needs at least as many entries
    /// as that list.
    /// </summary>
    public GameObject[] newItemBadges;
    /// <summary>
    /// Marker shown while the viewed element was reached through the unseen-elements path of
    /// ClickOnButton; selecting or switching hides it.
    /// </summary>
    public GameObject newItemDugme;

    /// <summary>
    /// Name of the object pressed last, kept so the release animation clears the same object the
    /// press started.
    /// </summary>
    private string pom = string.Empty;

    public KontrolaZvuka soundScript;

    public Camera HUDCamera;

    public Transform kupatiloSoba3D;
    public Transform izaKade1, izaKade2, izaKade3, izaKade4;
    
    public Transform kadeHolder, lavaboiHolder;

    /// <summary>
    /// One highlight object per category index; ButtonSetActive leaves exactly one of them on.
    /// </summary>
    public GameObject[] activeButtons;
    private int activeButtonIndex;
    
    /// <summary>
    /// Both text meshes always receive the same string through SetElementText.
    /// </summary>
    public TextMesh ElementName;
    public TextMesh ElementNameFront;

    void SetObjects()
    {
    }

    void ReturnObjects()
    {
    }
    
    /// <summary>
    /// Completes the coin-plus-diamond exchange. It passes the whole current coin balance to
    /// SmanjiBrojKoina and the diamond count that ClickedSelectedButton stored in
    /// Konstante.brojDijamantaZaTrade before opening the exchange dialog. Like a plain coin
    /// purchase, the element ends temp-bought with the Timer button, not equipped.
    /// </summary>
    public void BuyItem()
    {
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Cha_Ching_Money_Sound);
        logicScript.SetCurrentElementTempBought();
        SetSelectButton(SelectButtonType.Timer);
    }

    /// <summary>
    /// The screen opens with the Walls highlight, but the color menu, name and select button are
    /// built from whatever element the logic already has as current. Badges are refreshed first so
    /// the counts are current when the screen appears.
    /// </summary>
    void OnEnable()
    {
        SetObjects();
        CheckNewElements();
        ButtonSetActive((int)Konstante.HotelBathroomElement.Walls);

        if (logicScript.ReturnIsColorableElement())
        {
            ActivateColoringButtons((int)Konstante.HotelBathroomElement.Walls, NextOrPrev.next);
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
    /// Hides every badge, then shows badge i for each category whose unseen count is above zero and
    /// writes the count into the badge's second child text, or its first child if the second has
    /// none. Example: counts [0,3,0,1,0] show badges 1 and 3 with "3" and "1".
    /// </summary>
    public void CheckNewElements()
    {
        //ponistimo sve badge
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }

        //uzeli smo indexe svih kategorija koje imaju neviden sadrzaj
        List<int> categoryIndecesAndElementsNumberForUnseenElements = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        // Badges for categories with a count of zero stay hidden from the reset loop above.
        for (int i = 0; i < categoryIndecesAndElementsNumberForUnseenElements.Count; i++)
        {
            //sada proveravamo koji indexi u toj listi imaju vise od 0 neviden el. i za njih aktiviramo odgovarajuci badge
            if (categoryIndecesAndElementsNumberForUnseenElements[i] > 0)
            {
                //activiraj badge pod indexom, i brojem neviden elemenata

                newItemBadges[i].SetActive(true);

                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = categoryIndecesAndElementsNumberForUnseenElements[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = categoryIndecesAndElementsNumberForUnseenElements[i].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Full-price coin purchase that grants the element at once, with no temp-bought stage. It
    /// equips the element, marks the room decor as changed and closes open dialogs. A price equal
    /// to the balance is accepted. Otherwise it plays the error sound, calls SetOnEnd and shows the
    /// not-enough-coins dialog.
    /// </summary>
    public void KupiItemSkuplje()
    {
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Cha_Ching_Money_Sound);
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
            soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Error_sound);
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
    }

    /// <summary>
    /// Runs when a temp-bought element's wait is over. The element becomes owned and shows the
    /// Select button, but it is not equipped until the player selects it.
    /// </summary>
    public void IstekloVremeOtkljucajItem()
    {
        logicScript.SetCurrentElementBought();
        SetSelectButton(SelectButtonType.Select);
    }

    /// <summary>
    /// Handles the select button by checking the current element's state in this order: Select,
    /// Premium (only without the full game), InstallGame, Buyable, TempBought, Locked. Only the
    /// first match acts, and a state that matches none of them does nothing. The branch order
    /// decides which state wins when an element reports more than one.
    /// </summary>
    private void ClickedSelectedButton()
    {
        newItemDugme.SetActive(false);
        // An owned element is equipped even when it is already selected; that case only changes
        // the sound to the error sound.
        if (logicScript.IsCurrentElementSelect())
        {
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Error_sound);
            }
            else
            {
                soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
            }

            // SetActiveProp and then SetActiveDataForCategory, in the same order as the two
            // purchase paths that equip an element.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));

            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);

            // Global flag marking that the room's decor changed.
            Konstante.promenioDecorSobe = true;

            //mision check kaze da aktiviramo novi decor
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission78_Change_the_way_your_bathroom_looks_at_least_once, 1, 0);
            }
        }
        else if ((logicScript.IsCurrentElementPremium()) && !Konstante.fullGame)
        {
            Debug.Log("Item je premium");
            soundScript.PustiZvuk((int)KontrolaZvuka.Zvuk.ClickAppStore);
            // Same SetOnEnd then GetActiveData pair that Exit runs, done before leaving for the
            // premium shop; shopIzKupatila marks that the shop was opened from here.
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            Konstante.shopIzKupatila = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
            // if odgovarajuci tip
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
            // Paying coins leaves the element temp-bought with the Timer button. It becomes owned
            // later through IstekloVremeOtkljucajItem or by paying diamonds in the TempBought
            // branch.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                Debug.Log("kupio za koine");

                soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Cha_Ching_Money_Sound);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementTempBought();

                SetSelectButton(SelectButtonType.Timer);
            }
            else
            {
                // The missing coins are converted to diamonds at 50 coins each, rounded by
                // Mathf.RoundToInt, which returns the even number on .5. Example: price 420 and
                // balance 100 give 320 missing, 6.4, so 6 diamonds. 125 missing gives 2.5, so 2
                // diamonds.
                int tempPriceInCoins = logicScript.getCurrentElementPrice();
                int tempDifferenceCoins = tempPriceInCoins - Konstante.brojKoina;
                float tempPriceInDiamonds = (float)tempDifferenceCoins / 50f;
                tempPriceInDiamonds = Mathf.RoundToInt(tempPriceInDiamonds);
                // Any shortfall of 50 or fewer coins costs exactly 1 diamond, even when rounding
                // would give 0 or 1. Example: 20 missing gives 0.4, which rounds to 0 and is
                // raised to 1.
                if (tempDifferenceCoins <= 50)
                {
                    tempPriceInDiamonds = 1;
                }

                logicScript.SetOnEnd();

                // The comparison is strict, so holding exactly the diamond price opens the
                // not-enough-coins dialog instead of the exchange. Example: 6 diamonds against a
                // price of 6.
                if (Konstante.brojDijamanata > tempPriceInDiamonds)
                {
                    // BuyItem reads these values if the player confirms the exchange dialog.
                    Konstante.brojKoinaKojiFaleDoCene = tempDifferenceCoins;
                    Konstante.brojDijamantaZaTrade = (int)tempPriceInDiamonds;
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
            // A temp-bought element can be finished at once for its diamond price; a price equal
            // to the balance is accepted. Otherwise the diamond shop opens.
            if (logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata)
            {
                Debug.Log("kupio za dijamante");

                soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Cha_Ching_Money_Sound);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPriceDimonds());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));

                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);

                Konstante.promenioDecorSobe = true;
            }
            else
            {
                soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Error_sound);
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
            }
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            Debug.Log("Zakljucan Upali Locked Unitil Level");
            soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Bubble_Sound);
        }
    }

    /// <summary>
    /// Runs the same logic cleanup as Exit when the screen is disabled, so the logic's active data
    /// is restored however the screen is left.
    /// </summary>
    void OnDisable()
    {
        ReturnObjects();
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        soundScript.ZaustaviSveZvuke();
    }

    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is ignored while a dialog is open, so it does not close the screen from behind
        // the dialog.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive)
        {
            Exit();
        }

        // Press and release are in an if/else chain, so in a frame that has both only the press is
        // handled.
        if (Input.GetMouseButtonDown(0))
        {
            // Picking uses Physics.Raycast through HUDCamera, so every button needs a 3D collider
            // that this camera's rays can hit.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The select button's collider object is named "SelectButtons". Its animated parts
                // are its first six children, and only the active ones get the press animation.
                // Each call stores its name in pom, so the last active child is the one
                // remembered.
                if (hit.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);
                    }

                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);
                    }

                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);
                    }

                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);
                    }

                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);
                    }

                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
                    }
                }
                else
                {
                    // Any other hit object is animated by name. Objects without an Animator are
                    // skipped inside AnimacijaDugmeta.
                    AnimacijaDugmeta(hit.transform.name, 0);
                }
                

                // If the hit is none of these buttons, tempTransform keeps the value from an
                // earlier press.
                if (hit.transform == btn_Zid_Dugme)
                {
                    tempTransform = btn_Zid_Dugme;
                }
                if (hit.transform == btn_Pod_Dugme)
                {
                    tempTransform = btn_Pod_Dugme;
                }
                if (hit.transform == btn_Tepih_Dugme)
                {
                    tempTransform = btn_Tepih_Dugme;
                }
                if (hit.transform == btn_Kade_Dugme)
                {
                    tempTransform = btn_Kade_Dugme;
                }
                if (hit.transform == btn_Lavaboi_Dugme)
                {
                    tempTransform = btn_Lavaboi_Dugme;
                }
                if (hit.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }
                if (hit.transform == btnRight)
                {
                    tempTransform = btnRight;
                }
                if (hit.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }
                if (hit.transform == btnCoins)
                {
                    tempTransform = btnCoins;
                }
                if (hit.transform == btnDiamonds)
                {
                    tempTransform = btnDiamonds;
                }
                if (hit.transform == btnExit)
                {
                    tempTransform = btnExit;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name == "SelectButtons")
                {
                    // On release AnimacijaDugmeta ignores its name argument and clears the object
                    // stored in pom, so these six calls all act on that one object.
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
                // Requiring the same transform on press and release lets the player cancel a tap
                // by sliding off the button.
                if (hit.transform == tempTransform)
                {
                    // Each category button steps forward in its own category and then rebuilds or
                    // hides the color menu for the element that step made current.
                    if (hit.transform == btn_Lavaboi_Dugme)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Sinks, NextOrPrev.next);

                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons((int)Konstante.HotelBathroomElement.Sinks, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Kade_Dugme)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Bathtub, NextOrPrev.next);
                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons((int)Konstante.HotelBathroomElement.Bathtub, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Pod_Dugme)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Floors, NextOrPrev.next);
                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons((int)Konstante.HotelBathroomElement.Floors, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Tepih_Dugme)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Rugs, NextOrPrev.next);
                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons((int)Konstante.HotelBathroomElement.Rugs, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Zid_Dugme)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Walls, NextOrPrev.next);
                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons((int)Konstante.HotelBathroomElement.Walls, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    // The arrow buttons pass the Sinks category to ClickOnButton, so the reset,
                    // highlight and step use that index. The color menu is then built from the
                    // logic's current category index.
                    if (hit.transform == btnLeft)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Wooden_Button_Click);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Sinks, NextOrPrev.previous);

                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btnRight)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Wooden_Button_Click);
                        ClickOnButton((int)Konstante.HotelBathroomElement.Sinks, NextOrPrev.next);

                        //upali coloring menu
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    // No sound here, because ClickedSelectedButton picks its own sound for each
                    // state.
                    if (hit.transform == btnSelect)
                    {
                        ClickedSelectedButton();
                    }
                    // Both shop buttons run SetOnEnd then GetActiveData before switching screens,
                    // like Exit, and set shopIzKupatila to mark where the shop was opened from.
                    if (hit.transform == btnCoins)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzKupatila = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }
                    if (hit.transform == btnDiamonds)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzKupatila = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                    }
                    if (hit.transform == btnExit)
                    {
                        soundScript.PustiZvukInterface((int)KontrolaZvuka.InterfaceZvuk.Button_Click_Sound);
                        Exit();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Leaves for the bathroom room view. SetOnEnd then GetActiveData are called first on the
    /// logic, and unused assets are unloaded before the switch.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        Resources.UnloadUnusedAssets();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuKupatilo();
        soundScript.ZaustaviJedanZvuk((int)KontrolaZvuka.Zvuk.BathroomDecorOpen);
    }

    /// <summary>
    /// Moving next prefers unseen elements, and moving previous never does.
    /// </summary>
    private enum NextOrPrev { next, previous }
    /// <summary>
    /// Resets the other categories, makes items visible, highlights the category and steps its
    /// element. A forward step goes to the next unseen element while any remain, showing the
    /// new-item marker. After the step it refreshes the name, the badges (counts can drop once an
    /// element is viewed) and the select button.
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
    /// buttonIndex must be a valid index into activeButtons. All highlights are turned off first so
    /// that exactly one stays on.
    /// </summary>
    private void ButtonSetActive(int buttonIndex)
    {
        //ponisti sve od prosli put
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }

        //aktiviraj trenutno dugme
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }

    /// <summary>
    /// Hides the color picker and its companion object together, matching the pair that the
    /// activation methods turn on.
    /// </summary>
    private void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);

    }

    /// <summary>
    /// Applies colorIndex to the logic's current element in its current category.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Loads the element's palette and its current color index into the SliderClickerRotational
    /// component, then shows the picker. It does this for any palette size.
    /// </summary>
    private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int colorPaletteLength = 0;
        colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

        Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        
        coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }

    /// <summary>
    /// Makes the element current again in the logic. It shows the BojaDugmeMenjanjeBoja picker only
    /// when the palette has more than one color; otherwise it hides the color controls.
    /// </summary>
    private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        //postavi trenutni element kao current ponovo u storage
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        
        //aktiviraj odgovarajuce coloring butone
        int colorPaletteLength = 0;
        colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));

        if (colorPaletteLength > 1)
        {
            Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            //iskljuci sve button i texture od boja
            DeactivateColoringButtons();
        }
    }

    /// <summary>
    /// Writes the same name to both text meshes.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }

    /// <summary>
    /// Picks the select button by checking the current element's states in priority order; if none
    /// matches, the button keeps its previous look. Selected is checked before Locked and Select,
    /// so an equipped element always shows Selected.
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
        else if ((logicScript.IsCurrentElementPremium()) && !Konstante.fullGame)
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
    /// Local states are mapped one-to-one onto SelectButtonInterface's own enum. LockedUntil also
    /// writes the unlock level, Buy writes the coin price, and Selected hides the new-item marker.
    /// </summary>
    public enum SelectButtonType { Selected, LockedUntil, Select, Premium, Buy, DialyBonus, InstallGame, GameStones, Timer }
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            newItemDugme.SetActive(false);
        }
        else if ((selectButtType == SelectButtonType.LockedUntil))
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if ((selectButtType == SelectButtonType.DialyBonus))
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
        }
        else if ((selectButtType == SelectButtonType.GameStones))
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
        }
        else if ((selectButtType == SelectButtonType.InstallGame))
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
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

    /// <summary>
    /// Writes the palette to the debug log as one line of space-separated color values.
    /// </summary>
    private void PrintColorArray(Color[] colorsForMenu)
    {
        string s = string.Empty;

        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            s += " " + colorsForMenu[i].ToString();
        }

        Debug.Log("lista boja je : " + s);
    }

    /// <summary>
    /// When on is 0, stores the name and sets the Animator's "dugmePritisnuto" bool to true. Any
    /// other value clears the bool on the object named in pom, whatever arg is. GameObject.Find
    /// only returns active objects and takes the first with that name, so duplicate names or a
    /// hidden object skip the animation.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
}
