/*
 * Manages the duplicate-stickers screen. Each time it is shown it reads the saved per-sticker
 * duplicate counts from the PlayerPrefsX key "duplicateStickers". It shows one tile for each
 * sticker with a count above zero, or the noMultiples object when there are none. Update does its
 * own press-and-release raycast clicking. A tile opens the sell dialog for that index, the sell
 * button trades one copy for coins by rarity, and the trade button spends five copies and plays
 * the chest and card sequence that reveals stickers flagged newestSticker. Every change to
 * duplicatesList is saved back before the album and the tiles are rebuilt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickersMultiples : MonoBehaviour
{
    public Transform StickersMain;
    public Transform DuplicatesParent;
    public GameObject noMultiples;
    public UnityEngine.UI.Text sellText;
    public xmlParserStickers xmlStickers;
    public SwitchScene switchScene;
    public GameObject mainInterface;
    public CoinsKontroler kontrolaNovcica;
    /// <summary>
    /// In-memory copy of the saved counts, where entry i belongs to sticker i of StickersList. It
    /// is refilled by SetUpDuplicates, and the sell and trade paths edit it and then save it.
    /// </summary>
    private List<int> duplicatesList = new List<int>();

    public GameObject clickDugme;

    public GameObject GotInATrade;
    public Transform GotInATradeStickersParent;
    public GameObject[] stickerPositions;
    public Animator chestAnimator;
    public Animator kartaCelaAnim;
    public Animator kartaSaMakazeAnim;
    public GameObject efekatPar;


    /// <summary>
    /// Runs on every showing: it re-arms the click button, hides a trade result left from an
    /// earlier visit and rebuilds the tiles.
    /// </summary>
    private void OnEnable()
    {
        clickDugme.SetActive(true);
        if (GotInATrade.activeInHierarchy)
        {
            GotInATrade.SetActive(false);
        }
        SetUpDuplicates();
    }

    void SetUpDuplicates()
    {
        int duplicateSum = 0;
        // The saved array can be shorter than StickersList, so the loop below guards with i <
        // Length. Tiles past the array's end but below Count are left in whatever state they
        // already had.
        int[] duplicatesIntArray = PlayerPrefsX.GetIntArray("duplicateStickers", 0, StickersMain.GetComponent<StickersMain>().StickersList.Count);
        duplicatesList.Clear();

        for(int i=0; i < duplicatesIntArray.Length; i++)
        {
            duplicatesList.Add(duplicatesIntArray[i]);
        }

        for (int i= 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            if (i < duplicatesIntArray.Length)
            {
                if (duplicatesIntArray[i] > 0)
                {
                    duplicateSum++;
                    // A tile is shown only when its count is above zero, and duplicateSum counts
                    // such stickers, not copies. Example: counts {0,3,1} give a sum of 2.
                    DuplicatesParent.GetChild(i).gameObject.SetActive(true);
                    // Child 1 of each tile carries the progress bar that is fed the copy count.
                    DuplicatesParent.GetChild(i).GetChild(1).GetComponent<PodesiBarMultiple>().PodesiProgress(duplicatesIntArray[i]);

                }
                else
                {
                    DuplicatesParent.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        // Tiles beyond the sticker count are always hidden. GetChild throws for an out-of-range
        // index, so DuplicatesParent needs at least StickersList.Count children.
        for(int i = StickersMain.GetComponent<StickersMain>().StickersList.Count; i< DuplicatesParent.childCount; i++)
        {
            DuplicatesParent.GetChild(i).gameObject.SetActive(false);
        }

        //dobijem broj duplikata i provera da li je jedan, dva ili vise od 3 duplikata
        int linesCount = 0;
        // linesCount is the sum divided by 3, rounded up. Example: 7 gives 7/3 = 2 plus 1 for the
        // remainder, so 3; 6 gives exactly 2. It is only logged.
        if(duplicateSum % 3 == 0)
        {
            linesCount = duplicateSum / 3;
        }
        else
        {
            linesCount = duplicateSum / 3 + 1;
        }

        Debug.Log("lines count : " + linesCount);

        List<int> raritiesOfDuplicates = new List<int>();
        for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            // Common maps to 0, Epic maps to 1, and every other type maps to 2.
            if( StickersMain.GetComponent<StickersMain>().StickersList[i].Type == global::StickersMain.StickerType.Common)
            {
                raritiesOfDuplicates.Add(0);
            }
            else if (StickersMain.GetComponent<StickersMain>().StickersList[i].Type == global::StickersMain.StickerType.Epic)
            {
                raritiesOfDuplicates.Add(1);
            }
            else
            {
                raritiesOfDuplicates.Add(2);
            }
        }

        // The "no multiples" object shows only when no checked sticker has a count above zero.
        if (duplicateSum == 0)
        {
            noMultiples.SetActive(true);
        }
        else
        {
            noMultiples.SetActive(false);
        }


    }

    /// <summary>
    /// The five copies are deducted and saved before anything is revealed. The caller enters only
    /// when the count is at least 5, so the count stays at zero or above. The stickers in the trade
    /// panel and the result positions are hidden so that the reveal starts empty;
    /// ContinueAnimations starts the reveal later.
    /// </summary>
    private void Sell5SameStickers(int index)
    {
        chestAnimator.SetBool("OtvoriKovcegPrviPut", true);

        for (int i = 0; i < stickerPositions.Length; i++)
        {
            stickerPositions[i].SetActive(false);
        }

        duplicatesList[index] -= 5;
        int[] duplicatesIntArray = duplicatesList.ToArray();
        PlayerPrefsX.SetIntArray("duplicateStickers", duplicatesIntArray);

        GotInATrade.SetActive(true);
        efekatPar.SetActive(false);
        for (int i=0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            GotInATradeStickersParent.GetChild(i).gameObject.SetActive(false);
        }

        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(12, 0.1f);
    }

    private void WonOneBag()
    {
        switchScene.DobioKesicu();
    }

    public void PlayAnimationsInGotInATrade()
    {
        // Coroutines started by string name are stopped by the same name, so calling this again
        // restarts the sequence instead of running two at once.
        StopCoroutine("AnimationsInGotInATrade");
        StartCoroutine("AnimationsInGotInATrade");

        // Cancels a pending TurnOnPositions from an earlier run, so old positions cannot appear
        // mid-sequence.
        StopCoroutine("TurnOnPositions");

    }

    /// <summary>
    /// After 0.5 s it turns on the first four result positions, so stickerPositions needs at least
    /// four entries.
    /// </summary>
    IEnumerator TurnOnPositions()
    {
        yield return new WaitForSeconds(0.5f);
        stickerPositions[0].SetActive(true);
        stickerPositions[1].SetActive(true);
        stickerPositions[2].SetActive(true);
        stickerPositions[3].SetActive(true);

        yield return null;
    }

    public void ContinueAnimations()
    {
        // Hiding the button keeps a second tap from restarting the sequence; OnEnable shows it
        // again.
        clickDugme.SetActive(false);
        PlayAnimationsInGotInATrade();
    }

    IEnumerator AnimationsInGotInATrade()
    {
        kartaSaMakazeAnim.SetTrigger("Odseci");
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(8, 1.0f);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(7, 2.2f);
        kartaCelaAnim.SetTrigger("otvaraSe");
        // The two sounds are scheduled with 1.0 s and 2.2 s delays and play while this 2 s wait
        // runs.
        yield return new WaitForSeconds(2.0f);
        kartaCelaAnim.SetTrigger("odlaziBre");

        efekatPar.SetActive(true);
        int counterPositions = 0;
        // InitializeAlbum(true) has to run before the loop, because the loop reads the
        // newestSticker flags right after it.
        StickersMain.GetComponent<StickersMain>().InitializeAlbum(true);
        //za svaki pronadjeni sticker u GotInATrade sejtuj da je on jedini vidljiv
        for (int i=0; i< StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            if (StickersMain.GetComponent<StickersMain>().StickersList[i].newestSticker)
            {
                GotInATradeStickersParent.GetChild(i).gameObject.SetActive(true);
                GotInATradeStickersParent.GetChild(i).transform.localPosition = new Vector3(-0.146f, -3.376f, 0.0f);

                bool novaSlicica = false;
                // Only the key's presence is checked, never its value. novaSlicica is therefore
                // true the first time a sticker index is revealed, and false every time after
                // that.
                if (!PlayerPrefs.HasKey("StickerPlaced" + i.ToString()))
                {
                    novaSlicica = true;
                    PlayerPrefs.SetString("StickerPlaced" + i.ToString(), "aaa");
                }

                // Each flagged sticker takes the next result position in list order, so more
                // flagged stickers than stickerPositions entries would index past the array.
                stickerPositions[counterPositions].GetComponent<OpenedStickerPositions>().SetPosition(StickersMain.GetComponent<StickersMain>().StickersList[i].Type,
                    StickersMain.GetComponent<StickersMain>().StickersList[i].StickerName, novaSlicica);
                counterPositions++;
            }
            else
            {
                GotInATradeStickersParent.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = StickersMain.GetComponent<StickersMain>().StickersList.Count; i < GotInATradeStickersParent.childCount; i++)
        {
            GotInATradeStickersParent.GetChild(i).gameObject.SetActive(false);
        }

        //SAMO FOR KOJA RADI ANIMACIJE
        int paramValue = 1;
        // Active stickers get "param" values 1, 2, 3… in child order. Example: if children 4 and 9
        // are active, they get 1 and 2.
        for (int i=0; i < GotInATradeStickersParent.childCount; i++)
        {
            if (GotInATradeStickersParent.GetChild(i).gameObject.activeInHierarchy)
            {
                GotInATradeStickersParent.GetChild(i).GetComponent<Animator>().SetInteger("param", paramValue);
                paramValue++;
            }
        }

        // Refreshes the tiles so that the five-copy deduction shows.
        SetUpDuplicates();

        StartCoroutine("TurnOnPositions");


        yield return null;
    }


    /// <summary>
    /// While this is true, tile taps in Update are ignored.
    /// </summary>
    bool aktivanSlajder;
    public void AktivanSlajder(bool arg)
    {
        if(arg == true)
        {
            aktivanSlajder = arg;
        }
        else
        {
            StopCoroutine("OdblokirajKlik");
            // A release clears the flag only after 0.1 s, so the mouse-up that ends a slider drag
            // is not read as a tile tap. Restarting the coroutine resets that delay.
            StartCoroutine("OdblokirajKlik");
        }
    }

    IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.1f);
        aktivanSlajder = false;
    }

    //moram da zapamtim koja je slicica dugme, objekat, last clicked index
    private int clickedDuplicateIndex = -1;
    public void ClickedDuplicate(int index)
    {
        Debug.Log("ClickedDuplicate : " + index.ToString());
        // Only the upper bound is checked. The index comes from the tile's child position, which
        // lines up with the list order.
        if(index < duplicatesList.Count)
        {
            clickedDuplicateIndex = index;

            OpenSellDialog();
        }
        else
        {
            Debug.Log(index.ToString() + " - slicica NE POSTOJI");
        }
    }

    public GameObject SellDialog;
    public Transform SellOneForCoinsButton;
    public Transform TradeAPackButton;
    public SpriteRenderer clickedDuplicateSprite;

    public TextMesh nameOfDuplicateSticker;
    public GameObject[] typesOfDuplicate;

    public GameObject tradeActiveGame;
    public GameObject tradeInactiveGame;
    public GameObject duplicatesInfoDialog;

    public void OpenSellDialog()
    {
        // clickedDuplicateIndex must already be set by ClickedDuplicate; its starting value of -1
        // would throw here.
        int ukupnoJednakihSlicica = duplicatesList[clickedDuplicateIndex];

        //PROVERA DA LI MOZE ZA 5 DIJAMANATA U NOVU SLICICU
        if (duplicatesList[clickedDuplicateIndex] > 4)
        {
            tradeActiveGame.SetActive(true);
            tradeInactiveGame.SetActive(false);
        }
        else
        {
            tradeActiveGame.SetActive(false);
            tradeInactiveGame.SetActive(true);
        }

        //prikazi duplu slicicu
        clickedDuplicateSprite.sprite = StickersMain.gameObject.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].stickerImage;


        //RAZMERE SPRITE-A ---------------------------------------------------------
        float myHeigth = clickedDuplicateSprite.bounds.size.y;
        // Scales the sprite so its world height becomes 1.7, starting from its current scaled
        // bounds. Example: a height of 3.4 gives divR 0.5, which halves the scale to a height of
        // 1.7, so opening the dialog again keeps the same size.
        float divR = 1.7f / myHeigth;
        Debug.Log("divR : " + divR.ToString());
        Vector3 resizeSticker = new Vector3(clickedDuplicateSprite.transform.localScale.x * divR, clickedDuplicateSprite.transform.localScale.y * divR, 1.0f);
        clickedDuplicateSprite.transform.localScale = resizeSticker;
        //-----------------------------------------------------------


        nameOfDuplicateSticker.text =
            StickersMain.gameObject.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].StickerName;

        Debug.Log("tip duplikata je: " + StickersMain.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].Type.ToString());
        int sticker_type = 0;
        // The enum value cast to int picks which typesOfDuplicate child shows and which price is
        // shown: 0 is 25, 1 is 40 and 2 is 80. These prices match those paid in
        // SellOneStickerForCoins.
        sticker_type = (int)StickersMain.gameObject.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].Type;

        for (int i = 0; i < typesOfDuplicate.Length; i++)
        {
            if (i == sticker_type)
            {
                typesOfDuplicate[i].SetActive(true);
            }
            else
            {
                typesOfDuplicate[i].SetActive(false);
            }
        }


        // Shows the copy count against the five needed to trade, for example "3/5".
        SellDialog.transform.GetChild(1).GetComponent<TextMesh>().text = ukupnoJednakihSlicica.ToString() + "/5";

        string secondTextLangName = xmlStickers.VratiMiTekst(17);

        ////////     PROVERA DA LI JE JEZIK ARAPSKI
        if (PlayerPrefs.GetString("jezik", "Engleski") != "Arapski")
          {
               if (sticker_type == 0)
               {
                    secondTextLangName = secondTextLangName.Replace("[10]", "25");
               }
               else if (sticker_type == 1)
               {
                    secondTextLangName = secondTextLangName.Replace("[10]", "40");
               }
               else if (sticker_type == 2)
               {
                    secondTextLangName = secondTextLangName.Replace("[10]", "80");
               }

          }
          else
          {
               if (sticker_type == 0)
               {
                    secondTextLangName = secondTextLangName.Replace("10", "25");
               }
               else if (sticker_type == 1)
               {
                    secondTextLangName = secondTextLangName.Replace("10", "40");
               }
               else if (sticker_type == 2)
               {
                    secondTextLangName = secondTextLangName.Replace("10", "80");
               }
          }

        sellText.text = secondTextLangName;
        Debug.Log("podesio slicicu na sell dijalogu | index sticker-a : " + clickedDuplicateIndex + " ukupno : " + ukupnoJednakihSlicica.ToString());
        SellDialog.SetActive(true);

    }
    public void SellOneStickerForCoins(int index)
    {
        // Does nothing at zero copies. Otherwise it decrements, saves and reinitialises the album,
        // in that order, before paying.
        if (duplicatesList[index] > 0)
        {
            duplicatesList[index]--;

            //UPISI U PLAYERPREFS I INICIJALIZUJ PON0VO ALBUM
            int[] duplicatesIntArray = duplicatesList.ToArray();
            PlayerPrefsX.SetIntArray("duplicateStickers", duplicatesIntArray);


            StickersMain.GetComponent<StickersMain>().InitializeAlbum(false);

            // The price is taken from clickedDuplicateIndex rather than index; Update, the only
            // caller here, passes that same value.
            int sticker_type = (int)StickersMain.gameObject.GetComponent<StickersMain>().StickersList[clickedDuplicateIndex].Type;
            if (sticker_type == 0)
            {
                kontrolaNovcica.PovecajBrojKoina(25);
            }
            else if (sticker_type == 1)
            {
                kontrolaNovcica.PovecajBrojKoina(40);
            }
            else if (sticker_type == 2)
            {
                kontrolaNovcica.PovecajBrojKoina(80);
            }

            // Rebuilds the tiles, so a sticker sold down to zero copies loses its tile.
            SetUpDuplicates();


            mainInterface.SetActive(false);

            Debug.Log("One Sticker Bum Sold, ba dum tsssss!!");
        }
    }



    Transform tempTransform;
    void Update()
    {
        // A press records what was under the pointer, and tempTransform is reset on each press so
        // an earlier hit cannot carry over.
        if (Input.GetMouseButtonDown(0))
        {
            tempTransform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit))
            {
                if (hit.transform != null)
                {
                    tempTransform = hit.transform;
                }
            }
        }

        // A click counts only when the release raycast hits the same transform as the press. This
        // needs colliders on the targets and a Camera.main.
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if(tempTransform != null)
                {
                    if( tempTransform == hit.transform)
                    {
                        //SET UP CLICK ON SOLO SELL BUTTONU
                        if (hit.transform == SellOneForCoinsButton)
                        {
                            SellOneStickerForCoins(clickedDuplicateIndex);
                            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
                            SellDialog.SetActive(false);

                            Debug.Log("SellOneForCoinsButton");
                        }
                        else if (hit.transform == TradeAPackButton)
                        {
                            // The trade button is ignored while the info dialog is open.
                            if (!duplicatesInfoDialog.activeInHierarchy)
                            {
                                // With five or more copies the trade runs; otherwise an error
                                // sound plays and the info dialog replaces the sell dialog.
                                if (duplicatesList[clickedDuplicateIndex] > 4)
                                {
                                    SellDialog.SetActive(false);
                                    Sell5SameStickers(clickedDuplicateIndex);
                                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(5, 0.2f);
                                }
                                else
                                {
                                    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                                    

                                    Debug.Log("NOT ENOUGH JEWELS");

                                    SellDialog.SetActive(false);
                                    duplicatesInfoDialog.SetActive(true);
                                    
                                }

                                
                            }
                        }
                        else if (hit.transform.name.Contains("MultiSticker (") && aktivanSlajder == false)
                        {
                            for(int i=0; i < DuplicatesParent.childCount; i++)
                            {
                                if (hit.transform == DuplicatesParent.GetChild(i))
                                {
                                    ClickedDuplicate(i);
                                    break;
                                }
                            }
                        }
                        
                    }
                }

            }

        }
    }



}
