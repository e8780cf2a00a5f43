/*
 * Drives the touch interface of a decor screen: the player picks an item category, steps through
 * its elements, and selects, buys or unlocks the element on show. Update turns a press and release
 * on the same collider, seen through HUDCamera, into a call to ClickOnButton,
 * ClickedSelectedButton, a shop screen or Exit, while AnimacijaDugmeta toggles the pressed
 * button's Animator. Item data and ownership state live in logicScript; this class reads that
 * state to pick the select button's face and writes back purchases, selections and previews. Coins
 * and diamonds are read from Konstante and taken away through the CoinsKontroler on ControlCoins,
 * and dialogs and screen changes go through the KontrolaProtokaKrozEkrane on ControlFlow. Exit,
 * OnDisable, the coin and diamond buttons and the premium branch each call SetOnEnd and then
 * GetActiveData on logicScript before leaving.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using MobileSupport;

public class DecorDnevnaInterfejs : MonoBehaviour 
{
    /// <summary>
    /// Holds the categories, the current element per category and each element's state; nearly
    /// every method here reads its current category and element indices, so those must be valid
    /// before any click is handled.
    /// </summary>
    public DecorDnevna logicScript;

    /// <summary>
    /// The trailing numbers are not the indices sent on click: Update passes 0 for Kanvasi, 1 for
    /// Games, 2 for Pod, 3 for Zid and 4 for Tepih to ClickOnButton.
    /// </summary>
    public Transform btn_Zid_Dugme; //0
    public Transform btn_Pod_Dugme; //1
    public Transform btn_Tepih_Dugme; //2
    public Transform btn_Games_Dugme; //3
    public Transform btn_Kanvasi_Dugme; //4
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnCoins;
    public Transform btnDiamonds;
    /// <summary>
    /// Its GameObject is hidden together with forColoring by DeactivateColoringButtons.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;

    /// <summary>
    /// The button under the pointer at mouse down; a release acts only when it lands on this same
    /// transform, so sliding off a button cancels the click.
    /// </summary>
    Transform tempTransform = null;
    Transform animatingTransform = null;
    bool animButtonOn = false;



    [Space(10)]
    [Header("-------Interfejs------")]
    //ovo je stvar za control flow
    public Transform ControlFlow;
    /// <summary>
    /// Its CoinsKontroler performs every coin and diamond deduction in this class.
    /// </summary>
    public Transform ControlCoins;

    /// <summary>
    /// Indexed by category index, in the order of the list logicScript returns for unseen elements,
    /// so it needs at least as many entries as that list.
    /// </summary>
    public GameObject[] newItemBadges;
    /// <summary>
    /// Marker shown after ClickOnButton jumps to an unseen element; ClickOnButton,
    /// ClickedSelectedButton and the Selected face hide it again.
    /// </summary>
    public GameObject newItemDugme;



    public KontrolaZvuka soundScript;




    /// <summary>
    /// Rays for clicks are cast from this camera with Physics.Raycast, so each button needs a 3D
    /// collider.
    /// </summary>
    public Camera HUDCamera;

    public Transform kanvasi;
    public Transform konzole;
    public Transform dnevnaSoba3D;

    Vector3 pocetna1;
    Vector3 pocetna2;
    Vector3 pocetna3;

    /// <summary>
    /// One highlight object per category index; ButtonSetActive leaves exactly one of them on.
    /// </summary>
    public GameObject[] activeButtons;
    int activeButtonIndex = 0;

    /// <summary>
    /// Both text meshes always receive the same string through SetElementText.
    /// </summary>
    public TextMesh ElementName;
    public TextMesh ElementNameFront;

    bool firstTime = true; //da se oknjovi sve na pocetku kad se palti zbog interfejsa

    /// <summary>
    /// Name of the last object pressed; the release half of AnimacijaDugmeta works on this name,
    /// not on its argument.
    /// </summary>
    string pom=string.Empty;

    #region Start i Interfece
    void SetObjects()
    {
    }

    void ReturnObjects()
    {
    }
    #endregion

    #region Buying Items
	//Ovo je onaj kada je item vec
    public void BuyItem()
    {
        //ovde kupuj. NESTO
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina); //ovo menja trenutne koine
		// Called after the exchange dialog: it takes the player's whole current coin count plus
		// the diamond count ClickedSelectedButton stored in brojDijamantaZaTrade, then puts the
		// element into the timed TempBought state. For example, with 120 coins and a price of 300
		// it takes all 120 coins and 4 diamonds.
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);

        //pustaj neki free buy sound
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);

        //ovde signaliziraj da je zavrsio buying i da je TempBought i u logickom i u interfejsu
        logicScript.SetCurrentElementTempBought();

        //znaci prelazis u timer rezim
        SetSelectButton(SelectButtonType.Timer);

    }

    //ovo je kada padne current price na 0
    public void KupiItemSkuplje()
    {
        // Coins are enough: the element is paid, marked TempBought and then made active at once,
        // so the player gets the Selected face instead of the timer that a plain coin purchase
        // shows.
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            //pustaj neki free buy sound
            soundScript.PustiZvukInterface(8);

            //ovde kupuj. NESTO
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice()); //ovo menja trenutne koine


            //ovde signaliziraj da je item kupljen OUT
            logicScript.SetCurrentElementTempBought();

            //Logicki
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            // SetActiveProp is called first with the current category and element, then the
            // category's active data is stored, matching the order used wherever an element is
            // selected.
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());

            //Interfejs
            SetSelectButton(SelectButtonType.Selected);

            // Raised after every successful selection so other code can tell the decor changed.
            Konstante.promenioDecorSobe = true;

            // Closes whatever dialog led here, since this purchase can be triggered from one.
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else
        {
            //pustaj neki free buy sound
            soundScript.PustiZvukInterface(2);

            //Ali u buduce mora vratiti origitalne vrednosti, a tj. geto original data entry
            logicScript.SetOnEnd();

            //Greska i da levo desno crveno vod pise
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();

        }
    }

    //ovo je kada se odblokira item kada se povecava vreme
    public void IstekloVremeOtkljucajItem()
    {
        //signaliziraj u logici da je item ekvivalnetno kao da je kupljen
        logicScript.SetCurrentElementBought();

        //menjaj interfejs na Select
        SetSelectButton(SelectButtonType.Select);
    }
    #endregion

    //Ovo treba da bude izvedena iz Updatea kada se desi un action
    void ClickedSelectedButton()
    {
        // Acts on the select button according to the current element's state. The checks run in a
        // fixed order and only the first match acts: owned, premium without the full game, install
        // game, buyable, TempBought, locked. There is no branch for daily bonus or stones, so in
        // those states a click does nothing unless one of these checks also holds.
        newItemDugme.SetActive(false);

        // An owned element that can be selected; it is made active even if it already is, only the
        // sound differs.
        if (logicScript.IsCurrentElementSelect())
        {
            //UPDARI LOGICKI PROP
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

            //MISIJA
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                // Reports progress for a mission, passing the category index as the extra
                // argument.
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission34_Change_all_the_furniture_in_the_living_room_once, 1,logicScript.getCurrentCategoryIndex());
            }
        }

        else if (logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
        {
            // Premium element without the full game: the preview is reverted, the shop is flagged
            // as opened from here and the premium shop is shown.
            Debug.Log("Item je premium");
            soundScript.PustiZvukInterface(4);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            Konstante.shopIzDnevne = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            // The element's tipOtklj decides which install dialog opens: 1 for InstallGame1,
            // otherwise 2.
            soundScript.PustiZvukInterface(0);

            //Ovde je posebna stvar a to je da odredim da li je game1 ili game2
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
            // Enough coins: the price is taken and the element goes to TempBought with the timer
            // face instead of being selected.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                Debug.Log("kupio za koine");

                //pustaj neki free buy sound
                soundScript.PustiZvukInterface(8);

                //SELJ SE BYES
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice()); //ovo menja trenutne koine

                //ovde signaliziraj da je item kupljen OUT - Temp bought
                logicScript.SetCurrentElementTempBought();

                //Interfejs
                SetSelectButton(SelectButtonType.Timer);
            }
            else
            {
                // Only reached when the price exceeds the coins held, so the shortfall is always
                // at least 1.
                int missingCoins = logicScript.getCurrentElementPrice() - Konstante.brojKoina; //U rasponu od 0 do 
                // Converts the shortfall at 50 coins per diamond and rounds to a whole number: a
                // shortfall of 180 gives 3.6 and then 4 diamonds.
                float convertVrednost = missingCoins / 50f;  //koliko item kosta dijamanata
                convertVrednost = Mathf.RoundToInt(convertVrednost); // na cele broojeve

                if (missingCoins <= 50)
                {
                    // Keeps the cost at one diamond or more; a shortfall of 10 gives 0.2, which
                    // rounds to 0, and becomes 1 here.
                    convertVrednost = 1;    //ako je ostalo manje od 50 onda kosta 1 dijamant
                }


                //Ali u buduce mora vratiti origitalne vrednosti, a tj. geto original data entry
                logicScript.SetOnEnd();

                // The player needs strictly more diamonds than the cost, so with a cost of 4 a
                // player holding exactly 4 gets the not-enough dialog.
                if (Konstante.brojDijamanata > convertVrednost)
                {
                    // These two values are what BuyItem later spends once the exchange is
                    // accepted.
                    Konstante.brojKoinaKojiFaleDoCene = missingCoins;
                    Konstante.brojDijamantaZaTrade = (int)convertVrednost;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
                }
                else
                {
                    //Greska i da levo desno crveno vod pise
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
                }

            }
        }
        else if (logicScript.IsCurrentElementTempBought())
        {

            // TempBought element: paying its diamond price skips the wait, marks it bought and
            // makes it active; too few diamonds opens the diamond shop without reverting the
            // preview.
            if (logicScript.getCurrentElementPriceDimonds() <= Konstante.brojDijamanata)
            {
                Debug.Log("kupio za dijamante");

                //pustaj neki free buy sound
                soundScript.PustiZvukInterface(8);

                //SELJ SE BYES
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPriceDimonds());

                //ovde signaliziraj da je item vec kupljen ali sad dodatno kupljen jel ne!
                logicScript.SetCurrentElementBought();

                //Logicki
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());

                //interfejs
                SetSelectButton(SelectButtonType.Selected);

                Konstante.promenioDecorSobe = true;
            }
            else
            {
                //pustaj neki free buy sound
                soundScript.PustiZvukInterface(2);
                //dajesi shop
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
            }
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            // A locked element only plays a sound; the locked face set by
            // SetAppropriateSelectButton already shows the unlock level.
            Debug.Log("Zakljucan Upali Locked Unitil Level");

            soundScript.PustiZvukInterface(4);
        }
    }

    #region Enable i Disable

    /// <summary>
    /// Each time the screen turns on, badges are refreshed, category 3 is highlighted and the label
    /// and select face are rebuilt from logicScript's current element.
    /// </summary>
    void OnEnable()
    {
        SetObjects();

        CheckNewElements();

        // Only the highlight is set here; unlike ClickOnButton, this does not move logicScript to
        // category 3.
        ButtonSetActive(3);
        if (logicScript.ReturnIsColorableElement())
        {
            ActivateColoringButtons(3, NextOrPrev.next);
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
    /// Clears every badge, then lights one for each category whose unseen count is above zero and
    /// writes that count on it.
    /// </summary>
    public void CheckNewElements()
    {
        //Ovde se proverava svaka posebna kategorija i utvrdjuje se da li ima neki neviden element.

        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }

        // The list holds one count per category, indexed by category.
        List<int> unseenElements = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements(); //vraca kategoriju sa brojem neviddljivih za svaku kategoriju

        for (int i = 0; i < unseenElements.Count; i++)
        {
            if (unseenElements[i] > 0)
            {
                newItemBadges[i].SetActive(true);

                // The text goes to child 1 when it has a TextMesh, otherwise to child 0; reading
                // child 1 means every badge object must have at least two children.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = unseenElements[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = unseenElements[i].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Leaving the screen by any path reverts the previewed element to the stored active data and
    /// silences all sounds.
    /// </summary>
    void OnDisable()
    {
        ReturnObjects();


        //Preventivno vraca se na start. 
        logicScript.SetOnEnd();
        logicScript.GetActiveData();

        //stopira sve zvukove
        soundScript.ZaustaviSveZvuke();

    }

    /// <summary>
    /// Records a pressed button and turns on the animation flag.
    /// </summary>
    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    #endregion
    /// <summary>
    /// Each frame checks Escape and then either the press or the release of the primary mouse
    /// button; because the release branch is an else, a press and release in the same frame only
    /// handles the press.
    /// </summary>
    void Update()
    {
        // Escape is ignored while a dialog is open, so the dialog handles it instead of the screen
        // closing underneath.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive)
        {
            Exit();
        }


        #region Klik

        //ANUMACIJE POSLEDNJO

        if (Input.GetMouseButtonDown(0))
        {
            // Only the nearest collider under the pointer counts.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                //salje se string da bi se animiralo dugme
                //ANIMACIJE POSLEDNJI WAY - START
                if (hit.transform.name == "SelectButtons")
                {
                    // The select button shows one of its six children at a time; each active child
                    // is pressed, and pom ends up holding the last active one's name. btnSelect
                    // must have at least six children.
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
                    // Any other hit object is animated by its own name, whether or not it is one
                    // of the buttons below.
                    AnimacijaDugmeta(hit.transform.name, 0);
                }

                //ANIMACIJE POSLEDNJI WAY - END
                if (hit.transform == btn_Zid_Dugme)
                {
                    // Only the listed buttons are remembered; hitting anything else leaves
                    // tempTransform as it was.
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

                if (hit.transform == btn_Games_Dugme)
                {
                    tempTransform = btn_Games_Dugme;
                }

                if (hit.transform == btn_Kanvasi_Dugme)
                {
                    tempTransform = btn_Kanvasi_Dugme;
                }

                //MAli dugmici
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
            // Release half of a click: the press animation is undone, then the action runs if the
            // release hit the pressed button.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                //salje se string da bi se animiralo dugme
                //ANIMACIJE POSLEDNJI WAY - START

                if(hit.transform.name=="SelectButtons")
                {
                    // All six calls release the same object, the one named by pom at press time,
                    // since AnimacijaDugmeta ignores its name argument on release.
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

                ///ANIMACIJE POSLEDNJI WAY - END

                if (hit.transform == tempTransform)
                {
                    // Each category button plays a sound, moves logicScript to that category's
                    // next element, then shows or hides the colouring controls for the newly
                    // current element, which is why the check comes after ClickOnButton.
                    if (hit.transform == btn_Kanvasi_Dugme)
                    {
                        //pustaj zvuk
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

                    if (hit.transform == btn_Games_Dugme)
                    {
                        //pustaj zvuk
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

                    if (hit.transform == btn_Pod_Dugme)
                    {
                        //pustaj zvuk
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

                    if(hit.transform==btn_Tepih_Dugme)
                    {
                        //pustaj zvuk
                        soundScript.PustiZvukInterface(0);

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

                    if (hit.transform == btn_Zid_Dugme)
                    {
                        //pustaj zvuk
                        soundScript.PustiZvukInterface(0);

                        ClickOnButton(3, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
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


                    if (hit.transform == btnLeft)
                    {
                        //pustaj zvuk
                        soundScript.PustiZvukInterface(3);

                        // Left and right both pass category 0 to ClickOnButton, differing only in
                        // direction.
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

                    if (hit.transform == btnRight)
                    {
                        //pustaj zvuk
                        soundScript.PustiZvukInterface(3);

                        ClickOnButton(0, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }

                    if (hit.transform == btnSelect)
                    {
                        // Sound and effects for the select button are chosen inside
                        // ClickedSelectedButton according to the element's state.
                        ClickedSelectedButton();
                    }

                    if (hit.transform == btnCoins)
                    {
                        soundScript.PustiZvukInterface(0);
                        // The preview is reverted before the shop opens, and shopIzDnevne marks
                        // where the shop was opened from.
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzDnevne = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }

                    if (hit.transform == btnDiamonds)
                    {
                        //pustaj zvuk
                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzDnevne = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                    }

                    if (hit.transform == btnExit)
                    {
                        //PUSTAJ ZVUK
                        soundScript.PustiZvukInterface(0);
                        Exit();
                    }
                }
            }
        }

        #endregion


    }

    /// <summary>
    /// Reverts the preview, frees unreferenced assets, switches to the room screen and stops one
    /// looping sound.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        // Runs before the screen switch so assets held only by this screen's previews can be
        // freed.
        Resources.UnloadUnusedAssets();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuDnevnu();
        soundScript.ZaustaviJedanZvuk(71);
    }

    //BEVIOR!!
    #region Side functions

    enum NextOrPrev
    {
        next,
        previous
    }

    /// <summary>
    /// Switches to a category and steps to a neighbouring element. Other categories are reset and
    /// items made visible before stepping, so the step acts on the newly chosen category;
    /// afterwards the label, badges and select face are rebuilt from the new current element.
    /// </summary>
    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        //UNSEEN CARE
        newItemDugme.SetActive(false);

        logicScript.ResetOtherElements(buttonIndex); ///Logical Access

        ButtonSetActive(buttonIndex);  //Interface access

        logicScript.SetItemsVisible(); //Logical access

        if (nextOrPrev == NextOrPrev.next)
        {
            //UNSEEN CARE
                List<int> unseenElements = logicScript.getUnseenElements(buttonIndex);
                // Stepping forward prefers the next element not yet seen in this category and
                // shows the new-item marker; with none left it steps to the plain next element.
                if (unseenElements.Count > 0)
                {
                    logicScript.ViewNextUnseenElement(buttonIndex); ///Logical access

                    //UNSEEN CARE 
                    newItemDugme.SetActive(true);
                }
                else
                {
                    logicScript.ViewNextElement(buttonIndex); ///Logical Access
                }
        }
        else
        {
            // Stepping back never looks for unseen elements.
            logicScript.ViewPrevElement(buttonIndex); ///Logical Access
        }

        SetElementText(logicScript.GetCurrentElementName()); //Interface Access
        
        //ovde pozivam UnseenCheck, provera da li je u nekoj od kategorija viewed on false. I ako jeste da se primenjuje na list childrena
        CheckNewElements();

        // Must run after the step so the face matches the new current element.
        SetAppropriateSelectButton(); //Interface access
    }

    /// <summary>
    /// Turns off every highlight then turns on the chosen one; buttonIndex must be below
    /// activeButtons.Length or the array access throws.
    /// </summary>
    void ButtonSetActive(int buttonIndex)
    {
        //Deaktivira originale sve
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }

        //Aktivira original button
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;

    }

    /// <summary>
    /// Hides both colouring objects together.
    /// </summary>
    void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Colours the current element of the current category with the given colour index.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Pre nego sto se poziva ovo logicScript.ResetOtherElements(buttonIndex) mora proci... Ovo neccemo mozda da proverimo ovde.
    /// </summary>
    /// <param name="testCategoryIndex"></param>
    void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
    }

    void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
    }


    /// <summary>
    /// Writes the same label to both text meshes.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }

    /// <summary>
    /// Picks the select face from the current element's state. Earlier checks win, so a selected
    /// element shows Selected even if it also counts as locked, and here install game is tested
    /// before premium, the reverse of ClickedSelectedButton. If nothing matches, only a log line is
    /// written and the face stays as it was.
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
        else if (logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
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
        else
        {
            Debug.Log("Greska Decor Dnevna Interfejs");
        }
    }


    /// <summary>
    /// Local face list, translated one to one into SelectButtonInterface.SelectButtonType;
    /// LockedUntil maps to LockedUntilLevel.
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
    /// Activates the matching face on btnSelect; the LockedUntil and Buy faces also fill in their
    /// unlock level or price from logicScript.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            // A selected element no longer needs the new-item marker.
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            //u zagradi ide vrednost unlock levela za current element
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.DialyBonus)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
        }
        else if (selectButtType == SelectButtonType.GameStones)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
        }
        else if (selectButtType == SelectButtonType.InstallGame)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }
        else if (selectButtType == SelectButtonType.Buy)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
            // The shown price is read again from logicScript each time this face is set.
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
        }
        else if (selectButtType == SelectButtonType.Timer)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Timer);
        }
    }

    /// <summary>
    /// Joins the colours with a leading space before each and writes one log line.
    /// </summary>
    void PrintColorArray(Color[] colorsForMenu)
    {
        string stringic = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            stringic = stringic + " " + colorsForMenu[i].ToString();
        }

        Debug.Log("lista boja je : " + stringic);
    }




    /// <summary>
    /// Pressing (on equal to 0) stores the name in pom and sets the Animator bool dugmePritisnuto
    /// on that object; any other value clears the bool on the object stored in pom.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
     if (on == 0)
     {
        pom = arg;
        // GameObject.Find only finds active objects, so a button hidden between press and release
        // keeps its pressed state; the lookup runs up to three times per call.
        if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
     }
     else
     {
            // Before any press pom is empty, and then the release does nothing unless an active
            // object has that name.
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    #endregion

}
