/*
 * Drives the sticker album screen. It keeps the stock of unopened sticker bags in PlayerPrefs and
 * routes every left click through one raycast in Update. That click handling opens and closes
 * panels, buys bags with diamonds and steps through a first-run tutorial, while the Escape key
 * closes the topmost open panel. OnEnable has to run first: it decides whether the tutorial shows,
 * refreshes the bag counter and, in build index 1, wipes sticker progress and returns to scene 0.
 * The bag count key "NeotvoreniStikeri" is read with a default of 1 and rewritten by every path
 * that opens, grants or buys bags, and each of those paths then refreshes the counter badge and
 * the video notice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Transform fields are compared by reference against the transform reported by the release
/// raycast in Update. Each one must therefore point at the object the ray actually reports, not at
/// a parent or child of it.
/// </summary>
public class SwitchScene : MonoBehaviour
{
    /// <summary>
    /// Shows the unopened bag count. Its parent object is the badge, which is hidden when the count
    /// is 0 and shown otherwise.
    /// </summary>
    public TextMesh numberOfBagsText;
    /// <summary>
    /// Activated only when no bags remain, nijeGledaoDanasVideo is still true and
    /// Konstante.imaVideoReklame is true. Any path that leaves at least one bag hides it.
    /// </summary>
    public GameObject videoNotif;

    /// <summary>
    /// Reassigned on every OnEnable from the presence of the "StickersTutorialCompleted" key. Being
    /// static, it keeps its value across scene loads in between.
    /// </summary>
    public static bool tutorialActive = false;
    /// <summary>
    /// Static, so it starts true once per process run and is not reset by reloading scenes. Within
    /// this class only OdgledaoVideoZaJaja clears it, which stops the video offer from reappearing
    /// for the rest of the run.
    /// </summary>
    public static bool nijeGledaoDanasVideo = true;

    /// <summary>
    /// Several handlers below accept more than one of these buttons. For example, the three
    /// page-info close buttons share one branch, ButtonCloseTutorial2 shares the open-bag branch,
    /// and the three claim-reward buttons share one.
    /// </summary>
    public Transform ButtonCloseMain;
    public Transform ButtonOpenBag;
    public Transform ButtonDeletePP;
    public Transform ButtonOpenAlbum;
    public Transform ButtonOpenMultiples;
    public Transform ButtonOpenPageInfo;
    public Transform ButtonClosePageInfo;
    public Transform ButtonClosePageInfo2;
    public Transform ButtonClosePageInfo3;
    public Transform ButtonOpenShop;
    public Transform ButtonCloseAlbum;
    public Transform ButtonCloseMultiples;
    public Transform ButtonCloseShop;
    public Transform ButtonCloseTradedFor;
    public Transform ButtonShowTradedFor;
    public Transform ButtonCloseOpenedBagScreen;
    public Transform ButtonCloseOpenedBagEmptyScreen;
    public Transform ButtonCloseOpenedBagVideoScreen;
    public Transform ButtonWatchVideo;
    public Transform ClaimRewardButton;
    public Transform ClaimRewardButton2;
    public Transform ClaimRewardButton3;
    public Transform ButtonCloseTutorial1;
    public Transform ButtonCloseTutorial2;
    public Transform ButtonCloseTutorial3;
    public Transform ButtonCloseTutorial4;
    public Transform ButtonCloseTutorial5;
    public Transform ButtonShopBags1;
    public Transform ButtonShopBags2;
    public Transform ButtonShopBags3;
    public Transform ButtonOpenDiamondsShop;
    public Transform ButtonCloseDuplicatesInfo;

    /// <summary>
    /// Opening the shop, album, multiples or page info panel hides MainPagesParent and
    /// MainInterface. Closing those panels shows both again, and most close paths then call
    /// ProveriDugmice on MainInterface.
    /// </summary>
    public GameObject MainPagesParent;
    public GameObject MainInterface;
    public GameObject ShopParent;
    /// <summary>
    /// While this panel is active, Escape closes nothing. It is opened by ButtonOpenDiamondsShop
    /// and by any bag purchase the diamond check rejects.
    /// </summary>
    public GameObject shopZaKoineIDijamante;
    public GameObject AlbumParent;
    public GameObject MultiplesParent;
    public GameObject TradedStickersParent;
    public GameObject SellDialog;
    public GameObject pageCompletedDialog;
    public GameObject OpenBagOfStickersObj;
    public GameObject OpenBagOfStickersIsEmptyObj;
    public GameObject OpenBagOfStickersWatchVideo;
    public GameObject MainScriptHolder;
    public GameObject pageInfoDialog;
    public GameObject tutorial1Parent;
    public GameObject tutorial2Parent;
    public GameObject tutorial3Parent;
    public GameObject tutorial4Parent;
    public GameObject tutorial5Parent;
    public GameObject tutorial6Parent;
    public GameObject duplicatesInfoDialog;

    public Transform ButtonLeftArrow;
    public Transform ButtonRightArrow;
    public Transform ButtonCloseSellDialog;

    public Transform ButtonCloseSpecialRewardDialog;
    public Transform ButtonOkSpecialRewardDialog;
    public GameObject SpecialRewardsDialog;

    /// <summary>
    /// Its bool answer to ProveriDaLiImaDovoljnoDijamanataIKupi decides whether a bag tier is
    /// granted or the player is sent to the diamonds shop.
    /// </summary>
    public CoinsKontroler kontrolaNovcica;
    /// <summary>
    /// Activated by VratiSeUGlavnuScenu; nothing in this class deactivates it.
    /// </summary>
    public GameObject Loader;

    /// <summary>
    /// Indexed by page number. After a close action, only the element at
    /// PageInfoDialog.pageInfoNumber gets "aktivan" set to true, and every other element gets
    /// false.
    /// </summary>
    public Animator[] pageAnimators;

    /// <summary>
    /// Name of the object under the pointer at the last press. The release reuses it, so the
    /// pressed button is released even if the pointer moved off it.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Bag prefabs indexed by tier 0, 1 and 2. Each is used together with the same index of
    /// holderiKesice, so both arrays need at least three elements.
    /// </summary>
    public GameObject[] kesiceInstance;

    public Transform[] holderiKesice;

    /// <summary>
    /// Receives the "KupioNesto" trigger on every bag purchase, including the free one the tutorial
    /// grants.
    /// </summary>
    public Animator kupljenoNesto;

    /// <summary>
    /// One reward visual per bag tier. Each purchase method activates its own element and
    /// deactivates the other two.
    /// </summary>
    public GameObject[] nagrade;

    // Use this for initialization
    void OnEnable ()
    {
        // The key is written as soon as it is found missing, so the tutorial flag is true only on
        // the first enable ever. Only the key's presence is checked, never its stored value.
        if (PlayerPrefs.HasKey("StickersTutorialCompleted") == false)
        {
            PlayerPrefs.SetString("StickersTutorialCompleted","aa");
            tutorialActive = true;

        }
        else
        {
            tutorialActive = false;

        }

        // The default of 1 means a player with no saved count starts with one bag.
        int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
        numberOfBagsText.text = numberOfBags.ToString();
        // With no bags left, the badge is hidden and the video notice decides whether a free bag
        // can still be offered.
        if(numberOfBags == 0)
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(false);
            
            if(nijeGledaoDanasVideo && Konstante.imaVideoReklame)
                videoNotif.SetActive(true);
            else
                videoNotif.SetActive(false);
        }
        else
        {
            videoNotif.SetActive(false);
            numberOfBagsText.transform.parent.gameObject.SetActive(true);
               
        }

        // Build index 1 works as a reset pass. Entering it through ButtonDeletePP clears the saved
        // sticker state and immediately loads scene 0 again.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            
            // These four keys are deleted. The bag count, the tutorial flag and the shop counters
            // are left untouched.
            PlayerPrefs.DeleteKey("activeStickers");
            PlayerPrefs.DeleteKey("placedStickers");
            PlayerPrefs.DeleteKey("duplicateStickers");
            PlayerPrefs.DeleteKey("kesica");
            SceneManager.LoadScene(0);
        }
        else
        {
            // The tutorial is shown only after the main pages are active, so tutorial1Parent
            // appears over them.
            MainPagesParent.SetActive(true);
            if (tutorialActive == true)
            {
                tutorial1Parent.SetActive(true);
            }
            
        }
	}

    /// <summary>
    /// Called from outside this class once the reward video has been watched. It does not change
    /// the bag count. It clears the static flag so the notice and the video dialog are not offered
    /// again this run, and swaps the watch-video dialog for the opened-bag screen.
    /// </summary>
    public void OdgledaoVideoZaJaja()
    {
        videoNotif.SetActive(false);
        nijeGledaoDanasVideo = false;
        OpenBagOfStickersWatchVideo.SetActive(false);
        OpenBagOfStickersObj.SetActive(true);
    }
    

    // Update is called once per frame
    void Update()
    {
        // Escape closes exactly one layer per key release, testing panels from the top down. The
        // order is: opened bag, then (diamonds shop blocks everything), empty-bag dialog,
        // watch-video dialog, album, shop, page-completed dialog, tutorial 1, duplicates info,
        // tutorial 2, tutorial 3, page info, the multiples layers, special rewards. When none of
        // them is open, it leaves through VratiSeUGlavnuScenu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (OpenBagOfStickersObj.activeInHierarchy == true)
            {
                OpenBagOfStickersObj.SetActive(false);
            }
            else
            {
                // While the diamonds shop panel is open, Escape only logs and leaves every panel
                // as it is.
                if(shopZaKoineIDijamante.activeInHierarchy == true)
                {
                    Debug.Log("preskoci");
                }
                else
                {
                    if (OpenBagOfStickersIsEmptyObj.activeInHierarchy == true)
                    {
                        OpenBagOfStickersIsEmptyObj.SetActive(false);
                    }
                    else
                    {
                        if (OpenBagOfStickersWatchVideo.activeInHierarchy == true)
                        {
                            OpenBagOfStickersWatchVideo.SetActive(false);
                        }
                        else
                        {
                            if (AlbumParent.activeInHierarchy == true)
                            {
                                MainPagesParent.SetActive(true);
                                MainInterface.SetActive(true);
                                AlbumParent.SetActive(false);
                            }
                            else
                            {
                                if (ShopParent.activeInHierarchy == true)
                                {
                                    MainPagesParent.SetActive(true);
                                    MainInterface.SetActive(true);
                                    ShopParent.SetActive(false);
                                }
                                else
                                {
                                    if (pageCompletedDialog.activeInHierarchy == true)
                                    {
                                        pageCompletedDialog.SetActive(false);
                                    }
                                    else
                                    {
                                        // Moves from tutorial 1 to tutorial 2, the same as
                                        // clicking ButtonCloseTutorial1.
                                        if (tutorial1Parent.activeInHierarchy == true)
                                        {
                                            tutorial1Parent.SetActive(false);
                                            tutorial2Parent.SetActive(true);
                                        }
                                        else
                                        {
                                            // Returns to the sell dialog, the same as clicking
                                            // ButtonCloseDuplicatesInfo.
                                            if (duplicatesInfoDialog.activeInHierarchy == true)
                                            {
                                                duplicatesInfoDialog.SetActive(false);
                                                SellDialog.SetActive(true);
                                            }
                                            else
                                            {
                                                // Leaving tutorial 2 spends one bag and shows the
                                                // opened-bag screen. With 0 bags it only hides the
                                                // tutorial. When the count drops to 0 here,
                                                // videoNotif keeps its current state.
                                                if (tutorial2Parent.activeInHierarchy == true)
                                                {
                                                    tutorial2Parent.SetActive(false);
                                                    int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
                                                    if (numberOfBags > 0)
                                                    {
                                                        numberOfBags = numberOfBags - 1;
                                                        PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
                                                        numberOfBagsText.text = numberOfBags.ToString();
                                                        if (numberOfBags == 0)
                                                        {
                                                            numberOfBagsText.transform.parent.gameObject.SetActive(false);
                                                        }
                                                        else
                                                        {
                                                            numberOfBagsText.transform.parent.gameObject.SetActive(true);
                                                            videoNotif.SetActive(false);
                                                        }
                                                        
                                                        OpenBagOfStickersObj.SetActive(true);
                                                    }
                                                    
                                                } else
                                                {
                                                    if (tutorial3Parent.activeInHierarchy == true)
                                                    {
                                                        tutorial3Parent.SetActive(false);
                                                    }
                                                    else
                                                    {
                                                        if (pageInfoDialog.activeInHierarchy == true)
                                                        {
                                                            pageInfoDialog.SetActive(false);
                                                            MainPagesParent.SetActive(true);
                                                            MainInterface.SetActive(true);
                                                        }
                                                        else
                                                        {

                                                            // Inside the multiples panel, the innermost layer
                                                            // closes first: traded stickers, then the sell
                                                            // dialog, then the multiples panel itself.
                                                            if (MultiplesParent.activeInHierarchy == true)
                                                            {
                                                                if (TradedStickersParent.activeInHierarchy == true)
                                                                {
                                                                    TradedStickersParent.SetActive(false);
                                                                }
                                                                else
                                                                {
                                                                    if (SellDialog.activeInHierarchy == true)
                                                                    {
                                                                        SellDialog.SetActive(false);
                                                                    }
                                                                    else
                                                                    {
                                                                        MainPagesParent.SetActive(true);
                                                                        MainInterface.SetActive(true);
                                                                        MultiplesParent.SetActive(false);
                                                                    }
                                                                }

                                                            }
                                                            else
                                                            {
                                                                if (SpecialRewardsDialog.activeInHierarchy == true)
                                                                {

                                                                    // StickersMain is notified before the dialog is
                                                                    // hidden, matching the order used by the click
                                                                    // handler for the same dialog.
                                                                    MainScriptHolder.GetComponent<StickersMain>().ClosedSpecialRewardsDialog();
                                                                    SpecialRewardsDialog.SetActive(false);
                                                                }
                                                                else
                                                                {
                                                                    VratiSeUGlavnuScenu();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
        }

        // Pressing B adds one bag and rewrites only the text. The badge and video notice
        // visibility stay as they were; for example, going from 0 to 1 shows "1" while the badge
        // is still hidden.
        if (Input.GetKeyUp(KeyCode.B))
        {
            int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
            numberOfBags = numberOfBags + 1;
            PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
            numberOfBagsText.text = numberOfBags.ToString();
        }

        // On press, the hit object's name is stored in pom and its Animator, if any, gets
        // "dugmePritisnuto" set to true.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                AnimacijaDugmeta(hit.transform.name, 0);
            }
        }

        if(Input.GetMouseButtonUp(0))
        {
            // Every release hides tutorial 6 before the hit test runs. ButtonCloseTutorial5
            // re-enables it later in this same pass, so it stays visible until the following
            // release.
            tutorial6Parent.SetActive(false);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Releases the animator of the object recorded at press time, not necessarily the
                // object hit now.
                AnimacijaDugmeta(hit.transform.name, 1);

                // The interface click sound (index 0) plays for every hit except these: names
                // containing "Sticker (", names containing both "ShopButton" and
                // "SellOneForCoinsButton", and names containing "whiteSquare".
                if(hit.transform.name.Contains("Sticker ("))
                {
                    
                }else
                {
                    if(hit.transform.name.Contains("ShopButton") && hit.transform.name.Contains("SellOneForCoinsButton"))
                    { 
                    }else
                    {
                        if(!hit.transform.name.Contains("whiteSquare"))
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
                    }
                }
                Debug.Log("Klik na: " + hit.transform.name);
                // The checks below are independent ifs rather than an else chain, so each one is
                // tested for every hit. A transform that matches none of them only produces the
                // sound and log above.
                if (hit.transform == ButtonOpenBag || hit.transform == ButtonCloseTutorial2)
                {
                    // The count is spent only while it is above zero. For example, 2 bags become
                    // 1, the badge stays, the notice is hidden and the opened-bag screen appears.
                    // With 1 bag, the count becomes 0, the badge hides and the notice may appear.
                    int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
                    if (numberOfBags > 0)
                    {
                        numberOfBags = numberOfBags - 1;
                        PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
                        numberOfBagsText.text = numberOfBags.ToString();
                        if (numberOfBags == 0)
                        {
                            numberOfBagsText.transform.parent.gameObject.SetActive(false);
                            if (nijeGledaoDanasVideo && Konstante.imaVideoReklame)
                                videoNotif.SetActive(true);
                            else
                                videoNotif.SetActive(false);
                        }
                        else
                        {
                            numberOfBagsText.transform.parent.gameObject.SetActive(true);
                            videoNotif.SetActive(false);
                        }
                        
                        OpenBagOfStickersObj.SetActive(true);

                    }
                    else
                    {
                        // With no bags left, the watch-video dialog appears only when ads are
                        // available and the video has not been watched this run; otherwise the
                        // empty-bag dialog is shown.
                        if (Konstante.imaVideoReklame && nijeGledaoDanasVideo)
                        {
                            Debug.Log(nijeGledaoDanasVideo);
                            OpenBagOfStickersWatchVideo.SetActive(true);
                        }

                        else
                        {
                            OpenBagOfStickersIsEmptyObj.SetActive(true);
                        }
                    }
                    // Tutorial 2 is hidden whether or not a bag was opened, so clicking
                    // ButtonCloseTutorial2 ends that step in either case.
                    tutorial2Parent.SetActive(false);
                }
                if (hit.transform == ButtonOpenShop)
                {
                    ShopParent.SetActive(true);
                    MainPagesParent.SetActive(false);
                    MainInterface.SetActive(false);
                }
                if (hit.transform == ButtonDeletePP)
                {
                    // Loads build index 1. When this component is enabled there, OnEnable deletes
                    // the sticker keys and returns to scene 0.
                    SceneManager.LoadScene(1);
                }

                if(hit.transform == ButtonOpenAlbum)
                {
                    AlbumParent.SetActive(true);
                    MainPagesParent.SetActive(false);
                    MainInterface.SetActive(false);
                }

                if(hit.transform == ButtonOpenMultiples)
                {
                    MultiplesParent.SetActive(true);
                    MainPagesParent.SetActive(false);
                    MainInterface.SetActive(false);
                }

                // Matched by object name rather than by a field, so any hit object named "Paketic"
                // opens page info.
                if(hit.transform.name == "Paketic")
                {
                    // The page key is built from the current page number. For example,
                    // pageInfoNumber 2 checks "PageCompleted2", and when that key exists the
                    // dialog is not opened.
                    if (!PlayerPrefs.HasKey("PageCompleted" + PageInfoDialog.pageInfoNumber))
                    {
                        pageInfoDialog.SetActive(true);
                        MainPagesParent.SetActive(false);
                        MainInterface.SetActive(false);
                    }
                    else
                    {
                        Debug.Log("page already completed");
                    }

                }

                // Any of the three close buttons restores the main view, refreshes the interface
                // buttons and then marks the current page animator active.
                if(hit.transform == ButtonClosePageInfo || hit.transform == ButtonClosePageInfo2 || hit.transform == ButtonClosePageInfo3)
                {
                    pageInfoDialog.SetActive(false);
                    MainPagesParent.SetActive(true);
                    MainInterface.SetActive(true);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                    // With pageInfoNumber 2 and five animators, index 2 gets "aktivan" true and
                    // indexes 0, 1, 3 and 4 get false. A page number outside the array leaves all
                    // of them false.
                    for (int i = 0; i < pageAnimators.Length; i++)
                   {
                        if (i == PageInfoDialog.pageInfoNumber)
                       {
                            Debug.Log("zatvara info: " + PageInfoDialog.pageInfoNumber);
                            pageAnimators[i].SetBool("aktivan", true);
                        }
                       else
                       {
                            pageAnimators[i].SetBool("aktivan", false);
                        }

                    }

                }

                if(hit.transform == ButtonCloseAlbum)
                {
                    AlbumParent.SetActive(false);
                    MainPagesParent.SetActive(true);
                    MainInterface.SetActive(true);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                // Closes only the innermost open layer, the same order Escape uses. The page
                // animators and interface buttons are refreshed in every case.
                if(hit.transform == ButtonCloseMultiples)
                {
                    if(TradedStickersParent.activeInHierarchy == true)
                    {
                        TradedStickersParent.SetActive(false);
                    }
                    else
                    {
                        if (SellDialog.activeInHierarchy == true)
                        {
                            SellDialog.SetActive(false);
                        }
                        else
                        {
                            MainPagesParent.SetActive(true);
                            MainInterface.SetActive(true);
                            MultiplesParent.SetActive(false);
                        }
                    }
                    
                    for (int i = 0; i < pageAnimators.Length; i++)
                    {
                        if (i == PageInfoDialog.pageInfoNumber)
                        {
                            Debug.Log("zatvara info: " + PageInfoDialog.pageInfoNumber);

                            pageAnimators[i].SetBool("aktivan", true);
                        }
                        else
                        {
                            pageAnimators[i].SetBool("aktivan", false);
                        }

                    }

                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                if(hit.transform == ButtonCloseShop)
                {
                    // The main view is restored only if the shop is actually open, but the
                    // animator and button refresh below runs even when it is not.
                    if (ShopParent.activeInHierarchy == true)
                    {
                        MainPagesParent.SetActive(true);
                        MainInterface.SetActive(true);
                        ShopParent.SetActive(false);
                    }
                    for (int i = 0; i < pageAnimators.Length; i++)
                    {
                        if (i == PageInfoDialog.pageInfoNumber)
                        {
                            Debug.Log("zatvara info: " + PageInfoDialog.pageInfoNumber);

                            pageAnimators[i].SetBool("aktivan", true);
                        }
                        else
                        {
                            pageAnimators[i].SetBool("aktivan", false);
                        }

                    }

                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                if(hit.transform == ButtonCloseTradedFor)
                {
                    // Re-shows the button that opens the traded list, so the two buttons take
                    // turns being visible.
                    ButtonShowTradedFor.gameObject.SetActive(true);
                    TradedStickersParent.SetActive(false);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                if(hit.transform == ButtonShowTradedFor)
                {
                    // Showing traded stickers is handed to StickersMultiples on the multiples
                    // panel.
                    MultiplesParent.GetComponent<StickersMultiples>().ContinueAnimations();
                }

                if(hit.transform == ButtonCloseOpenedBagScreen)
                {
                    OpenBagOfStickersObj.SetActive(false);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                if (hit.transform == ButtonCloseOpenedBagEmptyScreen)
                {
                    OpenBagOfStickersIsEmptyObj.SetActive(false);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                if (hit.transform == ButtonCloseOpenedBagVideoScreen)
                {
                    OpenBagOfStickersWatchVideo.SetActive(false);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                if (hit.transform == ButtonWatchVideo)
                {

                    Debug.Log("pusti video za jaja");
                    // The video request is sent only if an object named "Komunikacija" exists.
                    // Otherwise the click does nothing beyond the sound and log.
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "surprise_egg");

                    }
                }
                 if(hit.transform == ButtonLeftArrow)
                {
                    // Page turning is done by StickersMain on MainScriptHolder.
                    MainScriptHolder.GetComponent<StickersMain>().MoveToLeftPage();
                }

                if(hit.transform == ButtonRightArrow)
                {
                    MainScriptHolder.GetComponent<StickersMain>().MoveToRightPage();
                }

                if(hit.transform == ButtonCloseSellDialog)
                {
                    SellDialog.SetActive(false);
                    MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
                }

                // Any of the three claim buttons only hides the page-completed dialog in this
                // class.
                if(hit.transform == ClaimRewardButton || hit.transform == ClaimRewardButton2 || hit.transform == ClaimRewardButton3)
                {
                    pageCompletedDialog.SetActive(false);
                }

                if(hit.transform == ButtonCloseTutorial1)
                {
                    tutorial1Parent.SetActive(false);
                    tutorial2Parent.SetActive(true);
                }

                // Tutorial 3 leads straight into the shop with tutorial 4 shown over it.
                if(hit.transform == ButtonCloseTutorial3)
                {
                    tutorial3Parent.SetActive(false);
                    ShopParent.SetActive(true);
                    MainPagesParent.SetActive(false);
                    MainInterface.SetActive(false);
                    tutorial4Parent.SetActive(true);
                }

                if(hit.transform == ButtonCloseTutorial4)
                {
                    tutorial4Parent.SetActive(false);
                    tutorial5Parent.SetActive(true);

                    // Grants a tier-1 bag without the diamond check, so the tutorial gives one bag
                    // for free.
                    KupiKesicu1();
                }

                if(hit.transform == ButtonCloseTutorial5)
                {

                    // Tutorial 6 is re-enabled after the release-time hide at the top of this
                    // branch, so it survives this click.
                    tutorial6Parent.SetActive(true);
                    tutorial5Parent.SetActive(false);
                    ShopParent.SetActive(false);
                    MainPagesParent.SetActive(true);
                    MainInterface.SetActive(true);
                }

                if(hit.transform == ButtonCloseDuplicatesInfo)
                {
                    Debug.Log("hit.transform == ButtonCloseDuplicatesInfo");
                    duplicatesInfoDialog.SetActive(false);
                    SellDialog.SetActive(true);
                }

                if(hit.transform == ButtonOpenDiamondsShop)
                {
                    // The two static flags in Konstante are set before the combined shop panel is
                    // shown, pointing it to its diamonds side.
                    Konstante.diamondsShop = true;
                    Konstante.coinsShop = false;
                    ShopParent.SetActive(false);
                    shopZaKoineIDijamante.SetActive(true);
                }

                // Tier prices and rewards: 20 diamonds gives 1 bag, 40 gives 3 and 150 gives 10. A
                // rejected check plays sound 3 and redirects to the diamonds shop instead.
                if(hit.transform == ButtonShopBags1)
                {
                    if(kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(20))
                    {
                        KupiKesicu1();
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            // Sends the LogujFlurryDogadjaj message with a string naming the bag
                            // tier, only when "Komunikacija" exists.
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio_Stikere_Kesica_1");
                        }
                        
                    }
                    else
                    {
                        Debug.Log("Nemas dovoljno dijamanata");
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                        Konstante.diamondsShop = true;
                        Konstante.coinsShop = false;
                        ShopParent.SetActive(false);
                        shopZaKoineIDijamante.SetActive(true);
                        Debug.Log("Nemas dovoljno dijamanata");
                    }
                }

                if(hit.transform == ButtonShopBags2)
                {
                    if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(40))
                    {
                        KupiKesicu2();
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio_Stikere_Kesica_2");
                        }
                    }
                    else
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                        Konstante.diamondsShop = true;
                        Konstante.coinsShop = false;
                        ShopParent.SetActive(false);
                        shopZaKoineIDijamante.SetActive(true);
                        Debug.Log("Nemas dovoljno dijamanata");
                    }
                    
                }

                if(hit.transform == ButtonShopBags3)
                {
                    if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(150))
                    {
                        KupiKesicu3();
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupio_Stikere_Kesica_3");
                        }
                        
                    }
                    else
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
                        Konstante.diamondsShop = true;
                        Konstante.coinsShop = false;
                        ShopParent.SetActive(false);
                        shopZaKoineIDijamante.SetActive(true);
                        Debug.Log("Nemas dovoljno dijamanata");
                    }
                    
                }

                // Leaves the screen the same way Escape does when no panel is open.
                if(hit.transform == ButtonCloseMain)
                {
                    VratiSeUGlavnuScenu();
                }

                // StickersMain is told about the close before the dialog is hidden.
                if (hit.transform == ButtonCloseSpecialRewardDialog || hit.transform == ButtonOkSpecialRewardDialog)
                {
                    MainScriptHolder.GetComponent<StickersMain>().ClosedSpecialRewardsDialog();
                    SpecialRewardsDialog.SetActive(false);
                }

                // These buttons are matched by object name and each passes its own package id to
                // OtvoriExternuIgru.
                if(hit.transform.name =="MashaDugme")
                {
                    Debug.Log("MashaDugme");
                    OtvoriExternuIgru("com.mashathedog.myvirtualpet", "prazno");
                }

                if (hit.transform.name == "EmmaDugme")
                {
                    Debug.Log("EmmaDugme");
                    OtvoriExternuIgru("com.mycatemma.virtualpet", "prazno");
                }
                if (hit.transform.name == "MVPDugme")
                {
                    Debug.Log("MVPDugme");
                    OtvoriExternuIgru("com.myvirtualpetgame.talkingpet","prazno");
                }
                if (hit.transform.name == "LadyDogDugme")
                {
                    Debug.Log("LadyDogDugme");
                    OtvoriExternuIgru("com.mytalkingladydog.virtualpet", "prazno");
                }
            }
        }
    }

    /// <summary>
    /// Opens another app by its package id. When a "Komunikacija" object exists and reports the app
    /// as installed, it asks that object to launch the app. In every other case it opens the store
    /// page built from the id.
    /// </summary>
    void OtvoriExternuIgru(string arg, string linkIOS)
    {
        if (GameObject.Find("Komunikacija") != null)
        {
           if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            }
            else
            {
                // Reached both when the app is not installed and, below, when no "Komunikacija"
                // object exists, so the click always ends in one of the two actions.
                Application.OpenURL("https://play.google.com/store/apps/details?id="+arg);
            }
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
        }
    }

    /// <summary>
    /// Leaving only activates Loader. This method does not load a scene itself.
    /// </summary>
    void VratiSeUGlavnuScenu()
    {
        Loader.SetActive(true);
    }

    /// <summary>
    /// Public entry for granting one bag from outside this class. With a non-negative stored count
    /// the result is at least 1, so the badge is shown and the video notice hidden.
    /// </summary>
    public void DobioKesicu()
    {
        int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
        numberOfBags = numberOfBags + 1;
        PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
        numberOfBagsText.text = numberOfBags.ToString();
        if (numberOfBags == 0)
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(true);
            videoNotif.SetActive(false);
        }
    }

    /// <summary>
    /// Places a copy of the tier's bag prefab under that tier's holder.
    /// </summary>
    void InstancirajKesicu(int kojaKesica)
    {
        GameObject kesica = Instantiate(kesiceInstance[kojaKesica]);
        // Assigning parent keeps the world position, so the local position and scale are reset
        // afterwards to sit the bag at the holder's origin at unit scale.
        kesica.transform.parent = holderiKesice[kojaKesica];
        kesica.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        kesica.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Adds one bag. With no saved count, the default of 1 becomes 2. It also counts the bag in
    /// brojKesicaIzShopa, which is the total of bags added through these purchase methods,
    /// including the free tutorial grant.
    /// </summary>
    void KupiKesicu1()
    {
        nagrade[0].SetActive(true);
        nagrade[1].SetActive(false);
        nagrade[2].SetActive(false);
        kupljenoNesto.SetTrigger("KupioNesto");
        Debug.Log("KupiKesicu1");
        int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
        numberOfBags = numberOfBags + 1;
        PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
        numberOfBagsText.text = numberOfBags.ToString();
        if (numberOfBags == 0)
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(true);
            videoNotif.SetActive(false);
        }

        int brojKesicaIzShopa = PlayerPrefs.GetInt("brojKesicaIzShopa", 0);
        brojKesicaIzShopa = brojKesicaIzShopa + 1;
        PlayerPrefs.SetInt("brojKesicaIzShopa", brojKesicaIzShopa);

        InstancirajKesicu(0);
    }

    /// <summary>
    /// Adds three bags and adds 3 to both the overall shop total and the separate
    /// "brojKesicaIzShopaPurple" counter. For example, a saved count of 0 becomes 3.
    /// </summary>
    void KupiKesicu2()
    {
        nagrade[1].SetActive(true);
        nagrade[0].SetActive(false);
        nagrade[2].SetActive(false);
        kupljenoNesto.SetTrigger("KupioNesto");
        Debug.Log("KupiKesicu2");
        int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
        numberOfBags = numberOfBags + 3;
        PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
        numberOfBagsText.text = numberOfBags.ToString();
        if (numberOfBags == 0)
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(true);
            videoNotif.SetActive(false);
        }

        int brojKesicaIzShopa = PlayerPrefs.GetInt("brojKesicaIzShopa", 0);
        brojKesicaIzShopa = brojKesicaIzShopa + 3;
        PlayerPrefs.SetInt("brojKesicaIzShopa", brojKesicaIzShopa);

        int brojKesicaIzShopaPurple = PlayerPrefs.GetInt("brojKesicaIzShopaPurple", 0);
        brojKesicaIzShopaPurple = brojKesicaIzShopaPurple + 3;
        PlayerPrefs.SetInt("brojKesicaIzShopaPurple", brojKesicaIzShopaPurple);

        InstancirajKesicu(1);
    }

    /// <summary>
    /// Adds ten bags and adds 10 to both the overall shop total and the separate
    /// "brojKesicaIzShopaGold" counter. For example, a saved count of 1 becomes 11.
    /// </summary>
    void KupiKesicu3()
    {
        nagrade[2].SetActive(true);
        nagrade[0].SetActive(false);
        nagrade[1].SetActive(false);
        kupljenoNesto.SetTrigger("KupioNesto");
        Debug.Log("KupiKesicu3");
        int numberOfBags = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
        numberOfBags = numberOfBags + 10;
        PlayerPrefs.SetInt("NeotvoreniStikeri", numberOfBags);
        numberOfBagsText.text = numberOfBags.ToString();
        if (numberOfBags == 0)
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            numberOfBagsText.transform.parent.gameObject.SetActive(true);
            videoNotif.SetActive(false);
        }

        int brojKesicaIzShopa = PlayerPrefs.GetInt("brojKesicaIzShopa", 0);
        brojKesicaIzShopa = brojKesicaIzShopa + 10;
        PlayerPrefs.SetInt("brojKesicaIzShopa", brojKesicaIzShopa);

        int brojKesicaIzShopaGold = PlayerPrefs.GetInt("brojKesicaIzShopaGold", 0);
        brojKesicaIzShopaGold = brojKesicaIzShopaGold + 10;
        PlayerPrefs.SetInt("brojKesicaIzShopaGold", brojKesicaIzShopaGold);

        InstancirajKesicu(2);
    }

    /// <summary>
    /// Reloads the active scene, but only when that scene is build index 0; in any other scene it
    /// does nothing.
    /// </summary>
    void SwitchSceneMethod()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            SceneManager.LoadScene(0);
        }
    }

    void OpenBagOfStickers()
    {

    }

    /// <summary>
    /// Press (on == 0) records the name and sets "dugmePritisnuto" to true. Any other value
    /// releases the object recorded at the last press. Objects without an Animator, or not found by
    /// name, are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // GameObject.Find resolves the name to the first matching active object, so two active
            // objects with the same name may animate the wrong one.
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            // Uses pom from the press rather than the release hit, so a drag off the button still
            // resets the button that was pressed.
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
}
