/*
 * Drives a catalogue of room decor elements that is set up in the inspector and grouped into
 * categories. It shows one element at a time, tracks purchase and viewing flags for each element,
 * and saves them to PlayerPrefs. Viewing goes through ViewElement. It hides the objects of every
 * element in category 0, then for Upgrade categories swaps the textures on two shared materials
 * and turns on the chosen element's objects, and finally moves the current flag. Navigation, badge
 * counts and the IsCurrentElement queries all read the element found by currentCategoryIndex plus
 * the first element marked current. Timed purchases store a timestamp per element index, and
 * CheckIfTimeIsUp turns expired ones into bought and schedules RoomFinished callbacks for the
 * rest. OnEnable loads the flags and SetOnEnd writes them back, so flag changes made in between
 * stay in memory until one of the writers runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Malee;


public class DecorSpavaca : MonoBehaviour
{

    /// <summary>
    /// Shared material whose main texture and tiling ChangeMaterialForCategory replaces;
    /// ColorElementToWhite resets its color when the category type is Zid.
    /// </summary>
    [Space(5)]

    public Material ZidoviMat;

    /// <summary>
    /// Second shared material, retextured from a separate Resources folder with the same
    /// materialID; ColorElementToWhite whitens it for Posteljina categories.
    /// </summary>
    [Space(5)]

    public Material PosteljinaMat;

    /// <summary>
    /// Set by ViewElement and read by every method that works on the "current" element; it stays 0
    /// until the first view.
    /// </summary>
    private int currentCategoryIndex;

    /// <summary>
    /// Configured in the inspector; the timer, reset and persistence code also addresses
    /// catArray[0] directly, so category 0 must exist.
    /// </summary>
    [Space(10)]
    public Category[] catArray;

    /// <summary>
    /// One palette for every element; the palette length helpers return its length whatever index
    /// they receive.
    /// </summary>
    public ColoringPalette palette;

    /// <summary>
    /// Turned on by SetNewElementsBadgeMainInterface when at least one unseen element exists, and
    /// turned off at zero.
    /// </summary>
    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;

    public DressUpLocalization dressLocalization;
    /// <summary>
    /// Folder prefix for wall textures; the element's materialID is appended, so materialID 3 loads
    /// "MenjanjeSoba/ZajednickiPaterniZid/3".
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";

    private string pathToResourcesPosteljine = "MenjanjeSoba/PaterniPosteljine/";
    /// <summary>
    /// Receives RoomWillFinish calls from CheckIfTimeIsUp for timers still running.
    /// </summary>
    public RoomFinished roomFinished;

    /// <summary>
    /// Reorderable wrapper so the inspector can reorder elements; the code reads it through Length
    /// and the indexer like an array.
    /// </summary>
    [Serializable]
    public class ElementList : ReorderableArray<DecorSpavaca.Element> { }

    [Serializable]
    public class Category
    {
        public string categoryName;
        /// <summary>
        /// Only Upgrade makes ViewElement swap materials and activate objects; Zid and Posteljina
        /// choose which material ColorElementToWhite whitens.
        /// </summary>
        public Type categoryType;
        public enum Type { Kreveti, Lampe, Zid, Posteljina, Slike, Upgrade }
        //lista svih elemenata u kategoriji
        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }

    [Serializable]
    public class Element
    {
        public string elementName;
        public bool unlocked;
        /// <summary>
        /// Saved per category under "boughtSpavaca" plus the category index; it is set by purchase,
        /// by expiry of a timed purchase, and by SetItemsUnlocked.
        /// </summary>
        public bool bought;
        /// <summary>
        /// Set with a saved timestamp by SetCurrentElementTempBought; CheckIfTimeIsUp sets bought
        /// once the timer has run out and the element was seen.
        /// </summary>
        public bool temp_bought;
        /// <summary>
        /// seen is set on the first view of an element that is not bought, and seen2 on a later
        /// view once bought and temp_bought are both true; together they drive the unseen counts.
        /// </summary>
        public bool seen;
        public bool seen2;
        /// <summary>
        /// Consumed by ViewNextNewElement, which clears it on the element it shows.
        /// </summary>
        public bool boolNew;
        /// <summary>
        /// active marks the applied selection (SetActiveProp), current marks the element being
        /// viewed (ViewElement); each method clears the flag on every other element in the
        /// category.
        /// </summary>
        public bool active;
        public bool current;
        public bool premium;
        /// <summary>
        /// How the element is obtained; it is compared against chest, sticker, install-game, daily
        /// and stones values to pick the unlock route.
        /// </summary>
        public Konstante.DayType tipOtklj;
        /// <summary>
        /// Set by SetItemsVisible on the element after an active or seen one; navigation then stops
        /// on it even before its level is reached.
        /// </summary>
        public bool showNext;
        /// <summary>
        /// A value of 0 fails the "level reached" tests in navigation, buyability and temp-bought
        /// checks, and the unseen counts need a value above 1.
        /// </summary>
        public int unlockAtLvl;

        /// <summary>
        /// Base coin price; getCurrentElementPrice adds 500 per missing level, up to a cap of 5000.
        /// </summary>
        public int price;
        /// <summary>
        /// Written by setDiamondPrice; it must be above 0 for IsCurrentElementTempBought to report
        /// true.
        /// </summary>
        public int diamonds;
        /// <summary>
        /// Seconds added to the saved purchase time to get the moment a timed purchase completes.
        /// </summary>
        public float timeForUnlock;

        [Space(5)]//posteljina
        [Header("----------------------")]
        public bool materialChange;
        public Material mat;
        /// <summary>
        /// Numeric suffix of the texture path in both the wall and bedding folders.
        /// </summary>
        public int materialID;
        /// <summary>
        /// Entry 0 holds the wall tiling and entry 1 the bedding tiling, so Upgrade elements need
        /// at least two entries.
        /// </summary>
        public MaterialProps[] materialElements;



        /// <summary>
        /// GameObjects switched on when this element is viewed in an Upgrade category; null slots
        /// are skipped when switching on and off.
        /// </summary>
        [Header("----------------------")]
        public GameObject[] Objects;

        [Header("----------------------")]
        public bool colorable;
        /// <summary>
        /// Persisted per category and element by setCurrentColorIndex and by
        /// SetActiveDataForCategory.
        /// </summary>
        public int currentColorIndex;
        public int defaultColorIndex;
        /// <summary>
        /// Index used both for the localization text lookup and for the arrays passed to
        /// ChangeLanguage.
        /// </summary>
        public int localizationIndex;
        public float localizationSize = 1;

    }
    /// <summary>
    /// Integer tiling values that ChangeMaterialForCategory turns into a Vector2 texture scale.
    /// </summary>
    [Serializable]
    public class MaterialProps
    {
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }

    [Serializable]
    public class ColoringPalette
    {
        public string name;
        public Color[] list;
    }

    public bool ExecuteInThisScene = true;

    private bool start = true;

    #region zarada
    /// <summary>
    /// Maps the current element's unlock type to 1 for Chest1 and 2 for Chest2; every other type,
    /// chest or not, gives 3.
    /// </summary>
    public int VratiTipKovcega()
    {
        int catInt = getCurrentCategoryIndex();
        int elementInt = getCurrentElementIndex(catInt);

        if (catArray[catInt].elements[elementInt].tipOtklj == Konstante.DayType.Chest1)
        {
            return 1;
        }
        else if (catArray[catInt].elements[elementInt].tipOtklj == Konstante.DayType.Chest2)
        {
            return 2;
        }
        else
        {
            return 3;
        }


    }

    /// <summary>
    /// Walks every element. An element gets bought once its timer has expired and it is seen, not
    /// seen2, temp_bought and not yet bought. Any element with time still left gets a
    /// RoomWillFinish call.
    /// </summary>
    public void CheckIfTimeIsUp()
    {

        float totalTime = GetRemainingTime();

        for (int catIndex = 0; catIndex < catArray.Length; catIndex++)
        {
            for (int elementIndex = 0; elementIndex < catArray[catIndex].elements.Length; elementIndex++)
            {
                // Timer keys and timeForUnlock lookups use the element index alone and read
                // category 0, the same way SetCurrentElementTempBought stores them.
                if (GetRemainingTime2(elementIndex) && catArray[catIndex].elements[elementIndex].seen && !catArray[catIndex].elements[elementIndex].seen2 && catArray[catIndex].elements[elementIndex].temp_bought && !catArray[catIndex].elements[elementIndex].bought)
                {
                    Debug.Log("SetCurrentElementBought: " + elementIndex);
                    // Changes only the in-memory flag; it reaches PlayerPrefs when SetOnEnd or
                    // SetItemsUnlocked writes the bought arrays.
                    catArray[0].elements[elementIndex].bought = true;
                }
                // -1 covers both "no timestamp saved" and "already expired"; otherwise the finish
                // is scheduled 3 seconds after the remaining time, so 120 s left gives 123.
                float timeRemaining = GetRemainingTime3(elementIndex);
                Debug.Log("____________VREME__________ " + timeRemaining);
                if (timeRemaining != -1)
                {
                    roomFinished.RoomWillFinish(3, timeRemaining + 3, elementIndex);
                }
            }
        }
    }

    /// <summary>
    /// Sums the per-category unseen counts into one total for all categories.
    /// </summary>
    public int CountNewElements()
    {

        List<int> newElementsInCategories = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int newElementsCount = 0;
        for (int i = 0; i < newElementsInCategories.Count; i++)
        {
            newElementsCount += newElementsInCategories[i];
        }

        return newElementsCount;
    }
    /// <summary>
    /// BADGE ON MAIN BUTTON ON DRSS UP!!
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        // Runs the timer check first so a just-expired purchase counts at once: it becomes bought
        // and temp_bought with seen2 false, which the second unseen rule counts.
        CheckIfTimeIsUp();

        List<int> newElementsInCategories2 = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int newElementsCount = 0;
        for (int i = 0; i < newElementsInCategories2.Count; i++)
        {
            newElementsCount += newElementsInCategories2[i];
        }

        // The text is updated even when the badge is hidden, so it reads 0 when next shown.
        if (newElementsCount == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }

        newElementsCountBadge.text = newElementsCount.ToString();
    }

    /// <summary>
    /// Returns one count per category, in category order, using two rules; an element matching both
    /// would be counted once because the second rule sits in the else branch.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {

        List<int> retListFirst = new List<int>();

        for (int i = 0; i < catArray.Length; i++)
        {
            retListFirst.Add(0);
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            int counter = 0;
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                // Rule 1 covers elements that are unseen, have their level reached, have
                // unlockAtLvl above 1 and have no purchase flag. Rule 2 covers a completed timed
                // purchase (bought and temp_bought both true) not viewed since. Example: level 4
                // and unlockAtLvl 3, unseen and unbought, counts; the same element with
                // unlockAtLvl 1 does not.
                if (catArray[j].elements[i].seen == false && Konstante.level >= catArray[j].elements[i].unlockAtLvl && catArray[j].elements[i].unlockAtLvl > 1 && catArray[j].elements[i].bought == false && catArray[j].elements[i].temp_bought == false)
                {
                    counter++;
                }
                else if (catArray[j].elements[i].seen2 == false && Konstante.level >= catArray[j].elements[i].unlockAtLvl && catArray[j].elements[i].unlockAtLvl > 1 && catArray[j].elements[i].bought == true && catArray[j].elements[i].temp_bought == true)
                {
                    counter++;
                }

            }
            retListFirst[j] = counter;
        }


        return retListFirst;
    }



    /// <summary>
    /// Counts seen elements, plus unseen ones whose level is reached with unlockAtLvl at least 1,
    /// plus unseen ones at level 0 that are already bought. Example: three elements with
    /// unlockAtLvl 0 (unbought), 2 and 9 at level 5 give 1.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija)
    {
        //ispisi sve unlocked elemente
        int j = 0;
        for (int ii = 0; ii < catArray[kategorija].elements.Length; ii++)
        {
            if (catArray[kategorija].elements[ii].seen == false && Konstante.level >= catArray[kategorija].elements[ii].unlockAtLvl && catArray[kategorija].elements[ii].unlockAtLvl >= 1)
            {
                j += 1;
            }
            else if (catArray[kategorija].elements[ii].unlockAtLvl == 0 && catArray[kategorija].elements[ii].seen == false && catArray[kategorija].elements[ii].bought)
            {
                j += 1;
            }
            else if (catArray[kategorija].elements[ii].seen)
            {
                j += 1;
            }
        }
        return j;
    }



    public List<int> getNewElements(int categoryIndex)
    {
        // Collects the indices whose boolNew flag is set, in element order.
        List<int> retList = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                retList.Add(i);
            }
        }
        return retList;
    }


    /// <summary>
    /// vraca SVE neopzenavene elemente, da li su new ili LAKCED uopsote
    /// </summary>
    /// <param name="categoryIndex"></param>
    /// <returns></returns>
    public List<int> getUnseenElements(int categoryIndex)
    {
        // Uses the same two rules as the unseen count, so for any category the list length equals
        // that category's count.
        List<int> retList = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == false && catArray[categoryIndex].elements[i].temp_bought == false)
            {
                retList.Add(i);
            }
            else if (catArray[categoryIndex].elements[i].seen2 == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == true && catArray[categoryIndex].elements[i].temp_bought == true)
            {
                retList.Add(i);
            }
        }
        return retList;
    }


    public int getElementPrice(int categoryIndex, int elementIndex)
    {
        // Raw configured price with no level surcharge, unlike getCurrentElementPrice.
        return catArray[categoryIndex].elements[elementIndex].price;
    }


    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    //prikaz elementa
    public void SetElement(int categoryIndex, int elementIndex)
    {
        // ViewElement runs first to show the element and make it current, then SetActiveProp marks
        // it as the applied selection.
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        // Clears every active flag before setting the chosen one; an out-of-range elementIndex
        // throws only after the clearing, so the category is left with none active.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }

    //simpleToggle
    public void ResetElements()
    {
    }

    public void ResetOtherElements(int exceptThisCat)
    {
    }

    public void ViewElement(int categoryIndex, int elementIndex)
    {
        // Hides every category 0 object first, so only the chosen element's objects end up
        // visible.
        ResetAllElemetnts();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (i == elementIndex)
            {
                // Only Upgrade categories get new textures and objects; other types only log and
                // still have their flags updated below.
                if (catArray[categoryIndex].categoryType == Category.Type.Upgrade)
                {//specificne kategorije i elementi
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    for (int j = 0; j < catArray[categoryIndex].elements[elementIndex].Objects.Length; j++)
                    {
                        if (catArray[categoryIndex].elements[elementIndex].Objects[j] != null)
                        {
                            catArray[categoryIndex].elements[elementIndex].Objects[j].SetActive(true);
                        }
                    }
                }
                else
                {
                    Debug.Log("******* Greska za tip elementa");
                }

                currentCategoryIndex = categoryIndex;


                // Marks a first view of an element with no purchase flag; unlike the counting
                // rules this does not require unlockAtLvl above 1.
                if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].bought == false && catArray[categoryIndex].elements[i].temp_bought == false)
                {
                    catArray[categoryIndex].elements[i].seen = true;
                }
                else if (catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].bought == true && catArray[categoryIndex].elements[i].temp_bought == true)
                {
                    catArray[categoryIndex].elements[i].seen2 = true;
                }

            }

            // Clears current on every element, including the chosen one; the line after the loop
            // then sets it, so exactly one element stays current.
            catArray[categoryIndex].elements[i].current = false;
        }
        catArray[categoryIndex].elements[elementIndex].current = true;
        // Frees assets, such as textures just replaced on the shared materials, that nothing
        // references any more.
        Resources.UnloadUnusedAssets();
    }

    private void ResetAllElemetnts()
    {
        // Works only on category 0's elements, whatever category is about to be viewed.
        for (int i = 0; i < catArray[0].elements.Length; i++)
        {
            for (int j = 0; j < catArray[0].elements[i].Objects.Length; j++)
            {
                if (catArray[0].elements[i].Objects[j] != null)
                {
                    catArray[0].elements[i].Objects[j].SetActive(false);
                }
            }
        }
    }

    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {

    }

    public bool ReturnIsColorableElement()
    {
        return false;
    }

    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        // Categories other than Zid and Posteljina leave both materials unchanged.
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Posteljina)
        {
            PosteljinaMat.color = Color.white;
        }
    }

    //materijal
    private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        // Both materials take the same materialID from their own folders. If the asset is missing
        // or not a texture, the "as" cast gives null and the material loses its texture. Example:
        // materialID 7 with wall tiling (2, 3) loads ".../ZajednickiPaterniZid/7" at scale (2, 3).
        ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
        ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[0].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[0].yTiling);

        PosteljinaMat.mainTexture = Resources.Load(pathToResourcesPosteljine + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
        PosteljinaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[1].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[1].yTiling);
    }

    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }

    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        // Key format "colorActiveSpavacaC{category}E{element}", so category 0 element 4 is saved
        // as "colorActiveSpavacaC0E4".
        PlayerPrefs.SetInt("colorActiveSpavacaC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        // Every element shares the one palette, so the argument does not change the result.
        return palette.list.Length;
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return palette.list.Length;
    }

    private bool IsElementGetNotOnLevel(int cat, int index)
    {
        // True for the chest, sticker collection, install-game and day types; ColecctStones is not
        // included. Navigation uses this to stop on such elements when their level is not reached.
        if (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30)
        {
            return true;
        }
        return false;
    }

    public int getNextElementIndex(int categoryIndex)
    {
        // Wraps to 0 past the last element: with 5 elements and current 4, 5 becomes 0. With no
        // current element the 1000 sentinel plus 1 also becomes 0.
        int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        return nextElementIndex;
    }

    public int getPreviousElementIndex(int categoryIndex)
    {
        // Wraps to the last element below 0: with 5 elements and current 0, -1 becomes 4. The 1000
        // sentinel minus 1 exceeds the range and becomes 0.
        int prevElementIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (prevElementIndex < 0)
        {
            prevElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (prevElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            prevElementIndex = 0;
        }

        return prevElementIndex;
    }

    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        // Returns a new array, so callers can change it without touching the palette.
        Color[] colorList = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            colorList[i] = palette.list[i];
        }

        return colorList;
    }

    public void ViewNextNewElement(int categoryIndex)
    {
        // Shows the first element flagged new and clears the flag; if none is flagged, nothing
        // changes.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    public void ViewNextUnseenElement(int categoryIndex)
    {
        Debug.Log("ViewNextUnseenElement");
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            // Same two rules as the unseen count. Viewing marks a rule-1 element seen, so repeated
            // calls move on to the next match.
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == false && catArray[categoryIndex].elements[i].temp_bought == false)
            {
                ViewElement(categoryIndex, i);
                return;
            }
            else if (catArray[categoryIndex].elements[i].seen2 == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == true && catArray[categoryIndex].elements[i].temp_bought == true)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    public void ViewNextElement(int categoryIndex)
    {
        int tempIndex = getCurrentElementIndex(categoryIndex);

        // Candidate is the next index with wrap-around, computed the same way as
        // getNextElementIndex.
        int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        // With the global unlock flag set, the wrapped candidate is shown with no reachability
        // checks.
        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, nextElementIndex);
            return;
        }

        // The candidate is reachable when its nonzero unlock level is reached, or it was seen or
        // bought.
        if ((catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[nextElementIndex].seen == true || catArray[categoryIndex].elements[nextElementIndex].bought == true)
        {
            tempIndex = nextElementIndex;
        }
        else
        {
            bool foundEl = false;
            int foundElement = 0;
            // Otherwise scans forward to the end without wrapping for a bought, seen or showNext
            // element. Example: 6 elements, current 2, element 3 locked and element 4 showNext, so
            // element 4 is shown.
            for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
                {
                    foundElement = i;
                    foundEl = true;
                    break;
                }
            }
            if (!foundEl)
            {
                int foundElement1 = 0;
                // Second forward scan also accepts reachable elements and unlock types obtained
                // outside levels; if nothing matches, foundElement1 stays 0 and the first element
                // is shown.
                for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].bought == true || IsElementGetNotOnLevel(categoryIndex, i) == true)
                    {
                        foundElement1 = i;
                        break;
                    }
                }
                nextElementIndex = foundElement1;
                tempIndex = nextElementIndex;
            }
            else
            {
                nextElementIndex = foundElement;
                tempIndex = nextElementIndex;
            }

        }

        ViewElement(categoryIndex, tempIndex);
    }

    public void ViewPrevElement(int categoryIndex)
    {
        int tempIndex = getCurrentElementIndex(categoryIndex);

        // Candidate is the previous index with wrap-around, computed the same way as
        // getPreviousElementIndex.
        int nextElementIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }

        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, nextElementIndex);
            return;
        }
        if ((catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[nextElementIndex].seen == true || catArray[categoryIndex].elements[nextElementIndex].bought == true)
        {
            tempIndex = nextElementIndex;
        }
        else
        {
            bool foundEl = false;
            int foundElement = 0;
            // This backward scan stops before index 0, while the fallback scan below includes
            // index 0; if neither matches, index 0 is shown.
            for (int i = nextElementIndex; i > 0; i--)
            {
                if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
                {
                    foundElement = i;
                    foundEl = true;
                    break;
                }
            }
            if (!foundEl)
            {
                int foundElement1 = 0;
                for (int i = nextElementIndex; i >= 0; i--)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].bought == true || IsElementGetNotOnLevel(categoryIndex, i) == true)
                    {
                        foundElement1 = i;
                        break;
                    }
                }
                nextElementIndex = foundElement1;
                tempIndex = nextElementIndex;
            }
            else
            {
                nextElementIndex = foundElement;
                tempIndex = nextElementIndex;
            }

        }
        ViewElement(categoryIndex, tempIndex);

    }

    public void SetItemsVisible()
    {
        // For each active or seen element, marks the element after it as showNext; the last
        // element has no successor. The flag is never cleared here. Example: with 4 elements and
        // element 2 seen, element 3 gets showNext.
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].active == true || catArray[i].elements[j].seen == true)
                {
                    if (j < catArray[i].elements.Length - 1)
                    {
                        catArray[i].elements[j + 1].showNext = true;
                    }
                }
            }
        }
    }

    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        // Marks matching elements bought in every category, then writes both bought arrays right
        // away rather than waiting for SetOnEnd.
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].tipOtklj == kojiDan)
                {
                    catArray[i].elements[j].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    public void UnlockAllElementsForTesting()
    {
        // Sets bought on every element in memory only; it is saved only if a later SetOnEnd or
        // SetItemsUnlocked writes the arrays.
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {

                catArray[i].elements[j].bought = true;
            }

        }
    }

    public int getCurrentElementIndex(int categoryIndex)
    {
        // Returns the first element marked current, or 1000 when none is; the next/previous index
        // helpers wrap that value to 0.
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].current)
            {
                return j;
            }
        }
        return 1000;
    }

    public int getActiveElementIndex(int categoryIndex)
    {
        // Returns the first element marked active, or 1000 when none is; GetActiveData passes it
        // as the default saved index.
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].active)
            {
                return j;
            }
        }
        return 1000;
    }

    //localizacija
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        // Localized name looked up through the element's localizationIndex.
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    public bool IsCurrentElementSelected()
    {

        // True when the viewed element is also the applied one.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        {
            return true;
        }

        return false;
    }

    public bool IsCurrentElementLocked()
    {
        //da li si dosao do tog leveal
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
        {
            return false;
        }

        //da nije premium, da nije zauzeo par
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
        {
            return true;
        }

        return false;
    }

    public bool IsCurrentElementSelect()
    {
        //da li si dosao do tog leveal
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && Konstante.fullGame==false)
            {
                return false;
            }

            //da nije premium, da nije zauzeo par
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return false;
            }

            return true;
        }
        else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true)//da si ga kupio
        {
            return true;
        }

        return false;
    }

    public bool IsCurrentElementPremium()
    {
        // Decided by the chest unlock types rather than the premium field; a bought element always
        // gives false.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsCurrentElementForDialyBonus()
    {
        // True only for an unbought element whose unlock type is one of the six day values.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }


    public bool IsCurrentElementForStones()
    {
        // True only for an unbought element unlocked by ColecctStones.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }

        return false;
    }


    //TEMP DIMANSI

    public bool IsCurrentElementTempBought()
    {
        // Needs a diamond price, an active temp purchase without final purchase, and a nonzero
        // unlock level already reached.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought == true &&  catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }

        return false;
    }

    public bool IsCurrentElementBuyable()
    {
        // Needs a positive coin price, no purchase flag of either kind, and a nonzero unlock level
        // already reached.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }

        return false;
    }

    public void SetCurrentElementBought()
    {
        // Changes only the in-memory flag; it is persisted by the next bought-array write.
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    public void SetCurrentElementTempBought()
    {
        // Uses category 0's current element index for the flag and the timestamp key, while the
        // category comes from currentCategoryIndex. The stored value is DateTime.ToBinary of local
        // time, and a repeat purchase overwrites the earlier timestamp.
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(0)].temp_bought = true;
        PlayerPrefs.SetString("TimeOfPurchaseSpavaca" + getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString());
        Debug.Log("SetCurrentElementTempBought: " + getCurrentElementIndex(0));
    }

    public float GetFullTime() {
        return catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock;
    }

    public float GetRemainingTime()
    {
        // Without a saved timestamp the default is now, so the full timeForUnlock is returned.
        // Example: bought at 10:00 with 3600 s and now 10:30 gives 1800; after 11:00 it gives -1.
        var quitTime = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseSpavaca" + getCurrentElementIndex(0).ToString(), DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(quitTime);

        System.DateTime currentDate = System.DateTime.Now;
        System.DateTime exitDatePlus = oldDate.AddSeconds(catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock);

        System.TimeSpan difference1 = exitDatePlus.Subtract(currentDate);
        Debug.Log("GetRemainingTime: " + getCurrentElementIndex(0) + " : " + difference1);
        if (difference1.TotalSeconds < 0)
        {
            return -1;
        }

        return (float)difference1.TotalSeconds;
    }


    private bool GetRemainingTime2(int index)
    {

        // True only once the saved time plus timeForUnlock has passed. Without a saved key the
        // default is now, so any timeForUnlock of a second or more gives false.
        var quitTime = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseSpavaca" + index.ToString(), DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(quitTime);

        System.DateTime currentDate = System.DateTime.Now;
        System.DateTime exitDatePlus = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

        System.TimeSpan difference1 = exitDatePlus.Subtract(currentDate);
        Debug.Log("GetRemainingTime: " + index + " : " + difference1);
        if (difference1.TotalSeconds < 0)
        {
            return true;
        }
        return false;
    }

    public float GetRemainingTime3(int index)
    {
        // Checks the key first so that an element never bought on a timer gives -1 instead of its
        // full duration.
        if (!PlayerPrefs.HasKey("TimeOfPurchaseSpavaca" + index.ToString()))
        {
            return -1f;
        }

        var quitTime = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseSpavaca" + index.ToString(), DateTime.Now.ToBinary().ToString()));
        System.DateTime oldDate = System.DateTime.FromBinary(quitTime);

        System.DateTime currentDate = System.DateTime.Now;
        System.DateTime exitDatePlus = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

        System.TimeSpan difference1 = exitDatePlus.Subtract(currentDate);

        Debug.Log("GetRemainingTime: " + index + " : " + difference1);
        if (difference1.TotalSeconds < 0)
        {
            return -1;
        }
        return (float)difference1.TotalSeconds;
    }

    public void setDiamondPrice(int price)
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds = price;
    }

    public int getCurrentElementPrice()
    {
        // A reached level returns the base price. Otherwise 500 is added per missing level, capped
        // at 5000. Example: level 3, unlockAtLvl 6 and price 200 give 1700; unlockAtLvl 20 would
        // give 8700, capped to 5000.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {
            int price = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int unlockLvl = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int unlockdiff = unlockLvl - Konstante.level;
            int newPrice = unlockdiff * 500 + price;
            if (newPrice > 5000)
            {
                newPrice = 5000;
            }
            return newPrice;
        }
    }

    public int getCurrentElementPriceDimonds()
    {

        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds;

    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    private void SetActiveData()
    {
        // Saves the index of category 0's current element and flushes PlayerPrefs at once.
        PlayerPrefs.SetInt("spavacaActive0", getCurrentElementIndex(0));
        PlayerPrefs.Save();
    }

    public void GetNotSeenObj()
    {

        for (int j = 0; j < catArray.Length; j++)
        {
            // Reads one bool array per category, sized to the configured element count and
            // defaulting to false, then copies it into the seen flags; the second loop does the
            // same for seen2.
            bool[] retList = PlayerPrefsX.GetBoolArray("SpavacaSeen" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].seen = retList[i];
            }
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] retList = PlayerPrefsX.GetBoolArray("SpavacaSeen2" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].seen2 = retList[i];
            }
        }

    }

    public void SetNotSeenObj()
    {

        for (int j = 0; j < catArray.Length; j++)
        {
            // Writes seen and seen2 as one bool array per category without calling
            // PlayerPrefs.Save; SetOnEnd does the flush.
            bool[] retList = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                retList[i] = catArray[j].elements[i].seen;
            }
            PlayerPrefsX.SetBoolArray("SpavacaSeen" + j.ToString(), retList);
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] retList = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                retList[i] = catArray[j].elements[i].seen2;
            }
            PlayerPrefsX.SetBoolArray("SpavacaSeen2" + j.ToString(), retList);
        }
    }



    private void SetBoughtElements()
    {

        for (int j = 0; j < catArray.Length; j++)
        {
            // Writes bought and temp_bought as one array per category, keyed by category index;
            // GetBoughtElements reads the same keys back.
            bool[] retList = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                retList[i] = catArray[j].elements[i].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtSpavaca" + j.ToString(), retList);
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] retList = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                retList[i] = catArray[j].elements[i].temp_bought;
            }
            PlayerPrefsX.SetBoolArray("tempboughtSpavaca" + j.ToString(), retList);
        }
    }

    private void GetBoughtElements()
    {

        for (int j = 0; j < catArray.Length; j++)
        {
            // Overwrites the in-memory bought and temp_bought flags with the saved arrays,
            // defaulting to false for each element.
            bool[] retList = PlayerPrefsX.GetBoolArray("boughtSpavaca" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].bought = retList[i];
            }
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] retList = PlayerPrefsX.GetBoolArray("tempboughtSpavaca" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].temp_bought = retList[i];
            }
        }

    }


    private void OnEnable()
    {
        // The loads must come before the install check: SetItemsUnlocked writes the in-memory
        // bought flags straight to PlayerPrefs, so running it before GetBoughtElements would let
        // saved flags overwrite its unlocks.
        GetNotSeenObj();
        GetBoughtElements();
        CheckIfExternalGamesInstalled();
    }

    private void CheckIfExternalGamesInstalled()
    {
        // Does nothing when no GameObject named "Komunikacija" exists; otherwise entries 0 and 1
        // of the external game list map to InstallGame1 and InstallGame2.
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]))
            {
                //unlock 
                SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }

            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1]))
            {
                //unlock 
                SetItemsUnlocked(Konstante.DayType.InstallGame2);
            }
        }
        else
        {

        }
    }

    public bool IsCurrentElementForInstallGame()
    {
        // True only for an unbought element unlocked by one of the two install-game types.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    public void SetOnEnd()
    {
        // Writes all four flag arrays and then calls PlayerPrefs.Save, so the data is flushed
        // together.
        SetNotSeenObj();
        SetBoughtElements();
        PlayerPrefs.Save();
    }
    public void SetActiveDataForCategory(int categoryIndex)
    {
        // Only category 0 is handled; any other index changes nothing.
        switch (categoryIndex)
        {
            case 0://spavaca
                // Saves the current index, applies it as the active selection, then saves its
                // color under the same key format that setCurrentColorIndex uses.
                PlayerPrefs.SetInt("spavacaActive0", getCurrentElementIndex(0));

                SetElement(categoryIndex, getCurrentElementIndex(0));
                PlayerPrefs.SetInt("colorActiveSpavacaC0" + "E" + getCurrentElementIndex(0).ToString(), getCurrentColorIndex(0, getCurrentElementIndex(0)));
                break;
        }
    }

    public void GetActiveData()
    {
        // Restores the saved index, falling back to the active element, or to 1000 when none is
        // active. It then refreshes the badge, which also runs the timer check.
        SetElement(0, PlayerPrefs.GetInt("spavacaActive0", getActiveElementIndex(0)));
        SetNewElementsBadgeMainInterface();
    }

    void OnApplicationPause(bool paused)
    {
    }
    #endregion

    public void ChangeLanguage(string[] items, float[] size)
    {
        // Both arrays are indexed by each element's localizationIndex, so they must be longer than
        // the highest index in use.
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }
    }


    //localizacija
    public void SetElementNames()
    {
    }

    //as part of global list for transition 
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        // Returns the same type whatever category is passed.
        return TypeOfDressElement.elementiSpavaca;
    }

    //as part of global list for transition 
    public List<LevelElement> ReturnElementsOnLevel(int level)

    {

        // Gathers every element in all categories whose unlockAtLvl equals the level exactly,
        // storing its name index, name size and the type from ReturnGlobalType.
        List<LevelElement> levelElement = new List<LevelElement>();
        for (int catIndex = 0; catIndex < catArray.Length; catIndex++)
        {

            for (int elementIndex = 0; elementIndex < catArray[catIndex].elements.Length; elementIndex++)
            {
                if (catArray[catIndex].elements[elementIndex].unlockAtLvl == level)
                {
                    LevelElement levEl = new LevelElement();
                    levEl.level = level;
                    Debug.Log("ovo promeni za lokalizaciju4");
                    levEl.nameOfElementIndex = catArray[catIndex].elements[elementIndex].localizationIndex;
                    levEl.sizeOfName = catArray[catIndex].elements[elementIndex].localizationSize;
                    levEl.typeOfElement = ReturnGlobalType(catIndex);
                    levelElement.Add(levEl);
                }
            }

        }

        return levelElement;
    }
}
