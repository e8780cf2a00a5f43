/*
 * Holds the decor catalogue for one room as categories of elements and applies a chosen element by
 * swapping the textures and tiling of three shared materials and showing that element's scene
 * objects. Each element carries per-player flags (seen, seen2, bought, temp_bought, active,
 * current, showNext). These flags are loaded from PlayerPrefs in OnEnable and written back by
 * SetOnEnd. Navigation methods pick which element to view by player level and those flags, and
 * ViewElement is the single place that updates the scene and the viewed-element state. Timed
 * purchases store a purchase timestamp per element index in PlayerPrefs, and CheckIfTimeIsUp turns
 * expired ones into full purchases. Almost every "current element" query indexes catArray by
 * getCurrentCategoryIndex and getCurrentElementIndex, so a current element must exist before they
 * are called.
 */
using UnityEngine;
using Malee;
using System.Collections.Generic;
using System;

/// <summary>
/// MonoBehaviour whose inspector data (catArray, the three materials, palette) define the
/// catalogue, while the boolean fields on each Element are runtime state restored from and saved to
/// PlayerPrefs.
/// </summary>
public class DecorDnevna : MonoBehaviour
{
   public Material ZidoviMat;
   [Space(5)]
   public Material PodMat;
   [Space(5)]
   public Material TepihMat;


   /// <summary>
   /// A concrete, non-generic subclass of the Malee ReorderableArray, so Unity can serialize the
   /// element list and draw it as a reorderable list in the inspector.
   /// </summary>
   [Serializable] public class ElementList: ReorderableArray<Element> {}
   /// <summary>
   /// Category last passed to ViewElement, which is the only writer; it starts at 0, so category 0
   /// is used until something is viewed.
   /// </summary>
   private int currentCategoryIndex;
   /// <summary>
   /// One catalogue group; its categoryType decides whether ViewElement applies materials and
   /// objects for its elements.
   /// </summary>
   [Serializable]
   public class Category
   {
       public string categoryName;
       /// <summary>
       /// Only Upgrade is acted on by ViewElement and ChangeMaterialForCategory; any other value
       /// makes ViewElement log and apply nothing.
       /// </summary>
       public enum Type {KonzolaGames,KonzolaSlike , Zid, Pod, Tepih,Upgrade}
       public Type categoryType;
       /// <summary>
       /// Malee attribute that draws this list with the reorderable inspector UI.
       /// </summary>
       [Reorderable]
       public ElementList elements;
       public bool colorableSimple;
       public int paletteIndex;
   }


   [Space(10)]
   public Category[] catArray;

   /// <summary>
   /// One selectable decor option: unlock rules, prices, the texture names and tiling applied to
   /// the materials, the scene objects it shows, and its per-player flags.
   /// </summary>
   [Serializable]
   public class Element
   {
       public string elementName;
       public bool unlocked;
       public bool bought;  // kupljeno potpuno
       public bool temp_bought;//angazovanirano na odredjeno vreme
       /// <summary>
       /// Set by ViewElement the first time a not-yet-bought element is viewed; while false, such
       /// an element counts as new in the badge logic.
       /// </summary>
       public bool seen;     
	
	   //comment for days to mark that item has been seen
       public bool seen2;     //two for days to mark second showing
	
       /// <summary>
       /// The applied choice for the category; SetActiveProp keeps exactly one element active, and
       /// LockAllItems spares active elements.
       /// </summary>
       public bool active;
       /// <summary>
       /// The element on screen; ViewElement keeps exactly one per category, and
       /// getCurrentElementIndex searches for it.
       /// </summary>
       public bool current;
       public bool premium;
       /// <summary>
       /// Set by SetItemsVisible on the element after any active or seen one, and used by the
       /// navigation methods as a fallback stop.
       /// </summary>
       public bool showNext;
       /// <summary>
       /// Compared against chest, day, stone and install values by the Is...For queries, and
       /// matched by SetItemsUnlocked to grant elements.
       /// </summary>
       public Konstante.DayType tipOtklj;
       /// <summary>
       /// A value of 0 gets special handling: such elements fail the level checks in navigation and
       /// the select/buy queries, and the badge logic counts only values above 1.
       /// </summary>
       public int unlockAtLvl;
       public int price = 0;
       public int diamonds ;
       /// <summary>
       /// Duration in seconds, added to the stored purchase time to find when a timed purchase
       /// expires.
       /// </summary>
       public float timeForUnlock;
       [Space(5)]
       [Header("----------------------")]
       public string ZidTextureName;
       public string PodTextureName;
       public string TepihTextureName;
       /// <summary>
       /// Must hold at least three entries: index 0 sets tiling on ZidoviMat, index 1 on PodMat and
       /// index 2 on TepihMat.
       /// </summary>
       public MaterialProps[] materialElements;
       [Header("----------------------")]
       public GameObject[] Objects;
       [Header("----------------------")]
       public int localizationIndex;
       public float localizationSize = 1.0f;
   }

   /// <summary>
   /// Integer tiling pair copied into a material's mainTextureScale by ChangeMaterialForCategory.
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
        public Color[]  list;
   }
   /// <summary>
   /// Resources folder prefixes; ChangeMaterialForCategory appends an element's texture name to
   /// these before Resources.Load.
   /// </summary>
   private string pathToResourcesZidovi = "MenjanjeSoba/ZidoviDnevna/";
   private string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
   private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiZajednicki/";

   public ColoringPalette palette;
   public GameObject MainDressUpBadge;
   public TextMesh newElementsCountBadge;
   public DressUpLocalization dressLocalization;
   /// <summary>
   /// Receives a callback for each element whose timed purchase is still running, scheduled by
   /// CheckIfTimeIsUp.
   /// </summary>
   public RoomFinished roomFinished;
   /// <summary>
   /// Substituted into element 1 of category 0 by ChechDayNight during night hours.
   /// </summary>
   public GameObject nocnaOgrada;

   private bool start = true;
   public bool ExecuteInThisScene = true;


    //--------------------------------------------------------------------------------------------
    public int VratiTipKovcega()
    {
        // Maps the current element's tipOtklj to a number: Chest1 gives 1, Chest2 gives 2, and
        // every other value, chest or not, gives 3. If no element in the current category is
        // current, the index is 1000 and the array access throws.
        int cat = getCurrentCategoryIndex();
        int elem = getCurrentElementIndex(cat);

        if (catArray[cat].elements[elem].tipOtklj == Konstante.DayType.Chest1)
        {
            return 1;
        }

        else if (catArray[cat].elements[elem].tipOtklj == Konstante.DayType.Chest2)
        {
            return 2;
        }
        else
        {

            return 3;
        }
    }
   
    


    /// <summary>
    /// Scans every element of every category for expired timed purchases and schedules finish
    /// callbacks for ones still running. The timer helpers read catArray[0] with index j, so every
    /// j must also be a valid index in category 0. Changes to bought made here are not persisted;
    /// SetOnEnd writes them.
    /// </summary>
    public void CheckIfTimeIsUp()
    {
        float time = GetRemainingTime();
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                // Converts a timed purchase into a full one only when its timer has passed, it has
                // been seen, not yet shown the second time, and is temp_bought but not bought.
                if (GetRemainingTime2(j) && catArray[i].elements[j].seen && !catArray[i].elements[j].seen2 && catArray[i].elements[j].temp_bought && !catArray[i].elements[j].bought)
                {
                    Debug.Log("SetCurrentElementBought: " + j);
                    catArray[0].elements[j].bought = true;

                }
                    // Returns -1 when no purchase time is stored or the time has passed, so only
                    // running timers reach the callback below.
                    float time11 = GetRemainingTime3(j);
                    Debug.Log("____________VREME__________ " + time11);
                    if (time11 != -1)
                    {
                        // Adds three seconds to the remaining time; for example 120 seconds left
                        // schedules RoomWillFinish(0, 123, j).
                        roomFinished.RoomWillFinish(0, time11 + 3, j);
                    }

                
            }
        }
    }

    /// <summary>
    /// Sums the per-category counts from GetCategoryIndecesAndElementsNumberForUnseenElements;
    /// unlike SetNewElementsBadgeMainInterface it does not first run CheckIfTimeIsUp.
    /// </summary>
    public int CountNewElements()
    {
        List<int> newElements = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int totalNumber = 0;
        for(int i = 0; i < newElements.Count; i++)
        {
            totalNumber += newElements[i];
        }
        return totalNumber;

    }

   /// <summary>
   /// Refreshes the badge on the main interface: the badge object is hidden when the total of new
   /// elements is 0 and shown otherwise, and its text is set to the total either way.
   /// </summary>
   public void SetNewElementsBadgeMainInterface()
   {
        // Runs first so a timer that just ran out sets bought; the element then matches the second
        // "new" rule (bought and temp_bought with seen2 unset) and is counted again.
        CheckIfTimeIsUp();

        List<int> ukupno = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int ukupno11 = 0;
        for (int i = 0; i < ukupno.Count; i++)
        {
            ukupno11 += ukupno[i];
        }

       if (ukupno11 == 0)
       {
            this.MainDressUpBadge.SetActive(false);
       }
       else
       {
            this.MainDressUpBadge.SetActive(true);
       }

        this.newElementsCountBadge.text = ukupno11.ToString();
   }


    //funkcija vraca listu(niz) koji predstavljaju broj neviđenih elemenata u svakoj kandegoriji
   public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
   {
       // Returns one count per category, in catArray order, so index i matches category i. An
       // element counts when the player's level has reached unlockAtLvl and unlockAtLvl is above
       // 1, and either it is neither bought nor temp_bought and not seen, or it is both bought and
       // temp_bought and not seen2. getUnseenElements and ViewNextUnseenElement use the same test
       // and must be kept in step with this one.
       List<int> unseenElementsNumberInCategory = new List<int>();
        for (int i = 0; i < this.catArray.Length; i++)
        {
            unseenElementsNumberInCategory.Add(0);
        }

        for (int i = 0; i < this.catArray.Length; i++)
        {
            int unseenNumberOfElementsInOneCategory = 0;
            for (int j = 0; j < this.catArray[i].elements.Length; j++)
            {
                // Elements with unlockAtLvl 0 or 1 never count as new, even when unseen.
                if ((catArray[i].elements[j].seen == false) && (Konstante.level >= catArray[i].elements[j].unlockAtLvl) && (catArray[i].elements[j].unlockAtLvl > 1) && (catArray[i].elements[j].bought == false) && (catArray[i].elements[j].temp_bought == false))
                {
                    unseenNumberOfElementsInOneCategory += 1;
                }

                else if ((catArray[i].elements[j].seen2 == false) && (Konstante.level >= catArray[i].elements[j].unlockAtLvl) && (catArray[i].elements[j].unlockAtLvl > 1) && (catArray[i].elements[j].bought == true) && (catArray[i].elements[j].temp_bought == true))
                {
                    unseenNumberOfElementsInOneCategory += 1;
                }
            }
            unseenElementsNumberInCategory[i] = unseenNumberOfElementsInOneCategory;
        }
        return unseenElementsNumberInCategory;
   }

   /// <summary>
   /// Views the first element, in list order, that passes the same "new" test as the badge count;
   /// it does nothing when none passes.
   /// </summary>
   public void ViewNextUnseenElement(int categoryIndex)
   {
        Debug.Log("ViewNextUnseenElement");
        for (int i = 0; i < this.catArray[categoryIndex].elements.Length; i++)
        {
            if ((catArray[categoryIndex].elements[i].seen == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) && (catArray[categoryIndex].elements[i].unlockAtLvl > 1) && (catArray[categoryIndex].elements[i].bought == false) && (catArray[categoryIndex].elements[i].temp_bought == false))
            {
                    ViewElement(categoryIndex, i);   
                return;                     
            }

            else if ((catArray[categoryIndex].elements[i].seen2 == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) && (catArray[categoryIndex].elements[i].unlockAtLvl > 1) && (catArray[categoryIndex].elements[i].bought == true) && (catArray[categoryIndex].elements[i].temp_bought == true))
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
   }

   /// <summary>
   /// Collects the indices of elements in one category that pass the badge's "new" test, in
   /// ascending order; it returns an empty list when there are none.
   /// </summary>
   public List<int> getUnseenElements(int categoryIndex)
   {
        List<int> unseenElements = new List<int>();
           for (int i = 0; i < this.catArray[categoryIndex].elements.Length; i++)
           {
                if ((catArray[categoryIndex].elements[i].seen == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) && (catArray[categoryIndex].elements[i].unlockAtLvl > 1) && (catArray[categoryIndex].elements[i].bought == false) && (catArray[categoryIndex].elements[i].temp_bought == false))
                {
                    unseenElements.Add(i);
                }

                else if ((catArray[categoryIndex].elements[i].seen2 == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) && (catArray[categoryIndex].elements[i].unlockAtLvl > 1) && (catArray[categoryIndex].elements[i].bought == true)  && (catArray[categoryIndex].elements[i].temp_bought == true))
                {
                    unseenElements.Add(i);
                }
            }
        return unseenElements;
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
   /// Shows the element and then makes it the active choice for its category; ViewElement marks it
   /// current and SetActiveProp marks it active.
   /// </summary>
   public void SetElement(int categoryIndex, int elementIndex)
   {
       ViewElement(categoryIndex, elementIndex);
       SetActiveProp(categoryIndex, elementIndex);
   }

   /// <summary>
   /// Clears active on every element of the category and sets it on the given one, so the category
   /// ends with exactly one active element.
   /// </summary>
   public void SetActiveProp(int categoryIndex, int elementIndex)
   {
       for (int i = 0; i < this.catArray[categoryIndex].elements.Length; i++)
       {
           this.catArray[categoryIndex].elements[i].active = false;
       }
       catArray[categoryIndex].elements[elementIndex].active = true;
   }

   public void ResetElements()
   {
   }
    public void ResetOtherElements(int exceptThisCat)
    {
        Debug.Log("ResetOtherElements");
    }
   /// <summary>
   /// Applies one element to the scene and records it as the viewed one. Category 0's objects are
   /// hidden first, then for an Upgrade category the materials are retextured and the element's
   /// objects are shown. The element's seen or seen2 flag is then updated, and current is moved to
   /// this element. An elementIndex outside the list skips the loop body but still throws on the
   /// final current assignment.
   /// </summary>
   public void ViewElement(int categoryIndex, int elementIndex)
   {
       // Hides every object of category 0 before showing the new element's objects, so only the
       // viewed element's objects stay visible.
       this.ResetAllElemetnts();
       
           for (int j = 0; j < this.catArray[categoryIndex].elements.Length; j++)
           {
                if (j == elementIndex)
                {
                   // Only Upgrade categories apply materials and objects; for any other type the
                   // element is still marked current and seen below.
                   if(catArray[categoryIndex].categoryType == Category.Type.Upgrade)
                   {
                        ChangeMaterialForCategory(categoryIndex, elementIndex);
                        for (int l = 0; l < this.catArray[categoryIndex].elements[elementIndex].Objects.Length; l++)
                        {
                           if (catArray[categoryIndex].elements[elementIndex].Objects[l] != null)
                           {
                               this.catArray[categoryIndex].elements[elementIndex].Objects[l].SetActive(true);
                           }
                        }

                    }
                   else
                   {
                      Debug.Log("******* Greska za tip elementa");
                   }

                    // This is the only place currentCategoryIndex changes, which sets the category
                    // used by every "current element" query.
                    currentCategoryIndex = categoryIndex;

                    // First viewing of an unbought element sets seen. Unlike the badge test, this
                    // check does not require unlockAtLvl above 1.
                    if (catArray[categoryIndex].elements[j].seen == false && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].bought == false && catArray[categoryIndex].elements[j].temp_bought == false)
                    {
                        catArray[categoryIndex].elements[j].seen = true;
                    }

                    // Second viewing, after a timed purchase has become full (bought and
                    // temp_bought), sets seen2; it requires seen to be already true.
                    if (catArray[categoryIndex].elements[j].seen == true && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].bought == true && catArray[categoryIndex].elements[j].temp_bought == true)
                    {
                        catArray[categoryIndex].elements[j].seen2 = true;
                    }

                }
               // Clears current on every element, the chosen one included; it is set again after
               // the loop.
               this.catArray[categoryIndex].elements[j].current = false;
           }
       
       catArray[categoryIndex].elements[elementIndex].current = true;
       // Releases assets no longer referenced, such as textures replaced on the materials above.
       Resources.UnloadUnusedAssets();
   }

   /// <summary>
   /// Switches off every non-null object of category 0's elements; other categories' objects are
   /// not touched.
   /// </summary>
   private void ResetAllElemetnts()
   {
       for (int j = 0; j < this.catArray[0].elements.Length; j++)
       {
           for (int l = 0; l < this.catArray[0].elements[j].Objects.Length; l++)
           {
           	   if(catArray[0].elements[j].Objects[l] != null)
               {
                   this.catArray[0].elements[j].Objects[l].SetActive(false);
               }
           }
       }
   }

   /// <summary>
   /// Loads each texture from Resources by folder prefix and element texture name, and sets the
   /// tiling from materialElements[0..2]. Resources.Load returns null for a missing path, which
   /// leaves that material with no texture. The three materials are shared assets, so the change
   /// shows on every renderer using them.
   /// </summary>
   private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
   {
       if(catArray[categoryIndex].categoryType == Category.Type.Upgrade)
       {

           ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].ZidTextureName.ToString()) as Texture2D;
           ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[0].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[0].yTiling);
           PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].PodTextureName.ToString()) as Texture2D;
           PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[1].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[1].yTiling);
           TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].TepihTextureName.ToString()) as Texture2D;

           TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements[2].xTiling, catArray[categoryIndex].elements[elementIndex].materialElements[2].yTiling);
       }

   }
    /// <summary>
    /// Returns the category last viewed through ViewElement, or 0 before any view.
    /// </summary>
    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

   /// <summary>
   /// Wraps past the end to 0: with 5 elements and current 4, 4 + 1 = 5 is above 4, so the result
   /// is 0. If nothing is current, 1000 + 1 is also above the end and the result is 0.
   /// </summary>
   public int getNextElementIndex(int categoryIndex)
   {
       int nextElementIndex = this.getCurrentElementIndex(categoryIndex) + 1;
       if (nextElementIndex > (catArray[categoryIndex].elements.Length - 1))
       {
           nextElementIndex = 0;
       }
       if (nextElementIndex < 0)
       {
           nextElementIndex = (catArray[categoryIndex].elements.Length - 1);
       }

       return nextElementIndex;
   }

   /// <summary>
   /// Wraps below 0 to the last index: with 5 elements and current 0, the result is 4. If nothing
   /// is current, 1000 - 1 = 999 is above the last index and the result is 0.
   /// </summary>
   public int getPreviousElementIndex(int categoryIndex)
   {
       int prevElementIndex = getCurrentElementIndex(categoryIndex) - 1;
       if (prevElementIndex < 0)
       {
           prevElementIndex = (catArray[categoryIndex].elements.Length - 1);
       }
       if (prevElementIndex > (catArray[categoryIndex].elements.Length - 1))
       {
           prevElementIndex = 0;
       }
       return prevElementIndex;
   }

   /// <summary>
   /// Steps forward to the next element the player may view. When Konstante.otkljucaniSviItemi is
   /// set, it views the wrapped next index directly. Otherwise the next index is accepted if its
   /// level unlock is met (unlockAtLvl not 0 and at most the level), or it is seen or bought.
   /// </summary>
   public void ViewNextElement(int categoryIndex)
   {
       int tempElementIndex = this.getCurrentElementIndex(categoryIndex);
       int nextElementIndex = this.getCurrentElementIndex(categoryIndex) + 1;
       if (nextElementIndex > (catArray[categoryIndex].elements.Length - 1))
       {
           nextElementIndex = 0;
       }
       if (nextElementIndex < 0)
       {
           nextElementIndex = (catArray[categoryIndex].elements.Length - 1);
       }
       if (Konstante.otkljucaniSviItemi)
       {
           ViewElement(categoryIndex, nextElementIndex);
       }
       else
       {
           // The && binds tighter than ||, so this reads as (unlockAtLvl != 0 and unlockAtLvl <=
           // level) or seen or bought.
           if (catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && (catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[nextElementIndex].seen || catArray[categoryIndex].elements[nextElementIndex].bought)
           {
               tempElementIndex = nextElementIndex;
           }
           else
           {
               // First fallback: scans forward from the candidate to the end of the list, with no
               // wrap, for an element that is bought, seen or showNext.
               bool found = false;
               int ind = 0;
               for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
               {
                   if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
                   {
                       ind = i;
                       found = true;
                       break;
                   }
               }
               // Second fallback: scans forward for the first element meeting the acceptance test;
               // if none is found, ind1 stays 0 and element 0 is viewed.
               if (!found)
               {
                   int ind1 = 0;
                   for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
                   {
                       if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && (catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
                       {
                           ind1 = i;
                           break;
                       }
                   }
                   tempElementIndex = ind1;
                   nextElementIndex = tempElementIndex;
               }
               else
               {
                   nextElementIndex = ind;
                   tempElementIndex = nextElementIndex;
               }
           }
           ViewElement(categoryIndex, tempElementIndex);
       }
   }

   /// <summary>
   /// Steps backward using the same acceptance test and fallbacks as ViewNextElement.
   /// </summary>
   public void ViewPrevElement(int categoryIndex)
   {
       int tempElementIndex = this.getCurrentElementIndex(categoryIndex);
       int prevElementIndex = this.getCurrentElementIndex(categoryIndex) - 1;

       if (prevElementIndex < 0)
       {
           prevElementIndex = (catArray[categoryIndex].elements.Length - 1);
       }
       if (prevElementIndex > (catArray[categoryIndex].elements.Length - 1))
       {
           prevElementIndex = 0;
       }
       if (Konstante.otkljucaniSviItemi)
       {
           ViewElement(categoryIndex, prevElementIndex);
       }
       else
       {
           if (catArray[categoryIndex].elements[prevElementIndex].unlockAtLvl != 0 && (catArray[categoryIndex].elements[prevElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[prevElementIndex].seen || catArray[categoryIndex].elements[prevElementIndex].bought)
           {
               tempElementIndex = prevElementIndex;
           }
           else
           {
               bool found = false;
               int ind = 0;
               // Stops before index 0 (i > 0), so element 0 is never picked by this scan; the
               // second scan does include it.
               for (int i = prevElementIndex; i > 0; i--)
               {
                   if (catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].showNext)
                   {
                       ind = i;
                       found = true;
                       break;
                   }
               }
               if (!found)
               {
                   int ind1 = 0;
                   // If nothing matches down to index 0, ind1 stays 0 and element 0 is viewed.
                   for (int i = prevElementIndex; i >= 0; i--)
                   {
                       if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && (catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
                       {
                           ind1 = i;
                           break;
                       }
                   }
                   tempElementIndex = ind1;
                   prevElementIndex = tempElementIndex;
               }
               else
               {
                   prevElementIndex = ind;
                   tempElementIndex = prevElementIndex;
               }
           }
           ViewElement(categoryIndex, tempElementIndex);
       }
   }

   /// <summary>
   /// Marks as showNext each element that directly follows an active or seen one. For example, if
   /// element 2 is seen, element 3 gets showNext. It never clears the flag.
   /// </summary>
   public void SetItemsVisible()
   {
       for (int j = 0; j < catArray.Length; j++)
       {
           for (int i = 0; i < catArray[j].elements.Length; i++)
           {
               if (catArray[j].elements[i].active || catArray[j].elements[i].seen)
               {
                   // The last element has no successor, so it is skipped to stay within the list.
                   if (i < catArray[j].elements.Length - 1)
                   {
                       catArray[j].elements[i + 1].showNext = true;
                   }
               }
           }
       }
   }

   /// <summary>
   /// Grants every element, in all categories, whose tipOtklj equals kojiDan by setting bought.
   /// </summary>
   public void SetItemsUnlocked(Konstante.DayType kojiDan)
   {
       for (int j = 0; j < catArray.Length; j++)
       {
           for (int i = 0; i < catArray[j].elements.Length; i++)
           {
               if (catArray[j].elements[i].tipOtklj == kojiDan)
               {
                   catArray[j].elements[i].bought = true;
               }
           }
       }
       // Writes bought and temp_bought for all categories to PlayerPrefs straight away, but does
       // not call PlayerPrefs.Save.
       SetBoughtElements();
   }

   /// <summary>
   /// Sets bought on every element of every category and writes the flags to PlayerPrefs.
   /// </summary>
   public void UnlockAllElementsForTesting()
   {
       for (int j = 0; j < catArray.Length; j++)
       {
           for (int i = 0; i < catArray[j].elements.Length; i++)
           {
               catArray[j].elements[i].bought = true;
           }
       }
       SetBoughtElements();
   }

   /// <summary>
   /// Clears bought on every element that is not active, so the applied choices stay owned. Nothing
   /// is written to PlayerPrefs here.
   /// </summary>
   public void LockAllItems()
   {
       for (int j = 0; j < catArray.Length; j++)
       {
           for (int i = 0; i < catArray[j].elements.Length; i++)
           {
               if (!catArray[j].elements[i].active)
               {
                   catArray[j].elements[i].bought = false;
               }
           }
       }
   }

   /// <summary>
   /// Linear search for the element flagged current. It returns 1000 when none is, and callers that
   /// index with the result then go out of range.
   /// </summary>
   public int getCurrentElementIndex(int categoryIndex) 
   {
       for (int i = 0; i < this.catArray[categoryIndex].elements.Length; i++)
       {
           if (this.catArray[categoryIndex].elements[i].current)
           {
               return i;
           }
       }
       return 1000;
   }

   /// <summary>
   /// Same search over the active flag, also returning 1000 when no element is active.
   /// </summary>
   public int getActiveElementIndex(int categoryIndex)
   {

       for (int i = 0; i < this.catArray[categoryIndex].elements.Length; i++)
       {
           if (this.catArray[categoryIndex].elements[i].active)
           {
               return i;
           }
       }
       return 1000;
   }

   /// <summary>
   /// Looks up the element's text through dressLocalization by its localizationIndex, not its
   /// elementName.
   /// </summary>
   public string GetElementName(int categoryIndex, int elementIndex)
   {
       return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
   }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].localizationIndex);
    }

   /// <summary>
   /// Reports whether the element being viewed is also the applied (active) one.
   /// </summary>
   public bool IsCurrentElementSelected()
   {
       if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].active)
       {
           return true;
       }
       return false;
   }
   
   /// <summary>
   /// Returns false whenever the level requirement is met. Below that level, an unbought premium
   /// element returns false, and an unbought element with price 0 or more returns true. For
   /// example, unlockAtLvl 5 at level 3, price 0, not premium and not bought gives true.
   /// </summary>
   public bool IsCurrentElementLocked()
   {
       if ((this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level))
       {
           return false;
       }

       if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].premium && !this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
       {
           return false;
       }
       if (catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].price >= 0 && !this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
       {
           return true;
       }
       return false;
   }

   /// <summary>
   /// Returns whether the viewed element can be applied. When its level unlock is met and
   /// unlockAtLvl is not 0, it is refused only if it is premium without Konstante.fullGame, or has
   /// a positive price and is not bought. In every other case only bought elements pass, which
   /// covers elements with unlockAtLvl 0.
   /// </summary>
   public bool IsCurrentElementSelect()
   {
       if ((this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) && this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl != 0)
       {
           if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].premium && !Konstante.fullGame)
           {
               return false;
           }
           if (catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].price > 0 && !this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
           {
               return false;
           }
           return true;
       }
       else if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
       {
           return true;
       }
       return false;
   }

   /// <summary>
   /// True for an unbought element whose tipOtklj is Chest1, Chest2 or Chest3.
   /// </summary>
   public bool IsCurrentElementPremium()
   {
       if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
       {
           if (!this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
           {
               return true;
           }
       }
       return false;
   }

	/// <summary>
	/// Returns the viewed element's tipOtklj unchanged, whatever its value.
	/// </summary>
	public Konstante.DayType tipKovcega()
	{
		return this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj;
	}

    /// <summary>
    /// True for an unbought element whose tipOtklj is one of Day5, Day10, Day15, Day20, Day25 or
    /// Day30.
    /// </summary>
    public bool IsCurrentElementForDialyBonus() 
    {
	    if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj ==  Konstante.DayType.Day5 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 || this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30) 
        {
            if (!this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for an unbought element whose tipOtklj is ColecctStones.
    /// </summary>
    public bool IsCurrentElementForStones()
    {
        if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones)
        {
            if (!this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Always returns false, so callers never treat an element here as colorable.
    /// </summary>
    public bool ReturnIsColorableElement()
    {
        return false;
    }

    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
    }
	
	/// <summary>
	/// True while a timed purchase is in progress: a diamond price above 0, temp_bought but not
	/// bought, and the level unlock met with unlockAtLvl not 0.
	/// </summary>
	public bool IsCurrentElementTempBought()
    {
        if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].diamonds > 0 && !this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought && this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].temp_bought && this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl != 0 && this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }

   /// <summary>
   /// True when the element has a positive price, is neither bought nor temp_bought, and its level
   /// unlock is met with unlockAtLvl not 0.
   /// </summary>
   public bool IsCurrentElementBuyable()
   {
       if (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].price > 0 && !this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought && !this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].temp_bought &&  this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl != 0 && this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
       {
           return true;
       }
       return false;
   }

   /// <summary>
   /// True for an unbought element whose tipOtklj is InstallGame1 or InstallGame2.
   /// </summary>
   public bool IsCurrentElementForInstallGame()
   {
       if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj ==
        Konstante.DayType.InstallGame1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
       {
           if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
           {
               return true;
           }
       }
       return false;
   }

   /// <summary>
   /// Sets bought on the viewed element in memory only; SetOnEnd or SetBoughtElements writes it
   /// out.
   /// </summary>
   public void SetCurrentElementBought()
   {
       this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].bought = true;
   }

    /// <summary>
    /// The category comes from currentCategoryIndex, but the element index comes from category 0's
    /// current element.
    /// </summary>
    public void SetCurrentElementTempBought()
    { 
        this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(0)].temp_bought = true;
        // Stores the start time as DateTime.ToBinary text under a key made of the prefix plus the
        // element index; the GetRemainingTime methods read this key back.
        PlayerPrefs.SetString("TimeOfPurchaseDnevna" + this.getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString());
        Debug.Log("SetCurrentElementTempBought: " + this.getCurrentElementIndex(0));
    }

     /// <summary>
     /// Returns timeForUnlock of category 0's current element, in seconds.
     /// </summary>
     public float GetFullTime()
    {
        return this.catArray[0].elements[this.getCurrentElementIndex(0)].timeForUnlock;
    }

    /// <summary>
    /// Returns the seconds left on category 0's current element's timed purchase, or -1 once the
    /// time has passed.
    /// </summary>
    public float GetRemainingTime()
    {
        // When no time is stored, the default is now, so the result is the full timeForUnlock. For
        // example, with timeForUnlock 3600 and a purchase 1000 seconds ago, the result is 2600.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseDnevna" + this.getCurrentElementIndex(0).ToString(), System.DateTime.Now.ToBinary().ToString()));
        DateTime oldTime = DateTime.FromBinary(temp);

        DateTime currentTime = DateTime.Now;
        DateTime endTime = oldTime.AddSeconds(this.catArray[0].elements[this.getCurrentElementIndex(0)].timeForUnlock);
        TimeSpan remaining = endTime.Subtract(currentTime);
        Debug.Log("GetRemainingTime: " + this.getCurrentElementIndex(0) + " : " + remaining);
        if (remaining.TotalSeconds < 0)
        {
            return -1;
        }
        else
        {
            return ((float)remaining.TotalSeconds);
        }
    }

    /// <summary>
    /// Same calculation for a given element index, returning true once the time has passed. With no
    /// stored time it counts from now, so it returns false unless timeForUnlock is negative.
    /// </summary>
    private bool GetRemainingTime2(int index)
    {
        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseDnevna" + index.ToString(), System.DateTime.Now.ToBinary().ToString()));
        DateTime oldTime = DateTime.FromBinary(temp);

        DateTime currentTime = DateTime.Now;
        DateTime endTime = oldTime.AddSeconds(this.catArray[0].elements[index].timeForUnlock);
        TimeSpan remaining = endTime.Subtract(currentTime);
        Debug.Log("GetRemainingTime: " + index + " : " + remaining);
        if (remaining.TotalSeconds < 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

       /// <summary>
       /// Like GetRemainingTime for a given index, but returns -1 when no purchase time was ever
       /// stored, so CheckIfTimeIsUp schedules nothing for such elements.
       /// </summary>
       public float GetRemainingTime3(int index)
    {
        if (!PlayerPrefs.HasKey ("TimeOfPurchaseDnevna" + index.ToString()))
        {
            return -1;
        }
        long temp = Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseDnevna" + index.ToString(), System.DateTime.Now.ToBinary().ToString()));
        DateTime oldTime = DateTime.FromBinary(temp);

        DateTime currentTime = DateTime.Now;
        DateTime endTime = oldTime.AddSeconds(this.catArray[0].elements[index].timeForUnlock);
        TimeSpan remaining = endTime.Subtract(currentTime);
        Debug.Log("GetRemainingTime: " + index + " : " + remaining);
        if (remaining.TotalSeconds < 0)
        {
            return -1;
        }
        else
        {
            return ((float)remaining.TotalSeconds);
        }
    }

    /// <summary>
    /// Overwrites the viewed element's diamond price in memory; it is not saved to PlayerPrefs.
    /// </summary>
    public void setDiamondPrice(int price)
    {
        catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].diamonds = price;
    }

   /// <summary>
   /// Price of the element being viewed, read from the current category and its current element.
   /// </summary>
   public int getCurrentElementPrice()
   {
       return this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].price;
   }

    public int getCurrentElementPriceDimonds()
    {
        return this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].diamonds;
    }

    public float getTimeForItem()
    {
        return this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].timeForUnlock;
    }

    public int getCurrentElementUnlockLvl()
    {
        return (this.catArray[this.getCurrentCategoryIndex()].elements[this.getCurrentElementIndex(this.getCurrentCategoryIndex())].unlockAtLvl);
    }

    /// <summary>
    /// Saves category 0's current element index as the active one and flushes PlayerPrefs to disk.
    /// </summary>
    private void SetActiveData()
    {
        PlayerPrefs.SetInt("dnevnaActive0", getCurrentElementIndex(0));
        PlayerPrefs.Save();
    }

   /// <summary>
   /// Restores seen and then seen2 for every category from PlayerPrefsX arrays keyed by category
   /// index, defaulting to false. Each returned array must have at least elements.Length entries
   /// for the copy loop.
   /// </summary>
   public void GetNotSeenObj()
   {
       for (int i = 0; i < catArray.Length; i++)
       {
           bool[] seenTemp = PlayerPrefsX.GetBoolArray("DnevnaSeen" + i.ToString(), false, catArray[i].elements.Length);
           for (int j = 0; j < catArray[i].elements.Length; j++)
           {
               catArray[i].elements[j].seen = seenTemp[j];
           }
       }

        // seen2 is stored under its own key so the two flags load independently.
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] seenTemp = PlayerPrefsX.GetBoolArray("DnevnaSeen2" + i.ToString(), false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].seen2 = seenTemp[j];
            }
        }
    }

   /// <summary>
   /// Mirror of GetNotSeenObj: writes seen and seen2 per category under the same keys, without
   /// calling PlayerPrefs.Save.
   /// </summary>
   public void SetNotSeenObj()
   {
       for (int i = 0; i < catArray.Length; i++)
       {
           bool[] seenTemp = new bool[catArray[i].elements.Length];
           for (int j = 0; j < catArray[i].elements.Length; j++)
           {
               seenTemp[j] = catArray[i].elements[j].seen;
           }
           PlayerPrefsX.SetBoolArray("DnevnaSeen" + i.ToString(), seenTemp);
       }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] seenTemp = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                seenTemp[j] = catArray[i].elements[j].seen2;
            }
            PlayerPrefsX.SetBoolArray("DnevnaSeen2" + i.ToString(), seenTemp);
        }
    }

   /// <summary>
   /// Writes bought and then temp_bought for every category under their own per-category keys.
   /// </summary>
   private void SetBoughtElements()
   {
       for (int i = 0; i < catArray.Length; i++)
       {
           bool[] boughtTemp = new bool[catArray[i].elements.Length];
           for (int j = 0; j < catArray[i].elements.Length; j++)
           {
               boughtTemp[j] = catArray[i].elements[j].bought;
           }
           PlayerPrefsX.SetBoolArray("boughtDnevna" + i.ToString(), boughtTemp);
       }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] boughtTemp1 = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                boughtTemp1[j] = catArray[i].elements[j].temp_bought;
            }
            PlayerPrefsX.SetBoolArray("tempboughtDnevna" + i.ToString(), boughtTemp1);
        }
    }

   /// <summary>
   /// Restores bought and temp_bought per category, defaulting to false, using the keys written by
   /// SetBoughtElements.
   /// </summary>
   private void GetBoughtElements()
   {
       for (int i = 0; i < catArray.Length; i++)
       {
           bool[] boughtTemp = PlayerPrefsX.GetBoolArray("boughtDnevna" + i.ToString(), false, catArray[i].elements.Length);
           for (int j = 0; j < catArray[i].elements.Length; j++)
           {
               catArray[i].elements[j].bought = boughtTemp[j];
           }
       }

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] boughtTemp1 = PlayerPrefsX.GetBoolArray("tempboughtDnevna" + i.ToString(), false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].temp_bought = boughtTemp1[j];
            }
        }
    }

   /// <summary>
   /// The order matters. The night substitution is made before anything is shown, and seen and
   /// bought are loaded before SetItemsVisible derives showNext from seen.
   /// </summary>
   private void OnEnable()
   {
        ChechDayNight();
        GetNotSeenObj();
        GetBoughtElements();
        SetItemsVisible();
   }

    /// <summary>
    /// At night, swaps an object and the wall texture name of element 1 in category 0 in memory,
    /// before that element is viewed.
    /// </summary>
    private void ChechDayNight()
    {
        DateTime time = System.DateTime.Now;
        // Night means hours 20 to 23 and 0 to 4 of local time.
        if (time.Hour > 19 || time.Hour < 5)
        {
            Debug.Log("noc je");
            // Requires category 0 to have at least two elements, and element 1 to have at least
            // three Objects slots.
            catArray[0].elements[1].Objects[2] = nocnaOgrada;
            catArray[0].elements[1].ZidTextureName = "4";
        }
        else
        {
            Debug.Log("dan je");
        }
    }

   /// <summary>
   /// Writes seen, seen2, bought and temp_bought, then flushes PlayerPrefs to disk.
   /// </summary>
   public void SetOnEnd()
   {
       SetNotSeenObj();
       SetBoughtElements();
       PlayerPrefs.Save();
   }

   /// <summary>
   /// Only category 0 is persisted: its current element is stored as the active index and then
   /// applied through SetElement. SetItemsVisible runs for any index.
   /// </summary>
   public void SetActiveDataForCategory(int categoryIndex)
   {
       if (categoryIndex == 0)
       {
           PlayerPrefs.SetInt("dnevnaActive0", getCurrentElementIndex(0));
           SetElement(categoryIndex, getCurrentElementIndex(0));

       }
        SetItemsVisible();
   }

   /// <summary>
   /// Applies the stored active element of category 0, falling back to the element whose active
   /// flag is set, then refreshes the badge. If neither exists, the index 1000 reaches SetElement.
   /// </summary>
   public void GetActiveData()
   {
       SetElement(0, PlayerPrefs.GetInt("dnevnaActive0", getActiveElementIndex(0)));
       SetNewElementsBadgeMainInterface();
   }
    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// Replaces each element's name and text size with entries picked by its localizationIndex, so
    /// both arrays must be longer than the largest localizationIndex in use.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {
        for (int i = 0; i < this.catArray.Length; i++)
        {
            for (int j = 0; j < this.catArray[i].elements.Length; j++)
            {
                this.catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                this.catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }

    }

    public void  SetElementNames()
    {
    }

    /// <summary>
    /// Ignores the category argument and always returns elementiDnevna.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        return TypeOfDressElement.elementiDnevna;
    }

    /// <summary>
    /// Builds one LevelElement for each element, in any category, whose unlockAtLvl equals the
    /// given level exactly. It returns an empty list when none match.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> elementsOnLevel = new List<LevelElement>();
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].unlockAtLvl == level)
                {
                    LevelElement levelElement = new LevelElement();
                    levelElement.level = level;
                    levelElement.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    levelElement.sizeOfName = catArray[i].elements[j].localizationSize;
                    levelElement.typeOfElement = ReturnGlobalType(i);
                    elementsOnLevel.Add(levelElement);

                }
            }
        }
        return elementsOnLevel;
    }
}
