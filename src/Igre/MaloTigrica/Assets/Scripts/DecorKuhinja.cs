/*
 * Runs the kitchen decoration screen from an inspector-filled array of categories, each holding
 * elements with unlock, purchase, timer and seen flags. Navigation moves a per-category current
 * flag with wrap-around and skipping rules. ViewElement shows the chosen element's objects,
 * retextures the wall and table-cloth materials and advances its seen flags; SetElement also makes
 * that element the active one. Flags are read from PlayerPrefs and PlayerPrefsX in OnEnable and
 * written back by SetOnEnd, SetItemsUnlocked and SetActiveDataForCategory. Most query methods act
 * on the element found through currentCategoryIndex and its current flag, so an element must be
 * viewed before they are called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Malee;

public class DecorKuhinja : MonoBehaviour {

    /// <summary>
    /// Wall material shared by the room: ChangeMaterialForCategory replaces its texture and tiling,
    /// and ColorElementToWhite resets its tint.
    /// </summary>
    public Material ZidoviMat;
    [Space(5)]

    public Material StoljnakMat;
    /// <summary>
    /// Second table-cloth material. Unlike StoljnakMat it gets a tint from a palette entry picked
    /// by element index, in ChangeMaterialForCategory and ColorElement.
    /// </summary>
    public Material StoljnakMatOdozgo;
    /// <summary>
    /// Category passed to the most recent ViewElement call. Every getCurrent and IsCurrent query
    /// reads it, and it stays 0 until something is viewed.
    /// </summary>
    int currentCategoryIndex;

    /// <summary>
    /// Inspector data, indexed as catArray[category].elements[element]. The reset, timer and
    /// purchase-time paths index category 0 only.
    /// </summary>
    [Space(10)]
    public Category[] catArray;

    /// <summary>
    /// Resources folder prefixes. ChangeMaterialForCategory appends an element's materialID, so
    /// materialID 3 loads entry "3" from each folder.
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";
    private string pathToResourcesStoljnaci = "MenjanjeSoba/PaterniStoljnaci/";

    /// <summary>
    /// One color list shared by every element. getColorsForElement copies it, and the
    /// palette-length getters return its length whatever arguments they get.
    /// </summary>
    public ColoringPalette palette;

    /// <summary>
    /// Shown by SetNewElementsBadgeMainInterface only while the unseen count is above zero.
    /// newElementsCountBadge displays that count, including 0.
    /// </summary>
    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;

    /// <summary>
    /// Turns an element's localizationIndex into display text for GetElementName and
    /// GetCurrentElementName.
    /// </summary>
    public DressUpLocalization dressLocalization;

    /// <summary>
    /// Receives RoomWillFinish calls from CheckIfTimeIsUp for each element index whose purchase
    /// timer is still running.
    /// </summary>
    public RoomFinished roomFinished;

    bool start = true;

    public bool ExecuteInThisScene = true;


    /// <summary>
    /// Concrete serializable subclass of the Malee generic array, so it can be used as the type of
    /// Category.elements.
    /// </summary>
    [System.Serializable]
    public class ElementList : ReorderableArray<Element>
    {
    }

    /// <summary>
    /// A group of elements browsed together. Its type decides whether viewing changes materials and
    /// which materials the coloring methods touch.
    /// </summary>
    [System.Serializable]
    public class Category
    {
        /// <summary>
        /// ViewElement changes materials and objects only for Upgrade and logs an error for every
        /// other type. The coloring methods check Zid and Stoljnak.
        /// </summary>
        public enum Type  { Frizideri, Elementi, Zid, Stoljnak, Prozor,  Upgrade };

        public string categoryName;
        public Type categoryType;

        /// <summary>
        /// The Reorderable attribute draws this array as a reorderable list in the inspector. Its
        /// order sets the element indices used everywhere, including persisted flag arrays and
        /// timer keys.
        /// </summary>
        [Reorderable]
        public ElementList elements;

        public bool colorableSimple;

        public int paletteIndex;
    }


    /// <summary>
    /// Per-element state. bought, temp_bought, seen and seen2 are persisted per category as bool
    /// arrays. The other flags are rebuilt at runtime or come from the inspector.
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string elementName;

        /// <summary>
        /// Set only by UnlockElement.
        /// </summary>
        public bool unlocked;

        /// <summary>
        /// Permanent ownership. It is set by purchases, unlock events and expired timers, and
        /// persisted under "boughtKuhinja" plus the category index.
        /// </summary>
        public bool bought;

        /// <summary>
        /// Marks a timed purchase started by SetCurrentElementTempBought. It is persisted under
        /// "tempboughtKuhinja" plus the category index.
        /// </summary>
        public bool temp_bought;

        /// <summary>
        /// seen is set on the first view while the element is wholly unowned. seen2 is set on a
        /// view after both bought and temp_bought are true. Together they drive the unseen
        /// counters.
        /// </summary>
        public bool seen;
        public bool seen2;

        /// <summary>
        /// Read only by getNewElements.
        /// </summary>
        public bool boolNew;

        /// <summary>
        /// active marks the applied choice and is kept to one per category by SetActiveProp.
        /// current marks the element on display and is kept to one by ViewElement.
        /// </summary>
        public bool active;
        public bool current;

        /// <summary>
        /// Checked only by IsCurrentElementLocked and IsCurrentElementSelect.
        /// IsCurrentElementPremium looks at tipOtklj instead.
        /// </summary>
        public bool premium;

        /// <summary>
        /// Set by SetItemsVisible on the element that follows an active or seen one. It lets
        /// ViewNextElement and ViewPrevElement stop on an element that is otherwise unreachable.
        /// </summary>
        public bool showNext;

        /// <summary>
        /// How the element is obtained. SetItemsUnlocked matches on it, and IsElementGetNotOnLevel
        /// lists the values that make an element reachable without its level.
        /// </summary>
        public Konstante.DayType tipOtklj;

        /// <summary>
        /// Level at which the element opens. The value 0 is treated apart: level checks in
        /// navigation and selection require it to be nonzero, and the unseen counters require it
        /// above 1.
        /// </summary>
        public int unlockAtLvl;

        /// <summary>
        /// price is the coin cost, which getCurrentElementPrice raises below the unlock level.
        /// diamonds is the cost for a timed purchase, set at runtime by setDiamondPrice.
        /// </summary>
        public int price;
        public int diamonds;

        /// <summary>
        /// Timer length in seconds, added to the stored purchase time by the GetRemainingTime
        /// methods.
        /// </summary>
        public float timeForUnlock;

        [Space(5)]
        [Header("----------------------")]
        public bool materialChange;
        public Material mat;

        /// <summary>
        /// Name of the texture loaded from both Resources folders by ChangeMaterialForCategory.
        /// </summary>
        public int materialID;
        /// <summary>
        /// Entry 0 holds the wall tiling and entry 1 the table-cloth tiling, so an Upgrade element
        /// needs at least two entries.
        /// </summary>
        public MaterialProps[] materialElements;

        public bool simpleObjects;
        /// <summary>
        /// Scene objects shown when the element is viewed. Null entries are skipped both when
        /// showing and when hiding.
        /// </summary>
        public GameObject[] Objects;

        public bool colorable;
        /// <summary>
        /// Stored by setCurrentColorIndex and written into PlayerPrefs by SetActiveDataForCategory.
        /// </summary>
        public int currentColorIndex;
        public int defaultColorIndex;

        /// <summary>
        /// Index into the arrays passed to ChangeLanguage and into dressLocalization. It is also
        /// copied into LevelElement by ReturnElementsOnLevel.
        /// </summary>
        [Header("----------------------")]
        public int localizationIndex;
        /// <summary>
        /// Text scale taken from the size array in ChangeLanguage and passed on through
        /// LevelElement.sizeOfName.
        /// </summary>
        public float localizationSize = 1.0f;
    }

    /// <summary>
    /// Integer tiling pair that ChangeMaterialForCategory turns into a Vector2 texture scale.
    /// </summary>
    [System.Serializable]
    public class MaterialProps
    {
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }

    /// <summary>
    /// Named color list. Its list entries are indexed by element index and by color index.
    /// </summary>
    [System.Serializable]
    public class ColoringPalette
    {
        public string name;
        public Color[] list;
    }

    /// <summary>
    /// Maps the current element's tipOtklj to 1 for Chest1 and 2 for Chest2. Every other type
    /// returns 3, including types that are not chests. An element in the current category must have
    /// been viewed, or the 1000 index from getCurrentElementIndex is out of range.
    /// </summary>
    public int VratiTipKovcega()
    {
        int cat = getCurrentCategoryIndex();
        int elementi = getCurrentElementIndex(cat);

        if (this.catArray[cat].elements[elementi].tipOtklj == Konstante.DayType.Chest1)
        {
            return 1;
        }
        else if (this.catArray[cat].elements[elementi].tipOtklj == Konstante.DayType.Chest2)
        {
            return 2;
        }
        else
        {
            return 3;
        }
    }

    /// <summary>
    /// Walks every category and element index j. When the timer stored for index j has run out, an
    /// element that is seen, not yet seen2, temp_bought and not bought gets bought set on
    /// catArray[0]. Any timer still running is then handed to roomFinished. Timers are keyed by
    /// element index alone, so the same j in every category reads the same key.
    /// </summary>
    public void CheckIfTimeIsUp()
    {

        float asdasdasd = GetRemainingTime();

        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                // A missing key counts as a purchase made at the moment of the call. An element
                // with no stored time and a positive timeForUnlock therefore reads as not expired
                // here.
                if (GetRemainingTime2(j) == true)
                {
                    if (catArray[i].elements[j].seen == true && catArray[i].elements[j].seen2 == false
                    && catArray[i].elements[j].temp_bought == true && catArray[i].elements[j].bought == false)
                    {
                        Debug.Log("SetCurrentElementBought: " + j);
                        catArray[0].elements[j].bought = true;
                    }
                }

                // The value is -1 when no time is stored or the timer has expired; otherwise it is
                // the seconds left.
                float noveStvari = GetRemainingTime3(j);

                Debug.Log("____________VREME__________ " + noveStvari);
                if (noveStvari != -1)
                {
                    // The 3-second margin is added to the remaining time. Example: 120 seconds
                    // left gives RoomWillFinish(1, 123, j).
                    roomFinished.RoomWillFinish(1, noveStvari + 3.0f, j);
                }
            }
        }
    }

    /// <summary>
    /// Total of the per-category counts from GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// It does not refresh timers first, unlike SetNewElementsBadgeMainInterface.
    /// </summary>
    public int CountNewElements()
    {
        List<int> listaNoviElementi = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int resVrednost = 0;
        for (int i = 0; i < listaNoviElementi.Count; i++)
        {
            resVrednost += listaNoviElementi[i];
        }

        return resVrednost;
    }

    public void SetNewElementsBadgeMainInterface()
    {
        // Timers are checked before counting. An element whose timer just ran out becomes bought
        // and temp_bought with seen2 false, so the second unseen rule counts it again until it is
        // viewed.
        CheckIfTimeIsUp();

        List<int> listaNoviElementi = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int resVrednost = 0;
        for (int i = 0; i < listaNoviElementi.Count; i++)
        {
            resVrednost += listaNoviElementi[i];
        }

        if (resVrednost == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }

        newElementsCountBadge.text = resVrednost.ToString();
    }

    /// <summary>
    /// Returns one count per category, in catArray order. An element counts when the level has
    /// reached its unlockAtLvl, that value is above 1, and either it is unseen and not owned at
    /// all, or it is not yet seen2 with both bought and temp_bought set. Example: level 5,
    /// unlockAtLvl 3, seen false, no purchase flags gives a count of 1. Elements with unlockAtLvl 0
    /// or 1 never count.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        List<int> res = new List<int>();

        // Filling every slot first keeps the res[k] assignment below in range.
        for (int i = 0; i < catArray.Length; i++)
        {
            res.Add(0);
        }

        for (int k = 0; k < catArray.Length; k++)
        {
            int number = 0;
            for (int i = 0; i < catArray[k].elements.Length; i++)
            {
                if (catArray[k].elements[i].seen == false && Konstante.level >= catArray[k].elements[i].unlockAtLvl
                    && catArray[k].elements[i].unlockAtLvl > 1 && catArray[k].elements[i].bought == false
                    && catArray[k].elements[i].temp_bought == false)
                {
                    number++;
                }
                else if (catArray[k].elements[i].seen2 == false && Konstante.level >= catArray[k].elements[i].unlockAtLvl
                    && catArray[k].elements[i].unlockAtLvl > 1 && catArray[k].elements[i].bought == true
                    && catArray[k].elements[i].temp_bought == true)
                {
                    number++;
                }
            }
            res[k] = number;
        }

        return res;
    }

    /// <summary>
    /// Counts elements that are seen; or unseen with unlockAtLvl at least 1 and reached; or unseen
    /// with unlockAtLvl 0 and bought. Unlike the unseen counters it includes level-1 elements and
    /// ignores purchase flags in the first rule. Example: level 1 with elements {seen},
    /// {unlockAtLvl 1, unseen} and {unlockAtLvl 2, unseen} gives 2.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija)
    {
        int res = 0;
        for (int i = 0; i < catArray[kategorija].elements.Length; i++)
        {
            if (catArray[kategorija].elements[i].seen == false && Konstante.level >= catArray[kategorija].elements[i].unlockAtLvl
                    && catArray[kategorija].elements[i].unlockAtLvl >= 1)
            {
                res++;
            }
            else if (catArray[kategorija].elements[i].unlockAtLvl == 0 && catArray[kategorija].elements[i].seen == false
                && catArray[kategorija].elements[i].bought == true)
            {
                res++;
            }
            else if (catArray[kategorija].elements[i].seen == true)
            {
                res++;
            }
        }

        return res;
    }

    /// <summary>
    /// Indices of elements whose boolNew flag is set, in ascending order.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {
        List<int> newEl = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew == true)
                newEl.Add(i);
        }

        return newEl;
    }

    /// <summary>
    /// Index version of the count in GetCategoryIndecesAndElementsNumberForUnseenElements, using
    /// the same two rules. Both must change together to keep the badge number and this list in
    /// agreement.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {
        List<int> newEl = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                    && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == false
                    && catArray[categoryIndex].elements[i].temp_bought == false)
            {
                newEl.Add(i);
            }
            else if (catArray[categoryIndex].elements[i].seen2 == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                    && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == true
                    && catArray[categoryIndex].elements[i].temp_bought == true)
            {
                newEl.Add(i);
            }
        }

        return newEl;
    }

    public int getElementPrice(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].price;
    }

    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// The order is needed. ViewElement moves the current flag and marks the element seen, then
    /// SetActiveProp makes the same element the only active one in its category.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Clearing every flag first keeps exactly one active element per category. An out-of-range
    /// elementIndex throws only after the clear.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }

        catArray[categoryIndex].elements[elementIndex].active = true;
    }

    public void ResetElements()
    {

    }

    public void ResetOtherElements(int exceptThisCat)
    {

    }

    /// <summary>
    /// Hides the objects of every category-0 element. For an Upgrade category it then swaps
    /// materials and shows the chosen element's objects, records the category as current and
    /// advances seen or seen2. Last it moves the current flag to the chosen index. If elementIndex
    /// is outside the category, every current flag is cleared and the final assignment throws.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        // Hiding everything first leaves only the chosen element's objects visible.
        ResetAllElemetnts();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (i == elementIndex)
            {
                if (this.catArray[categoryIndex].categoryType == Category.Type.Upgrade)
                {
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

                // First view of an element not owned in any way. Example: seen false, level 4 with
                // unlockAtLvl 2, bought and temp_bought both false gives seen = true, which takes
                // it out of the first unseen rule.
                if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                    && catArray[categoryIndex].elements[i].bought == false && catArray[categoryIndex].elements[i].temp_bought == false)
                {
                    catArray[categoryIndex].elements[i].seen = true;
                }

                // Runs after the check above and needs seen already true. An element seen earlier
                // and now bought through a timer gets seen2, which takes it out of the second
                // unseen rule.
                if (catArray[categoryIndex].elements[i].seen == true && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                    && catArray[categoryIndex].elements[i].bought == true && catArray[categoryIndex].elements[i].temp_bought == true)
                {
                    catArray[categoryIndex].elements[i].seen2 = true;
                }
            }

            // Cleared for every index, the chosen one included, and set again after the loop, so
            // only one element stays current.
            catArray[categoryIndex].elements[i].current = false;
        }

        catArray[categoryIndex].elements[elementIndex].current = true;

        // Lets Unity release textures that no longer have references after the material swap.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Walks category 0 only and hides every non-null object of every element there.
    /// </summary>
    void ResetAllElemetnts()
    {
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

    /// <summary>
    /// Acts only for Stoljnak categories and tints the top table-cloth material from the palette.
    /// elementIndex must be below the palette length.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {

        if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            Debug.Log("boji: " + palletteColorIndex);
            StoljnakMatOdozgo.color = palette.list[elementIndex];
        }
    }

    public bool ReturnIsColorableElement()
    {
        return false;
    }

    /// <summary>
    /// Zid resets the wall tint and Stoljnak resets both table-cloth tints. Other category types
    /// leave the materials unchanged.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            StoljnakMat.color = Color.white;
            StoljnakMatOdozgo.color = Color.white;
        }
    }

    /// <summary>
    /// Loads two textures with the same materialID from the two Resources folders. The "as" cast
    /// yields null if the asset is missing or is not a Texture2D. Tiling comes from
    /// materialElements[0] for the wall and [1] for the table cloth; for example, xTiling 2 and
    /// yTiling 3 give a scale of (2, 3). The top cloth tint uses the palette entry at elementIndex.
    /// </summary>
    void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
        ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[0].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[0].yTiling);

        StoljnakMat.mainTexture = Resources.Load(pathToResourcesStoljnaci + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
        StoljnakMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[1].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[1].yTiling);

        StoljnakMatOdozgo.color = palette.list[elementIndex];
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

    /// <summary>
    /// Updates the in-memory index and writes it under "colorActiveKuhinjaC" + category + "E" +
    /// element. For example, category 0, element 2 uses "colorActiveKuhinjaC0E2". Nothing is
    /// flushed to disk here.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;

        PlayerPrefs.SetInt("colorActiveKuhinjaC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    /// <summary>
    /// This and the next two getters return the full palette length and ignore their argument.
    /// </summary>
    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        return this.palette.list.Length;
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return this.palette.list.Length;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return this.palette.list.Length;
    }

    /// <summary>
    /// True for chest, sticker-collection, install-game and daily-bonus unlock types. The fallback
    /// scans in navigation use it to reach such elements even when their level has not been
    /// reached. ColecctStones is not in the list.
    /// </summary>
    bool IsElementGetNotOnLevel(int cat, int index)
    {

        if (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30
            )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Wraps past the last element to 0. Example: 5 elements with current 4 gives 0. With no
    /// current element the 1000 index becomes 1001, which wraps to 0 as well.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex) + 1;

        if (elementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndex = 0;
        }

        if (elementIndex < 0)
        {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        return elementIndex;
    }

    /// <summary>
    /// Wraps from 0 to the last index. With no current element, 999 is above the last index of any
    /// category shorter than 1000 elements, so the result is 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex) - 1;

        if (elementIndex < 0)
        {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        if (elementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndex = 0;
        }

        return elementIndex;
    }

    /// <summary>
    /// Returns a new array holding the palette colors. The caller can change it without changing
    /// palette.list.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] list = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            list[i] = this.palette.list[i];
        }

        return list;
    }

    /// <summary>
    /// Views the first element, in index order, that meets either unseen rule of getUnseenElements.
    /// Nothing is viewed when none qualifies.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                    && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == false
                    && catArray[categoryIndex].elements[i].temp_bought == false)
            {
                ViewElement(categoryIndex, i);
                return;
            }
            else if (catArray[categoryIndex].elements[i].seen2 == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl
                    && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought == true
                    && catArray[categoryIndex].elements[i].temp_bought == true)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// With otkljucaniSviItemi set, it steps to the next index with wrap-around. Otherwise the next
    /// index is kept if it is level-reached, seen or bought. If not, a forward scan takes the first
    /// element that is bought, seen or showNext, and a second scan takes the first element that is
    /// level-reached, seen, bought or obtained without a level. The scans stop at the end of the
    /// array without wrapping.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex);

        int nextIndex = getCurrentElementIndex(categoryIndex) + 1;

        if (nextIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextIndex = 0;
        }

        if (nextIndex < 0)
        {
            nextIndex = catArray[categoryIndex].elements.Length - 1;
        }

        if (Konstante.otkljucaniSviItemi == true)
        {
            ViewElement(categoryIndex, nextIndex);
            return;
        }

        // && binds tighter than ||, so this reads (unlockAtLvl nonzero and reached) or seen or
        // bought. Example: level 3, next element unlockAtLvl 8 and unseen fails, and the scans
        // run.
        if (catArray[categoryIndex].elements[nextIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextIndex].unlockAtLvl <= Konstante.level
            || catArray[categoryIndex].elements[nextIndex].seen == true || catArray[categoryIndex].elements[nextIndex].bought == true)
        {
            elementIndex = nextIndex;
        }
        else
        {
            bool ispunjen = false;
            int unlockedIndex = 0;
            for (int i = nextIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].showNext == true)
                {
                    unlockedIndex = i;
                    ispunjen = true;
                    break;
                }
            }

            if (ispunjen == false)
            {
                // Defaults to 0, so when neither scan finds an element the view jumps to the first
                // element.
                int j = 0;

                for (int i = nextIndex; i < catArray[categoryIndex].elements.Length; i++)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)
                        || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].bought == true
                        || (this.IsElementGetNotOnLevel(categoryIndex, i)))
                    {
                        j = i;
                        break;
                    }
                }

                nextIndex = j;
                elementIndex = nextIndex;
            }
            else
            {
                nextIndex = unlockedIndex;
                elementIndex = nextIndex;
            }
        }


        ViewElement(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Mirror of ViewNextElement that steps backward and wraps from 0 to the last index. When
    /// prevIndex fails the check, the scans move toward index 0 and fall back to element 0 when
    /// nothing matches.
    /// </summary>
    public void ViewPrevElement(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex);

        int prevIndex = getCurrentElementIndex(categoryIndex) - 1;

        if (prevIndex < 0)
        {
            prevIndex = catArray[categoryIndex].elements.Length - 1;
        }

        if (prevIndex > catArray[categoryIndex].elements.Length - 1)
        {
            prevIndex = 0;
        }

        if (Konstante.otkljucaniSviItemi == true)
        {
            ViewElement(categoryIndex, prevIndex);
            return;
        }

        if (catArray[categoryIndex].elements[prevIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[prevIndex].unlockAtLvl <= Konstante.level
              || catArray[categoryIndex].elements[prevIndex].seen == true || catArray[categoryIndex].elements[prevIndex].bought == true)
        {
            elementIndex = prevIndex;
        }
        else
        {
            bool ispunjen = false;
            int unlockedIndex = 0;
            // This scan stops before index 0, which only the second scan below checks.
            for (int i = prevIndex; i > 0; i--)
            {
                if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].showNext == true)
                {
                    unlockedIndex = i;
                    ispunjen = true;
                    break;
                }
            }

            if (ispunjen == false)
            {
                int j = 0;

                for (int i = prevIndex; i >= 0; i--)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)
                        || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].bought == true
                        || this.IsElementGetNotOnLevel(categoryIndex, i))
                    {
                        j = i;
                        break;
                    }
                }

                prevIndex = j;
                elementIndex = prevIndex;
            }
            else
            {
                prevIndex = unlockedIndex;
                elementIndex = prevIndex;
            }
        }

        ViewElement(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Any element that is active or seen sets showNext on the next element; the last element has
    /// no next one. Example: elements 0 and 2 seen in a 4-element category flag 1 and 3. Flags are
    /// only set here, never cleared.
    /// </summary>
    public void SetItemsVisible()
    {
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

    /// <summary>
    /// Sets bought on every element in any category whose tipOtklj matches, then writes the bought
    /// and temp_bought arrays. PlayerPrefs.Save is not called here.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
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

    /// <summary>
    /// Changes flags in memory only. They reach PlayerPrefs on the next SetBoughtElements call,
    /// through SetOnEnd or SetItemsUnlocked.
    /// </summary>
    public void UnlockAllElementsForTesting()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = true;
            }
        }
    }

    /// <summary>
    /// Returns the first index whose current flag is set, or 1000 when none is. Callers that index
    /// elements with the result need a prior ViewElement in that category.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].current == true)
            {
                return i;
            }
        }

        return 1000;
    }

    /// <summary>
    /// Same search on the active flag, also returning 1000 when no element is active.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].active == true)
            {
                return i;
            }
        }

        return 1000;
    }

    public string GetElementName(int categoryIndex, int elementIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    /// <summary>
    /// Tells whether the element on display is also the applied one.
    /// </summary>
    public bool IsCurrentElementSelected()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active == true)
        {
            return true;
        }

        return false;

    }

    /// <summary>
    /// Never locked once the level reaches unlockAtLvl. Below that level, an unbought premium
    /// element returns false before the price check, and otherwise an unbought element with price 0
    /// or more is locked. Example: level 2, unlockAtLvl 5, price 300, not premium, unbought gives
    /// true.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true
                && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return false;
            }

            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 &&
                catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// When the level has reached a nonzero unlockAtLvl, the element is selectable unless it is
    /// premium without fullGame, or it has a positive price and is unbought. Otherwise, including
    /// unlockAtLvl 0, it is selectable only when bought. Example: unlockAtLvl 0 and unbought gives
    /// false.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && Konstante.fullGame == false)
            {
                return false;
            }

            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0
                && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return false;
            }

            return true;
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Driven by the chest unlock types and the bought flag, not by the premium field.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
                return true;
        }

        return false;
    }

    /// <summary>
    /// True for an unbought element with a Day5 to Day30 unlock type.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20
              || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
                return true;
        }

        return false;
    }

    public bool IsCurrentElementForStones()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A timer is running: the element has a diamond price, temp_bought is set without bought, and
    /// the level has reached a nonzero unlockAtLvl.
    /// </summary>
    public bool IsCurrentElementTempBought()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds > 0
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought == true
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Coin purchase is possible: positive price, no purchase flag of either kind, and a nonzero
    /// unlockAtLvl that the level has reached.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].temp_bought == false
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// In memory only. It is saved by SetOnEnd or SetItemsUnlocked.
    /// </summary>
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    /// <summary>
    /// Both the flagged element and the key suffix use the current index of category 0, which
    /// matches the catArray[0] lookups in the timer readers. ToBinary keeps the DateTime kind, so
    /// FromBinary restores the same local time.
    /// </summary>
    public void SetCurrentElementTempBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(0)].temp_bought = true;
        PlayerPrefs.SetString("TimeOfPurchaseKuhinja" + getCurrentElementIndex(0).ToString(), DateTime.Now.ToBinary().ToString());

        Debug.Log("SetCurrentElementTempBought: " + getCurrentElementIndex(0));
    }

    /// <summary>
    /// Full timer length in seconds for category 0's current element.
    /// </summary>
    public float GetFullTime()
    {
        return catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock;
    }

    /// <summary>
    /// Seconds left equal stored purchase time plus timeForUnlock minus now. Example: bought 240 s
    /// ago with timeForUnlock 600 gives 360. Once the difference goes negative it returns -1. A
    /// missing key defaults to now, which returns about the full timeForUnlock.
    /// </summary>
    public float GetRemainingTime()
    {

        // Convert.ToInt64 throws if the stored string is not a whole number.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKuhinja" + getCurrentElementIndex(0).ToString(), DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        System.DateTime newDate = System.DateTime.Now;
        DateTime modifiedNewDate = oldDate.AddSeconds(catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock);
        System.TimeSpan difference = modifiedNewDate.Subtract(newDate);

        Debug.Log("GetRemainingTime: " + getCurrentElementIndex(0) + " : " + difference);

        if (difference.TotalSeconds < 0)
        {
            return -1.0f;
        }
        else
        {
            return (float)difference.TotalSeconds;
        }
    }

    /// <summary>
    /// Same arithmetic as GetRemainingTime for an explicit element index, reporting only whether
    /// the timer has gone past zero.
    /// </summary>
    bool GetRemainingTime2(int index)
    {
        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKuhinja" + index.ToString(), DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        System.DateTime newDate = System.DateTime.Now;
        DateTime modifiedNewDate = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);
        System.TimeSpan difference = modifiedNewDate.Subtract(newDate);

        Debug.Log("GetRemainingTime: " + index + " : " + difference);

        if (difference.TotalSeconds < 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public float GetRemainingTime3(int index)
    {
        // Unlike the other two readers, a missing key returns -1 here instead of assuming a
        // purchase just now. CheckIfTimeIsUp therefore schedules only elements that really started
        // a timer.
        if (!PlayerPrefs.HasKey("TimeOfPurchaseKuhinja" + index.ToString()))
        {
            return -1.0f;
        }

        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKuhinja" + index.ToString(), DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        System.DateTime newDate = System.DateTime.Now;
        DateTime modifiedNewDate = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);
        System.TimeSpan difference = modifiedNewDate.Subtract(newDate);

        Debug.Log("GetRemainingTime: " + index + " : " + difference);

        if (difference.TotalSeconds < 0)
        {
            return -1.0f;
        }
        else
        {
            return (float)difference.TotalSeconds;
        }
    }

    /// <summary>
    /// Sets the diamond cost of the current element in memory. IsCurrentElementTempBought needs it
    /// above 0.
    /// </summary>
    public void setDiamondPrice(int price)
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds = price;
    }

    /// <summary>
    /// Returns the base price once the level reaches unlockAtLvl. Below that level it adds 500 per
    /// missing level, capped at 5000. Example: price 800, unlockAtLvl 7, level 3 gives 4 × 500 +
    /// 800 = 2800. unlockAtLvl 12 at level 1 gives 6300, capped to 5000.
    /// </summary>
    public int getCurrentElementPrice()
    {
        int cena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {
            int nivo = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int razlika = nivo - Konstante.level;
            int cena2 = razlika * 500 + cena;

            if (cena2 > 5000)
            {
                cena2 = 5000;
            }

            return cena2;
        }
    }

    public int getCurrentElementPriceDimonds()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].diamonds;
    }

    public float getTimeForItem()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeForUnlock;
    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    /// <summary>
    /// Stores the current index of category 0 and flushes PlayerPrefs to disk.
    /// </summary>
    void SetActiveData()
    {
        PlayerPrefs.SetInt("kuhinjaActive0", getCurrentElementIndex(0));

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Loads seen from "KuhinjaSeen" plus the category index and seen2 from "KuhinjaSeen2" plus the
    /// category index, asking for false defaults and the category's element count.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] res = PlayerPrefsX.GetBoolArray("KuhinjaSeen" + i.ToString(), false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].seen = res[j];
            }
        }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] res = PlayerPrefsX.GetBoolArray("KuhinjaSeen2" + i.ToString(), false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].seen2 = res[j];
            }
        }
    }

    /// <summary>
    /// Mirror of GetNotSeenObj. Array position j is element j, so reordering elements in the
    /// inspector shifts the stored flags. It writes without flushing; SetOnEnd calls
    /// PlayerPrefs.Save.
    /// </summary>
    public void SetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] data = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                data[j] = catArray[i].elements[j].seen;
            }
            PlayerPrefsX.SetBoolArray("KuhinjaSeen" + i.ToString(), data);
        }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] data = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                data[j] = catArray[i].elements[j].seen2;
            }
            PlayerPrefsX.SetBoolArray("KuhinjaSeen2" + i.ToString(), data);
        }
    }

    /// <summary>
    /// Writes bought and temp_bought for each category, one bool per element in index order.
    /// PlayerPrefs.Save is not called here.
    /// </summary>
    void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] data = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                data[j] = catArray[i].elements[j].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtKuhinja" + i.ToString(), data);
        }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] data = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                data[j] = catArray[i].elements[j].temp_bought;
            }
            PlayerPrefsX.SetBoolArray("tempboughtKuhinja" + i.ToString(), data);
        }
    }

    /// <summary>
    /// Replaces the in-memory bought and temp_bought flags with the stored arrays, so it must run
    /// before anything that sets those flags for the session.
    /// </summary>
    void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] res = PlayerPrefsX.GetBoolArray("boughtKuhinja" + i.ToString(), false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = res[j];
            }
        }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] res = PlayerPrefsX.GetBoolArray("tempboughtKuhinja" + i.ToString(), false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].temp_bought = res[j];
            }
        }

    }

    /// <summary>
    /// The order matters. Flags are loaded before SetItemsVisible derives showNext from seen, and
    /// before the install check marks elements bought and writes the arrays. Running that check
    /// earlier would let GetBoughtElements overwrite its flags.
    /// </summary>
    void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
        SetItemsVisible();

        CheckIfExternalGamesInstalled();
    }


    /// <summary>
    /// Does nothing when no object named Komunikacija exists. Entries 0 and 1 of
    /// Konstante.paketiEksternihIgara correspond to InstallGame1 and InstallGame2, and each match
    /// marks its elements bought and saves the arrays.
    /// </summary>
    void CheckIfExternalGamesInstalled()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]))
            {
                SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1]))
            {
                SetItemsUnlocked(Konstante.DayType.InstallGame2);
            }
        }
    }

    /// <summary>
    /// True for an unbought element unlocked by either install-game type.
    /// </summary>
    public bool IsCurrentElementForInstallGame()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Writes seen, seen2, bought and temp_bought, then PlayerPrefs.Save flushes everything to
    /// disk.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();

        PlayerPrefs.Save();
    }

    /// <summary>
    /// For categories 0 to 4 it stores the current index under "kuhinjaActive" plus the category,
    /// applies it through SetElement, and stores its color index. Any other index does nothing, and
    /// nothing is flushed to disk.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        switch (categoryIndex)
        {
            case 0:
                PlayerPrefs.SetInt("kuhinjaActive0", getCurrentElementIndex(0));
                this.SetElement(categoryIndex, this.getCurrentElementIndex(0));
                PlayerPrefs.SetInt("colorActiveKuhinjaC0E" + getCurrentElementIndex(0).ToString(), this.getCurrentColorIndex(0, this.getCurrentElementIndex(0)));
                break;

            case 1:
                PlayerPrefs.SetInt("kuhinjaActive1", getCurrentElementIndex(1));
                this.SetElement(categoryIndex, this.getCurrentElementIndex(1));
                PlayerPrefs.SetInt("colorActiveKuhinjaC1E" + getCurrentElementIndex(1).ToString(), this.getCurrentColorIndex(1, this.getCurrentElementIndex(1)));
                break;

            case 2:
                PlayerPrefs.SetInt("kuhinjaActive2", getCurrentElementIndex(2));
                this.SetElement(categoryIndex, this.getCurrentElementIndex(2));
                PlayerPrefs.SetInt("colorActiveKuhinjaC2E" + getCurrentElementIndex(2).ToString(), this.getCurrentColorIndex(2, this.getCurrentElementIndex(2)));
                break;

            case 3:
                PlayerPrefs.SetInt("kuhinjaActive3", getCurrentElementIndex(3));
                this.SetElement(categoryIndex, this.getCurrentElementIndex(3));
                PlayerPrefs.SetInt("colorActiveKuhinjaC3E" + getCurrentElementIndex(3).ToString(), this.getCurrentColorIndex(3, this.getCurrentElementIndex(3)));
                break;

            case 4:
                PlayerPrefs.SetInt("kuhinjaActive4", getCurrentElementIndex(4));
                this.SetElement(categoryIndex, this.getCurrentElementIndex(4));
                PlayerPrefs.SetInt("colorActiveKuhinjaC4E" + getCurrentElementIndex(4).ToString(), this.getCurrentColorIndex(4, this.getCurrentElementIndex(4)));
                break;
        }
    }

    /// <summary>
    /// Restores category 0 from "kuhinjaActive0", falling back to the active element, then
    /// refreshes the badge. With no stored value and no active element, the 1000 fallback index
    /// makes SetElement throw.
    /// </summary>
    public void GetActiveData()
    {
        this.SetElement(0, PlayerPrefs.GetInt("kuhinjaActive0", getActiveElementIndex(0)));

        SetNewElementsBadgeMainInterface();
    }

    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// items and size are indexed by each element's localizationIndex, so both arrays must extend
    /// past the largest index used.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }
    }

    public void SetElementNames()
    {

    }

    /// <summary>
    /// Returns elementiKuhinja for every category index.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        return TypeOfDressElement.elementiKuhinja;
    }

    /// <summary>
    /// Builds one LevelElement for each element whose unlockAtLvl equals level exactly, going
    /// through categories and elements in array order.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> res = new List<LevelElement>();

        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].unlockAtLvl == level)
                {
                    LevelElement tempElement = new LevelElement();

                    tempElement.level = level;
                    Debug.Log("ovo promeni za lokalizaciju2");
                    tempElement.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    tempElement.sizeOfName = catArray[i].elements[j].localizationSize;
                    tempElement.typeOfElement = this.ReturnGlobalType(i);

                    res.Add(tempElement);
                }
            }
        }

        return res;
    }
}
