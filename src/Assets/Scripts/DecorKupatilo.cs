/*
 * Holds a catalogue of decor elements grouped into categories. It tracks each element's seen,
 * bought and timed-purchase state, lets the player step through elements, shows an element's
 * objects and swaps textures on shared materials, and saves that state to PlayerPrefs. OnEnable
 * loads the seen and bought flags, GetActiveData reapplies the saved element and refreshes the
 * badge, ViewElement and SetElement change what is shown, and SetOnEnd writes the flags back and
 * saves them to disk. Timed purchases store a timestamp per element index, and CheckIfTimeIsUp
 * turns expired ones into real purchases. Object hiding, the saved active index and the purchase
 * timers all read category 0 only.
 */
using UnityEngine;
using System;
using Malee;
using System.Collections.Generic;

public class DecorKupatilo : MonoBehaviour
{
	/// <summary>
	/// Shared materials. ChangeMaterialForCategory replaces their main texture and tiling, so any
	/// renderer using one of them shows the change. The Klonja variants always receive the same
	/// texture as their partner.
	/// </summary>
	public Material ZidoviMat;
	public Material ZidoviKlonjaMat;
	[Space (5)] //---ZIDOVI
	public Material PodMat;
	public Material PodKlonjaMat;
	[Space (5)] //---POD
	public Material TepihMat;
	[Space (5)] //---TEPIH

    int currentCategoryIndex; //-------- pomocna promenljiva

	[Space(10)]
	public Category [] catArray;
	/// <summary>
	/// Every palette-length query returns this list's length, whatever element or category it is
	/// asked about.
	/// </summary>
	public ColoringPalette palette;



    /// <summary>
    /// Hidden by SetNewElementsBadgeMainInterface when the unseen count is zero.
    /// newElementsCountBadge shows that count.
    /// </summary>
    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;
	public DressUpLocalization dressLocalization;

	/// <summary>
	/// Receives a scheduled finish call from CheckIfTimeIsUp for each element whose purchase timer
	/// is still running.
	/// </summary>
	public RoomFinished roomFinished;


	private bool start = true;
	public bool ExecuteInThisScene = true;

	/// <summary>
	/// Maps the current element's unlock type to a number: Chest1 gives 1, Chest2 gives 2, and
	/// every other type, chest or not, gives 3. An element in the current category must be marked
	/// current, because getCurrentElementIndex returns 1000 when none is.
	/// </summary>
	public int VratiTipKovcega()
	{

		int kat = getCurrentCategoryIndex ();
		int ele = getCurrentElementIndex (kat);
		if (catArray [kat].elements [ele].tipOtklj == Konstante.DayType.Chest1)
			return 1;
		else if (catArray [kat].elements [ele].tipOtklj == Konstante.DayType.Chest2)
			return 2;
		else
			return 3;
	}

    /// <summary>
    /// Walks every element in every category. It promotes expired timed purchases to bought, then
    /// schedules a finish notification for any timer still running. The purchase test uses the
    /// index alone: both the timer lookup and the bought flag it sets belong to category 0.
    /// </summary>
    public void CheckIfTimeIsUp()
    {
        
        float remainingMoment = GetRemainingTime();
        for (int cat=0; cat<catArray.Length;cat++)
        { 
            for (int index = 0; index < catArray[cat].elements.Length; index++)
            {
                // Promotion needs four things: the timer has run out, the element was seen but not
                // seen2, and it is temp_bought but not yet bought.
                if (GetRemainingTime2(index) && catArray[cat].elements[index].seen && !catArray[cat].elements[index].seen2 && catArray[cat].elements[index].temp_bought && !catArray[cat].elements[index].bought)
                {
                    Debug.Log("SetCurrentElementBought: "+index);
                    catArray[0].elements[index].bought = true;
                }
                float rem=GetRemainingTime3(index);
                Debug.Log("____________VREME__________ " + rem);
                // GetRemainingTime3 returns -1 for no stored purchase or an expired one. Example:
                // timeForUnlock 600 and a purchase 100 s ago leave 500, so RoomWillFinish(2, 503,
                // index) is called.
                if (rem != -1)
                {
                    roomFinished.RoomWillFinish(2, rem + 3, index);
                }
            }
        }
    }

    /// <summary>
    /// Totals the per-category counts from GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// Unlike the badge method it does not run CheckIfTimeIsUp first.
    /// </summary>
    public int CountNewElements()
    {
        List<int> newElementsCounts = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int ukupnoNovih = 0;
        for (int k = 0; k < newElementsCounts.Count; k++)
        {
            ukupnoNovih = ukupnoNovih + newElementsCounts[k];
        }
        return ukupnoNovih;
    }

    /// <summary>
    /// Runs CheckIfTimeIsUp before counting. Promoting an expired purchase to bought moves the
    /// element from the first counting rule to the second, so the order changes the total.
    /// </summary>
    public void SetNewElementsBadgeMainInterface ()
	{
        CheckIfTimeIsUp();
        List<int> newElementsCounts = GetCategoryIndecesAndElementsNumberForUnseenElements();

		int ukupnoNovih=0;
		for (int k = 0; k < newElementsCounts.Count; k++) 
		{
			ukupnoNovih=ukupnoNovih+newElementsCounts[k];
		}

		if(ukupnoNovih==0)
		{
			MainDressUpBadge.SetActive(false);
		}
		else
		{
			MainDressUpBadge.SetActive(true);
		}
        // The text is written even when the badge is hidden, so it reads 0 in that case.
        newElementsCountBadge.text = ukupnoNovih.ToString();
    }

    /// <summary>
    /// Returns one count per category, with the list position equal to the category index. Elements
    /// with unlockAtLvl 0 or 1 never count.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements ()
	{
		List<int> categoryIndecesWithNumberOfNewElements = new List<int> ();
		for (int i = 0; i < catArray.Length; i++)
		{
			// List indexers need existing entries, so every slot is filled with 0 before the
			// assignment at the end of each category.
			categoryIndecesWithNumberOfNewElements.Add (0);
		}

        for (int j = 0; j < catArray.Length; j++)
        {
            int numberOfNewElementsForEachCategory = 0;
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                // First rule: an unseen element the level has reached, not bought and not
                // temp_bought. Example: level 5, unlockAtLvl 3, seen false, nothing bought, so it
                // counts.
                if (!catArray[j].elements[i].seen && Konstante.level >= catArray[j].elements[i].unlockAtLvl && catArray[j].elements[i].unlockAtLvl > 1 && !catArray[j].elements[i].bought && !catArray[j].elements[i].temp_bought)
                {
                    
                    numberOfNewElementsForEachCategory++;
                }
                else
                if (!catArray[j].elements[i].seen2 && Konstante.level >= catArray[j].elements[i].unlockAtLvl && catArray[j].elements[i].unlockAtLvl > 1 && catArray[j].elements[i].bought && catArray[j].elements[i].temp_bought)
                {
                    numberOfNewElementsForEachCategory++;
                }
            }
            categoryIndecesWithNumberOfNewElements[j]=numberOfNewElementsForEachCategory;
        }
		return categoryIndecesWithNumberOfNewElements;
	}

	/// <summary>
	/// Counts three kinds of element. The first is unseen with a reached, non-zero unlockAtLvl. The
	/// second is unseen with unlockAtLvl 0 and bought. The third is any seen element. An unseen
	/// element above the player's level, or with unlockAtLvl 0 and not bought, is not counted.
	/// </summary>
	public int BrojAktvnihElemenata(int kategorija)
	{
		int aktivnih = 0;
		for (int i = 0; i < catArray[kategorija].elements.Length; i++)
		{
			if (catArray[kategorija].elements[i].seen == false && Konstante.level>=catArray[kategorija].elements[i].unlockAtLvl && catArray[kategorija].elements[i].unlockAtLvl >= 1) 
			{
				aktivnih++;
			}
			else
			if (catArray[kategorija].elements[i].unlockAtLvl == 0 && !catArray[kategorija].elements[i].seen && catArray[kategorija].elements[i].bought)
			{
				aktivnih++;
			}
			else
			if (catArray[kategorija].elements[i].seen==true)
			{
				aktivnih++;
			}
		}

		return aktivnih;

	}

	/// <summary>
	/// Returns indices whose boolNew flag is set. Nothing in this class sets boolNew; only
	/// ViewNextNewElement clears it.
	/// </summary>
	public List<int> getNewElements (int categoryIndex)
	{
		List<int> newElements = new List<int> ();

		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) 
		{
			if (catArray [categoryIndex].elements [i].boolNew == true) 
			{
				newElements.Add (i);
			}
		}

		return newElements;
	}

	/// <summary>
	/// Uses the same two rules as the per-category counter, so its list length equals that
	/// category's count.
	/// </summary>
	public List<int> getUnseenElements (int categoryIndex)
	{
		List<int> newElements = new List<int> ();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && !catArray[categoryIndex].elements[i].bought && !catArray[categoryIndex].elements[i].temp_bought)
            {
                newElements.Add(i);
            }
            else
            if (!catArray[categoryIndex].elements[i].seen2 && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought && catArray[categoryIndex].elements[i].temp_bought)
            {
                newElements.Add(i);
            }

        }
        return newElements;
	}



	public int getElementPrice (int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].price;
	}

	public void UnlockElement (int categoryIndex, int elementIndex)
	{
		catArray [categoryIndex].elements [elementIndex].unlocked = true;
	}

	/// <summary>
	/// Shows the element and then marks it active. After this the element is both current and
	/// active, while ViewElement alone changes only current.
	/// </summary>
	public void SetElement (int categoryIndex, int elementIndex)
	{
		ViewElement (categoryIndex, elementIndex);
		SetActiveProp (categoryIndex, elementIndex);
	}

	/// <summary>
	/// Clears active across the category before setting it, so exactly one element in that category
	/// is active afterwards.
	/// </summary>
	public void SetActiveProp (int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {
			catArray [categoryIndex].elements [i].active = false;
		}
		catArray [categoryIndex].elements [elementIndex].active = true;
	}

	public void ResetElements ()
	{
	}

	public void ResetOtherElements (int exceptThisCat)
	{
	}

	/// <summary>
	/// Shows one element and updates its flags. elementIndex must be in range, because the final
	/// current assignment indexes it directly.
	/// </summary>
	public void ViewElement (int categoryIndex, int elementIndex)
	{

		// Hides the objects of every category-0 element, whichever category is being viewed.
		ResetAllElemetnts ();

		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) 
		{
			if (i == elementIndex) 
			{
				// Only Upgrade categories swap textures and show objects. Any other type only
				// logs, although its flags are still updated below.
				if (catArray [categoryIndex].categoryType == Category.Type.Upgrade) {
					ChangeMaterialForCategory (categoryIndex, elementIndex);
					for (int j = 0; j < catArray [categoryIndex].elements [elementIndex].Objects.Length; j++) {
						if ((catArray [categoryIndex].elements [elementIndex].Objects) [j] != null) {
							(catArray [categoryIndex].elements [elementIndex].Objects) [j].SetActive (true);
						}
					}
				} else {
					Debug.Log ("******* Greska za tip elementa");
				}


				currentCategoryIndex = categoryIndex;

				// Marks first sight of an element not yet bought. Unlike the counters this does
				// not require unlockAtLvl > 1.
				if (catArray [categoryIndex].elements [i].seen == false && Konstante.level >= catArray [categoryIndex].elements [i].unlockAtLvl && !catArray [categoryIndex].elements [i].bought && !catArray [categoryIndex].elements [i].temp_bought) {
					catArray [categoryIndex].elements [i].seen = true; 
				}

				// Marks sight of a finished timed purchase. The two checks exclude each other, one
				// needing bought false and the other bought true, so one call sets at most one
				// flag.
				if (catArray [categoryIndex].elements [i].seen == true && Konstante.level >= catArray [categoryIndex].elements [i].unlockAtLvl && catArray [categoryIndex].elements [i].bought && catArray [categoryIndex].elements [i].temp_bought) {
					catArray [categoryIndex].elements [i].seen2 = true; 
				}

			}

			// Clears current on every element, including the chosen one. The chosen element is set
			// again after the loop.
			catArray [categoryIndex].elements [i].current = false;
		}


		catArray [categoryIndex].elements [elementIndex].current = true;
		// Releases assets no longer referenced, such as textures dropped when the materials got
		// new ones.
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Deactivates the non-null objects of each category-0 element.
	/// </summary>
	private void ResetAllElemetnts ()
	{
		for (int k = 0; k < catArray [0].elements.Length; k++)
		{
			for (int i = 0; i < catArray [0].elements [k].Objects.Length; i++) {
				if ((catArray [0].elements [k].Objects) [i] != null) {
					(catArray [0].elements [k].Objects) [i].SetActive (false);
				}
			}
		}
	}

	public void ColorElement (int categoryIndex, int elementIndex, int palletteColorIndex)
	{		
	}

	/// <summary>
	/// Always false, so no element here is offered for coloring.
	/// </summary>
	public bool ReturnIsColorableElement ()
	{
		return false;
	}




    /// <summary>
    /// Resets tint by category type. Zid and Pod reset two materials each, Tepih resets one, and
    /// other types change nothing.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {				
            ZidoviMat.color = Color.white;
            ZidoviKlonjaMat.color=Color.white;

        } else
        if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {				
            PodMat.color = Color.white;
            PodKlonjaMat.color = Color.white;
        } else
        if (catArray[categoryIndex].categoryType == Category.Type.Tepih)
        {				
            TepihMat.color = Color.white;
        }
    }

    /// <summary>
    /// Resources folder prefixes. The file name is the element's materialID, so materialID 7 loads
    /// "MenjanjeSoba/PlociceKupatilo/7".
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";
    private string pathToResourcesPodovi = "MenjanjeSoba/PlociceKupatilo/";
    private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiZajednicki/";
    /// <summary>
    /// Loads textures for walls, floors and carpet from three folders using one materialID. Tiling
    /// comes from materialElements[0], [1] and [2] in turn, so every element needs at least three
    /// entries. A texture that is not found loads as null.
    /// </summary>
    private void ChangeMaterialForCategory (int categoryIndex, int elementIndex)
	{
        ZidoviMat.mainTexture = Resources.Load (pathToResourcesZidovi + catArray [categoryIndex].elements [elementIndex].materialID.ToString()) as Texture2D;
		ZidoviMat.mainTextureScale = new Vector2 (
            catArray [categoryIndex].elements [elementIndex].materialElements [0].xTiling,
			catArray [categoryIndex].elements [elementIndex].materialElements [0].yTiling);

		ZidoviKlonjaMat.mainTexture = Resources.Load (pathToResourcesZidovi + catArray [categoryIndex].elements [elementIndex].materialID.ToString()) as Texture2D; 
		ZidoviKlonjaMat.mainTextureScale = new Vector2 (
            catArray [categoryIndex].elements [elementIndex].materialElements [0].xTiling,
			catArray [categoryIndex].elements [elementIndex].materialElements [0].yTiling);

		PodMat.mainTexture= Resources.Load (pathToResourcesPodovi + catArray [categoryIndex].elements [elementIndex].materialID.ToString()) as Texture2D;
		PodMat.mainTextureScale = new Vector2 (
            catArray [categoryIndex].elements [elementIndex].materialElements [1].xTiling,
			catArray [categoryIndex].elements [elementIndex].materialElements [1].yTiling);

        PodKlonjaMat.mainTexture= Resources.Load (pathToResourcesPodovi + catArray [categoryIndex].elements [elementIndex].materialID.ToString()) as Texture2D;
        PodKlonjaMat.mainTextureScale = new Vector2 (
            catArray [categoryIndex].elements [elementIndex].materialElements [1].xTiling,
            catArray [categoryIndex].elements [elementIndex].materialElements [1].yTiling);

        TepihMat.mainTexture = Resources.Load (pathToResourcesTepisi + catArray [categoryIndex].elements [elementIndex].materialID.ToString ()) as Texture2D; 
		// Both tiling axes of the carpet come from yTiling.
		TepihMat.mainTextureScale = new Vector2 (
            catArray [categoryIndex].elements [elementIndex].materialElements [2].yTiling,
			catArray [categoryIndex].elements [elementIndex].materialElements [2].yTiling);
	}

	public int getCurrentCategoryIndex ()
	{
		
		return currentCategoryIndex;
	} 

	public int getDefaultColorIndex (int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].defaultColorIndex;
	}

	public int getCurrentColorIndex (int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].currentColorIndex;
	}

	/// <summary>
	/// Keeps the value in memory and writes a PlayerPrefs key such as "colorActiveBathC0E3". It
	/// reaches disk only on a later PlayerPrefs.Save, for example in SetOnEnd.
	/// </summary>
	public void setCurrentColorIndex (int categoryIndex, int elementIndex, int colorIndex)
	{

		catArray [categoryIndex].elements [elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex + "E" + elementIndex, colorIndex);
	}

	public int getColorPaletteLengthForCurrentElement (int elementIndex)
	{
		
		return palette.list.Length;
	}

	public int getColorPaletteLengthForNextElement (int categoryIndex)
	{		
		return palette.list.Length;
	}

	public int getColorPaletteLengthForPreviousElement (int categoryIndex)
	{
		return  palette.list.Length;
	}

	/// <summary>
	/// True for chest, sticker-collection, install-game and DayN unlock types, but not for
	/// ColecctStones. The navigation fallback uses it to allow stopping on such elements.
	/// </summary>
	private bool IsElementGetNotOnLevel(int cat, int index)
	{
		if (catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest1 || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest2
			|| catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest3
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection1
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection2
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection3
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection4
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection5
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.InstallGame1
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.InstallGame2
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day5 
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day10
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day15
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day20
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day25
		    || catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day30) {
			
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wraps past the end. With 5 elements and current 4 it gives 5, then 0. With no current
	/// element, 1000 + 1 also falls back to 0.
	/// </summary>
	public int getNextElementIndex (int categoryIndex)
	{
		int nextIndex = getCurrentElementIndex (categoryIndex) + 1;
		if (nextIndex > catArray [categoryIndex].elements.Length - 1) {
			nextIndex = 0;
		}

		if (nextIndex < 0)
			nextIndex = catArray [categoryIndex].elements.Length - 1;
		return nextIndex;
	}

	/// <summary>
	/// Wraps before the start: current 0 gives -1, then Length - 1. With no current element, 999
	/// exceeds the last index of any shorter array and becomes 0.
	/// </summary>
	public int getPreviousElementIndex (int categoryIndex)
	{
		int nextIndex = getCurrentElementIndex (categoryIndex) - 1;

		if (nextIndex < 0)
			nextIndex = catArray [categoryIndex].elements.Length - 1;

		if (nextIndex > catArray [categoryIndex].elements.Length - 1) {
			nextIndex = 0;
		}
		
		return nextIndex;
	}

	/// <summary>
	/// Copies the palette into a new array, so callers can change the result without touching the
	/// palette.
	/// </summary>
	public Color[] getColorsForElement (int categoryIndex, int elementIndex)
	{
		Color[] colors = new Color[getColorPaletteLengthForCurrentElement (elementIndex)];
		for (int i = 0; i < getColorPaletteLengthForCurrentElement (elementIndex); i++) {
			colors [i] = palette.list [i];
		}
		return colors;
	}

	/// <summary>
	/// Views the first element flagged boolNew and clears that flag. It does nothing when none is
	/// flagged.
	/// </summary>
	public void ViewNextNewElement (int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) 
		{
			if (catArray [categoryIndex].elements [i].boolNew == true) 
			{
				catArray [categoryIndex].elements [i].boolNew = false;
				ViewElement (categoryIndex, i);
				return;
			}
		}
	}

	/// <summary>
	/// Views the first element matching the unseen-counting rules and does nothing when none match.
	/// </summary>
	public void ViewNextUnseenElement (int categoryIndex)
	{
		Debug.Log ("ViewNextUnseenElement");
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) 
		{
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && !catArray[categoryIndex].elements[i].bought && !catArray[categoryIndex].elements[i].temp_bought)
            {
                ViewElement(categoryIndex, i);
                return;
            }
            else
            if (!catArray[categoryIndex].elements[i].seen2 && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1 && catArray[categoryIndex].elements[i].bought && catArray[categoryIndex].elements[i].temp_bought)
            {
                ViewElement(categoryIndex, i);
                return;
            }
		}
	} 

	/// <summary>
	/// Moves forward one element, skipping ones the player may not reach. When every item is
	/// unlocked it shows the next element directly.
	/// </summary>
	public void ViewNextElement (int categoryIndex)
	{
       
		int tempIndex = getCurrentElementIndex (categoryIndex);
		int nextIndex = getCurrentElementIndex (categoryIndex) + 1;
		if (nextIndex > catArray [categoryIndex].elements.Length - 1) 
		{
			nextIndex = 0;
		}

		if (nextIndex < 0)
			nextIndex = catArray [categoryIndex].elements.Length - 1;

		if (Konstante.otkljucaniSviItemi) {
			ViewElement (categoryIndex, nextIndex);
			return;
		}

		// Reachable means a non-zero unlockAtLvl at or below the level, or already seen, or
		// bought.
		if ((catArray [categoryIndex].elements [nextIndex].unlockAtLvl != 0 && catArray [categoryIndex].elements [nextIndex].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [nextIndex].seen == true || catArray [categoryIndex].elements [nextIndex].bought) {
			tempIndex = nextIndex;
		}
		else
		{
			bool nasao = false;
			int ind = 0;
			// Looks ahead to the end of the array without wrapping, for a bought, seen or showNext
			// element. Example: current 2, element 3 needs level 8 at level 4, and element 4 has
			// showNext, so element 4 is shown.
			for (int i = nextIndex; i < catArray [categoryIndex].elements.Length; i++) 
			{
				if (catArray [categoryIndex].elements [i].bought || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].showNext) 
				{
					ind = i;
					nasao = true;
					break;
				}
			}
			if (!nasao) {
				int prozivljeni = 0;
				// Second look-ahead also accepts elements from IsElementGetNotOnLevel. If nothing
				// matches, prozivljeni keeps 0 and element 0 is shown.
				for (int i = nextIndex; i < catArray [categoryIndex].elements.Length; i++) 
				{
					if ((catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].bought || IsElementGetNotOnLevel (categoryIndex, i)) 
					{
						prozivljeni = i;
						break;
					}
				}
				nextIndex = prozivljeni;
				tempIndex = nextIndex;
			} else {
				nextIndex = ind;
				tempIndex = nextIndex;
			}
		}

		ViewElement (categoryIndex, tempIndex);

	}

	/// <summary>
	/// Mirrors ViewNextElement backwards. From current 0 it first tries the last element.
	/// </summary>
	public void ViewPrevElement (int categoryIndex)
	{
		int tempIndex = getCurrentElementIndex (categoryIndex);
		int nextIndex = getCurrentElementIndex (categoryIndex) - 1;

		if (nextIndex < 0)
			nextIndex = catArray [categoryIndex].elements.Length - 1;

		if (nextIndex > catArray [categoryIndex].elements.Length - 1) {
			nextIndex = 0;
		}

		if (Konstante.otkljucaniSviItemi) {
			ViewElement (categoryIndex, nextIndex);
			return;
		}

		if ((catArray [categoryIndex].elements [nextIndex].unlockAtLvl != 0 && catArray [categoryIndex].elements [nextIndex].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [nextIndex].seen == true || catArray [categoryIndex].elements [nextIndex].bought) {
			tempIndex = nextIndex;
		}
		else
		{
			bool nasao = false;
			int ind = 0;
			// This scan stops before index 0, while the fallback scan below includes 0. Either
			// way, element 0 is the result when nothing matches.
			for (int i = nextIndex; i > 0; i--) 
			{
				if (catArray [categoryIndex].elements [i].bought || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].showNext) 
				{
					ind = i;
					nasao = true;
					break;
				}
			}
			if (!nasao) {
				int prozivljeni = 0;
				for (int i = nextIndex; i >= 0; i--) 
				{
					if ((catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].bought || IsElementGetNotOnLevel (categoryIndex, i)) {
						prozivljeni = i;
						break;
					}
				}
				nextIndex = prozivljeni;
				tempIndex = nextIndex;
			} else {
				nextIndex = ind;
				tempIndex = nextIndex;
			}

		}
		ViewElement (categoryIndex, tempIndex);

	}

	/// <summary>
	/// For each active or seen element, sets showNext on the element after it. The last element has
	/// no successor and sets nothing. showNext is only ever set, never cleared, here.
	/// </summary>
	public void SetItemsVisible ()
	{
		for (int j = 0; j < catArray.Length; j++) 
		{
			for (int i = 0; i < catArray [j].elements.Length; i++) {
				if (catArray [j].elements [i].active == true || catArray [j].elements [i].seen == true) {
					if (i < catArray [j].elements.Length - 1) {
						catArray [j].elements [i + 1].showNext = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks as bought every element in any category with this unlock type. It then writes the
	/// bought and temp_bought arrays to PlayerPrefs without calling Save.
	/// </summary>
	public void SetItemsUnlocked (Konstante.DayType kojiDan)
	{
        Debug.Log("************ SetItemsUnlocked ********** "+kojiDan);
		for (int j = 0; j < catArray.Length; j++) {
			for (int i = 0; i < catArray [j].elements.Length; i++) {
				if (catArray [j].elements [i].tipOtklj == kojiDan) {
					catArray [j].elements [i].bought = true;
				}
			}
		}
		SetBoughtElements ();
	}

	/// <summary>
	/// Changes memory only. The flags persist only when SetBoughtElements later runs through
	/// SetItemsUnlocked or SetOnEnd.
	/// </summary>
	public void UnlockAllElementsForTesting ()
	{
		for (int j = 0; j < catArray.Length; j++) {
			for (int i = 0; i < catArray [j].elements.Length; i++) {
					catArray [j].elements [i].bought = true;
			}
		}
	}


	/// <summary>
	/// Returns the first element marked current, or 1000 when none is. Most callers index with the
	/// result directly, so a current element must exist.
	/// </summary>
	public int getCurrentElementIndex (int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) 
		{
			if (catArray [categoryIndex].elements [i].current == true) {
				return i;
			}
		}
		return 1000;
	}


	/// <summary>
	/// Same search over the active flag, with the same 1000 sentinel.
	/// </summary>
	public int getActiveElementIndex (int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) 
		{
			if (catArray [categoryIndex].elements [i].active == true) {
				return i;
			}
		}
		return 1000;
	}

	/// <summary>
	/// Resolves the name through dressLocalization by localizationIndex, not through the
	/// elementName field.
	/// </summary>
	public string GetElementName (int categoryIndex, int elementIndex)
	{
		return dressLocalization.VratiMiTekstBezEntera (catArray [categoryIndex].elements [elementIndex].localizationIndex);
	}

	public string GetCurrentElementName ()
	{
		return dressLocalization.VratiMiTekstBezEntera(catArray [getCurrentCategoryIndex()].elements [getCurrentElementIndex (getCurrentCategoryIndex())].localizationIndex);
	}

	public bool IsCurrentElementSelected ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].active == true) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Not locked once the level is reached. Below it, a premium element not yet bought counts as
	/// not locked, and any other unbought element with price &gt;= 0 counts as locked. Example:
	/// unlockAtLvl 6, level 4, price 100, not premium or bought, so it is locked.
	/// </summary>
	public bool IsCurrentElementLocked ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return false;
		}
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
			return false;
		}
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price >= 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// For a reached, non-zero unlockAtLvl, the element is selectable unless it is premium without
	/// the full game, or priced above 0 and not bought. Otherwise, including unlockAtLvl 0, it is
	/// selectable only when bought.
	/// </summary>
	public bool IsCurrentElementSelect ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0) {
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && !Konstante.fullGame) {
				return false;
			}
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return false;
			}
			return true;
		} else {
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Decides from the chest unlock types alone and does not read the premium field. It is true
	/// only while the element is unbought.
	/// </summary>
	public bool IsCurrentElementPremium ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Chest1 || catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Chest2
			|| catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Chest3) {
			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true; 
			}
		}
		return false;
	}

	public bool IsCurrentElementForDialyBonus ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day5 
			|| catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day10
			|| catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day15
			|| catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day20
			|| catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day25 
			|| catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day30) {
			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true; 
			}
		}
		return false;
	}

	public bool IsCurrentElementForStones ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.ColecctStones) {
			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true; 
			}
		}
		return false;
	}

	/// <summary>
	/// True for an element being paid for by timer: it costs diamonds, is temp_bought but not
	/// bought, and the level has reached its non-zero unlockAtLvl.
	/// </summary>
	public bool IsCurrentElementTempBought ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].diamonds > 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought
			&& catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].temp_bought && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0
			&& catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when a coin price exists, no purchase of either kind has happened, and the level has
	/// reached its non-zero unlockAtLvl.
	/// </summary>
	public bool IsCurrentElementBuyable ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought
			&& !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].temp_bought && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0
			&& catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Changes memory only. SetOnEnd or SetItemsUnlocked persists it.
	/// </summary>
	public void SetCurrentElementBought ()
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought = true;
	}

	/// <summary>
	/// The category is the current one but the element index comes from category 0's current
	/// element. The timestamp key, for example "TimeOfPurchaseKupatilo3", holds DateTime.ToBinary
	/// as a string, and the timer methods read this key.
	/// </summary>
	public void SetCurrentElementTempBought ()
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (0)].temp_bought = true;

        PlayerPrefs.SetString("TimeOfPurchaseKupatilo" + getCurrentElementIndex(0), System.DateTime.Now.ToBinary().ToString());
        Debug.Log("SetCurrentElementTempBought: "+getCurrentElementIndex(0));
    }

	/// <summary>
	/// Reads the unlock duration of category 0's current element.
	/// </summary>
	public float GetFullTime ()
	{
		return catArray [0].elements [getCurrentElementIndex (0)].timeForUnlock;
	}


	/// <summary>
	/// Returns the seconds left on category 0's current element's timer, or -1 once it has passed.
	/// With no stored timestamp the default is now, so the full timeForUnlock comes back. Example:
	/// 600 s timer bought 100 s ago gives about 500.
	/// </summary>
	public float GetRemainingTime ()
	{
        
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString ("TimeOfPurchaseKupatilo" + getCurrentElementIndex (0), DateTime.Now.ToBinary().ToString ()));
        DateTime oldDate = DateTime.FromBinary (temp);
		DateTime currentDate = DateTime.Now;
        DateTime BuyEnd = oldDate.AddSeconds(catArray[0].elements[getCurrentElementIndex(0)].timeForUnlock);

        TimeSpan difference = BuyEnd.Subtract(currentDate);
        Debug.Log("GetRemainingTime: " + getCurrentElementIndex(0)+" : "+difference);
		if (difference.TotalSeconds < 0)
			return -1f;
		return (float)difference.TotalSeconds;

	}
    /// <summary>
    /// True once the purchase time plus timeForUnlock is in the past. With no stored key the
    /// default is now, so a positive timeForUnlock reads as not yet elapsed.
    /// </summary>
    private bool GetRemainingTime2(int index)
    {

        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKupatilo" + index, DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        DateTime currentDate = DateTime.Now;
        DateTime BuyEnd = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

        TimeSpan difference = BuyEnd.Subtract(currentDate);
        Debug.Log("GetRemainingTime: " + index + " : " + difference);
        if (difference.TotalSeconds < 0)
            return true;
        return false;

    }

    public float GetRemainingTime3(int index)
    {
        // HasKey separates "never bought" from a running timer. Both that case and an expired
        // timer return -1.
        if (!PlayerPrefs.HasKey("TimeOfPurchaseKupatilo" + index))
            return -1;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("TimeOfPurchaseKupatilo" + index, DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        DateTime currentDate = DateTime.Now;
        DateTime BuyEnd = oldDate.AddSeconds(catArray[0].elements[index].timeForUnlock);

        TimeSpan difference = BuyEnd.Subtract(currentDate);
        Debug.Log("GetRemainingTime: " + index + " : " + difference);
        if (difference.TotalSeconds < 0)
            return -1;
        return (float)difference.TotalSeconds;

    }

    public void setDiamondPrice (int price)
	{
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].diamonds = price;
	}

	/// <summary>
	/// Below the unlock level the price rises by 500 per missing level, capped at 5000. Example:
	/// price 800, unlockAtLvl 7, level 3 gives 4*500+800 = 2800. Price 1000 with 11 missing levels
	/// gives 6500, which is capped to 5000.
	/// </summary>
	public int getCurrentElementPrice ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
		} else {
			int curPrice = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
			int lvlToBuy = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
			int razlika = lvlToBuy - Konstante.level;
			int price = razlika * 500 + curPrice;
			if (price > 5000) {
				price = 5000;
			}
			return price;
		}
	}

	public int getCurrentElementPriceDimonds ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].diamonds;
	}

	public float getTimeForItem ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].timeForUnlock;
	}

	public int getCurrentElementUnlockLvl ()
	{
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
	}

	/// <summary>
	/// Stores category 0's current index under "bathActive0", the key GetActiveData reads, and
	/// saves to disk at once.
	/// </summary>
	private void SetActiveData ()
	{
        PlayerPrefs.SetInt("bathActive0", getCurrentElementIndex(0));
        PlayerPrefs.Save ();

	}

	/// <summary>
	/// Loads seen and seen2 for each category from "BathroomSeen{j}" and "BathroomSeen2{j}",
	/// passing false and the element count as defaults. Position i of each stored array becomes
	/// element i.
	/// </summary>
	public void GetNotSeenObj()
	{
		for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = PlayerPrefsX.GetBoolArray("BathroomSeen"+ j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].seen = temp[i];
            }
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = PlayerPrefsX.GetBoolArray("BathroomSeen2" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].seen2 = temp[i];
            }
        }
    }

	/// <summary>
	/// Writes the seen and seen2 flags in the same per-category layout that GetNotSeenObj reads.
	/// </summary>
	public void SetNotSeenObj()
	{
		for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                temp[i] = catArray[j].elements[i].seen;
            }
            PlayerPrefsX.SetBoolArray("BathroomSeen" + j, temp);
        }
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                temp[i] = catArray[j].elements[i].seen2;
            }
            PlayerPrefsX.SetBoolArray("BathroomSeen2" + j, temp);
        }
    }

    /// <summary>
    /// Stores bought and temp_bought per category under "boughtBathroom{j}" and
    /// "tempboughtKupatilo{j}".
    /// </summary>
    private void SetBoughtElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                temp[i] = catArray[j].elements[i].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtBathroom" + j, temp);
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                temp[i] = catArray[j].elements[i].temp_bought;
            }
            PlayerPrefsX.SetBoolArray("tempboughtKupatilo" + j, temp);
        }
    }

    /// <summary>
    /// Reverse of SetBoughtElements, overwriting the inspector values with the stored ones.
    /// </summary>
    private void GetBoughtElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = PlayerPrefsX.GetBoolArray("boughtBathroom" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].bought = temp[i];
            }
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] temp = PlayerPrefsX.GetBoolArray("tempboughtKupatilo" + j, false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].temp_bought = temp[i];
            }
        }
    }

    /// <summary>
    /// Stored flags load before CheckIfExternalGamesInstalled. Its SetItemsUnlocked writes whole
    /// bought arrays, and running it first would save the inspector defaults over stored purchases.
    /// </summary>
    void OnEnable() 
	{
		GetNotSeenObj ();
		GetBoughtElements ();
		CheckIfExternalGamesInstalled ();
	}

	/// <summary>
	/// Does nothing when no object named "Komunikacija" exists. Otherwise the first two package
	/// entries unlock the InstallGame1 and InstallGame2 elements.
	/// </summary>
	private void CheckIfExternalGamesInstalled ()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			if (GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled (Konstante.paketiEksternihIgara [0])) {
				SetItemsUnlocked (Konstante.DayType.InstallGame1);
			}
			if (GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled (Konstante.paketiEksternihIgara [1])) {
				SetItemsUnlocked (Konstante.DayType.InstallGame2);
			}
		}
	}

	/// <summary>
	/// True for an unbought element whose unlock type is InstallGame1 or InstallGame2.
	/// </summary>
	public bool IsCurrentElementForInstallGame ()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame1 || catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame2) {
			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true; 
			}
		}
		return false;
	}

	/// <summary>
	/// The only method here that both writes every flag array and saves PlayerPrefs to disk.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj ();
		SetBoughtElements ();
		PlayerPrefs.Save ();

	}


	/// <summary>
	/// Only category 0 is saved. Its current element is stored as "bathActive0", applied as active
	/// through SetElement, and its color index stored, all without a disk save. SetItemsVisible
	/// then runs for every category.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
		if (categoryIndex == 0) {
			PlayerPrefs.SetInt ("bathActive0", getCurrentElementIndex (0));
			SetElement (categoryIndex, getCurrentElementIndex (0));
            PlayerPrefs.SetInt("colorActiveBathC0E" + getCurrentElementIndex(0), getCurrentColorIndex(0, getCurrentElementIndex(0)));

        }

		SetItemsVisible ();
	}

	public void GetActiveData ()
	{
        // Needs either a saved "bathActive0" or an active element in category 0, or else the 1000
        // sentinel reaches SetElement. The badge refresh then also applies expired timers.
        SetElement(0, PlayerPrefs.GetInt ("bathActive0", getActiveElementIndex (0)));
        SetNewElementsBadgeMainInterface ();
	}

	private void OnApplicationPause (bool paused)
	{
		
	}

   

	/// <summary>
	/// items and size are indexed by localizationIndex, so both must be longer than the largest
	/// index used by any element.
	/// </summary>
	public void ChangeLanguage (string[] items, float[] size)
	{
		for (int i = 0; i < catArray.Length; i++) {
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				catArray [i].elements [j].elementName = items [catArray [i].elements [j].localizationIndex];
				catArray [i].elements [j].localizationSize = size [catArray [i].elements [j].localizationIndex];

			}
		}
	}

	public void SetElementNames ()
	{
		
	}

	/// <summary>
	/// Element collection behind Category.elements. The code reads it through Length and an
	/// indexer.
	/// </summary>
	[System.Serializable]
	public class ElementList : ReorderableArray<Element>
	{}

	/// <summary>
	/// categoryType decides whether ViewElement shows an element (Upgrade only) and which materials
	/// ColorElementToWhite resets.
	/// </summary>
	[System.Serializable]
	public class Category
	{
		public string categoryName;
		public Type categoryType;

		[Reorderable]
		public ElementList elements;
		public bool colorableSimple; 
		public int paletteIndex;

		public enum Type
		{
			Lavaboi,
			Kade,
            Zid,
            Pod,
            Tepih,
            Upgrade
        };
	}

	/// <summary>
	/// Per-element state. seen is set on first viewing while unbought, and seen2 on viewing after
	/// both purchase flags are set. current marks the viewed element and active the applied one.
	/// unlockAtLvl 0 is excluded from level-based unlocks. timeForUnlock is in seconds.
	/// </summary>
	[System.Serializable]
	public class Element
	{
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool temp_bought;
		public bool seen;
		public bool seen2;
		public bool boolNew;
		public bool active;
		public bool current;
		public bool premium;
		public bool showNext;
		public Konstante.DayType tipOtklj;
		public int unlockAtLvl;

		public int price;
		public int diamonds;
		public float timeForUnlock;

		[Space (5)] 
		[Header ("----------------------")]
		public bool materialChange;
		public Material mat;
		/// <summary>
		/// The texture file name in all three Resources folders, so one ID must exist in each
		/// folder.
		/// </summary>
		public int materialID;
		/// <summary>
		/// Index 0 tiles walls, 1 floors and 2 the carpet.
		/// </summary>
		public MaterialProps[] materialElements;

		[Header ("----------------------")]
		public GameObject[] Objects;

		[Header ("----------------------")]
		public bool colorable;
		public int currentColorIndex;
		public int defaultColorIndex;

		public int localizationIndex;
		public float localizationSize=1f;

	}


	[System.Serializable]
	public class MaterialProps
	{
		public int xTiling;
		public int yTiling;
        public string pathToResource;
	}

	[System.Serializable]
	public class ColoringPalette
	{
		public string name;
		public Color[] list;
	}

	/// <summary>
	/// Returns elementiKupatilo for every category.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType (int category)
	{
		return TypeOfDressElement.elementiKupatilo;
	}

	/// <summary>
	/// Collects every element, across all categories, whose unlockAtLvl equals level exactly, with
	/// its localization index and name size.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel (int level)
	{
		List<LevelElement> listaElemenataNaLevelu = new List<LevelElement> ();
		for (int i = 0; i < catArray.Length; i++) 
		{
			for (int j = 0; j < catArray [i].elements.Length; j++) 
			{
				if (catArray[i].elements[j].unlockAtLvl == level)
				{
					LevelElement l = new LevelElement ();
					l.level = level;
                    Debug.Log("ovo promeni za lokalizaciju3");
					l.nameOfElementIndex = catArray [i].elements [j].localizationIndex;
					l.sizeOfName = catArray [i].elements [j].localizationSize;
					l.typeOfElement = ReturnGlobalType (i);
					listaElemenataNaLevelu.Add (l);
				}
			}
		}
		return listaElemenataNaLevelu;
	}
}
