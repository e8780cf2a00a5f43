/*
 * Controls the dress-up avatar from an inspector-built array of categories, each a reorderable
 * list of elements. Eye, fur and face-paint choices swap textures loaded from Resources into
 * shared materials, while the other categories switch groups of GameObjects on and off. Each
 * element keeps flags: current marks the element being previewed and active marks the one applied,
 * and most query methods read the current element of the category ViewElement last set. OnEnable
 * restores seen and bought flags and the applied selection from PlayerPrefs and reapplies every
 * category. SetActiveDataForCategory commits a preview, and SetOnEnd writes the flags back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using Malee;
using ArabicSupport;

public class DressCharacter : MonoBehaviour {



    public enum TipModela
    {
        VelikiModel,

        MaliModel
    }

    public enum TipSobeZaDressUp
    {
        DressUp,
        Dnevna,
        Kuhinja,
        Kupatilo,
        Spavaca,
        SminkanjeSoba
    }

	/// <summary>
	/// Materials whose mainTexture is replaced at runtime, so every renderer sharing one of them
	/// changes at once. eyesMat follows category 0, and both avatar materials follow category 1,
	/// which loads a head texture and a body texture under the same element index.
	/// </summary>
	public Material eyesMat;
	public Material avatarMatTelo;
	public Material avatarMatGlava;

    /// <summary>
    /// Resources folders whose textures are named by a number. Eyes, fur and face paint use the
    /// element's position in its list; hair, outfits and costumes use the element's materialID.
    /// </summary>
    private string pathToResourcesEyes = "Avatar/Eyes/";

    /// <summary>
    /// Awake replaces this pair of fur folders with the Adult pair in every scene whose build index
    /// is not 2, so anything that loads fur textures must run after Awake.
    /// </summary>
    private string pathToResourcesFursGlava = "Avatar/Skinovi/Head/";
    private string pathToResourcesFursGlavaAdult = "Avatar/Skinovi/HeadAdult/";

    private string pathToResourcesFursTelo = "Avatar/Skinovi/Baby/";
    private string pathToResourcesFursTeloAdult = "Avatar/Skinovi/Adult/";

    private string pathToResourcesHair = "Avatar/Kose/";
    private string pathToResourcesFacePaint = "Avatar/FacePaint/";
    private string pathToResourcesOutFits = "Avatar/Outfiti/";
    private string pathToResourcesCostumes = "Avatar/Kostimi/";


    /// <summary>
    /// Category most recently passed to ViewElement. Every current-element query and purchase check
    /// reads this index, so it must name a category whose current flag is set. It stays 0 until
    /// ViewElement first runs.
    /// </summary>
    int currentCategoryIndex;
    /// <summary>
    /// Whether a costume from category 2 is on. ViewElement draws costume elements only while it is
    /// true, and ViewElementSimpleObject rebuilds the other clothing only while it is false.
    /// GetActiveData sets it from the stored category 2 index, and PodesiCostumesSelectedBool sets
    /// it directly.
    /// </summary>
    bool costumeSelected;

    public GameObject veciDefaultOutfit;
    public bool showNumber = true;
    /// <summary>
    /// When false, OnEnable returns at once, so no saved flags or selections are loaded and nothing
    /// is applied.
    /// </summary>
    public bool WorkOnEnable = true;

    /// <summary>
    /// One dress-up tab. categoryType picks the routine ViewElement uses, but most other methods
    /// address categories by fixed array position: 0 drives eyesMat, 1 the fur materials, 2
    /// costumes, 3 to 5 groups of parts (3 and 5 also restyle textures from the outfit and hair
    /// folders), and 6 face paint. The array order must therefore match those positions.
    /// </summary>
    [System.Serializable]
	public class Category
    
	{
		public string categoryName;
		public Type categoryType;


		public enum Type
		{
			Costumes,
			Clothes,
			Glasses,
			Furs,
			Hats,
			EyeColor,
            OutFits,
            FacePaint
            
		}
        /// <summary>
        /// ReorderableArray from the Malee package; the code reads it like an array through Length
        /// and the indexer.
        /// </summary>
        [Reorderable]
        public ElementList elements;
	}

    /// <summary>
    /// A concrete, non-generic subclass gives the inspector a serializable type for the reorderable
    /// list.
    /// </summary>
    [System.Serializable]
    public class ElementList : ReorderableArray<Element>
    { }

    /// <summary>
    /// One selectable item. Its flags are set in the inspector. seen and bought are also loaded and
    /// saved as per-category bool arrays by position, so inserting or moving elements shifts which
    /// stored flag each element receives.
    /// </summary>
    [System.Serializable]
	public class Element
	{
		/// <summary>
		/// elementName and localizationSize are replaced by ChangeLanguage from arrays indexed by
		/// localizationIndex.
		/// </summary>
		public string elementName;
		public float localizationSize=1;
		[Header("Booleans")]
		public bool unlocked;
		public bool bought;
		/// <summary>
		/// Unseen elements drive the badge counts. ViewElement sets this flag on preview under the
		/// rules traced there.
		/// </summary>
		public bool seen;
		/// <summary>
		/// Cleared the first time the element is previewed through ViewElement or
		/// ViewNextNewElement.
		/// </summary>
		public bool boolNew;
		/// <summary>
		/// The applied element; SetActiveProp leaves at most one set per category. current marks
		/// the previewed element, and ViewElement sets it on that element only.
		/// </summary>
		public bool active;
		public bool current;
		public bool premium;
		/// <summary>
		/// How the element is obtained. Navigation, the price methods and the IsCurrentElement
		/// queries branch on it, and SetItemsUnlocked buys every element of a given type.
		/// </summary>
		public Konstante.DayType tipOtklj;
		[Header("LevelAndPrice")]
		public int unlockAtLvl;
		/// <summary>
		/// Base price. getCurrentElementPrice and getCurrentElementPriceDiamonds add a per-level
		/// surcharge while the element is level-locked. A price of 0 or less makes both buyable
		/// checks false.
		/// </summary>
		public int price;
		[Header("MaterialObjects")]
		public Material mat;
		public int materialID;
		[Tooltip("ako ima masku onda se na isti mat kao druga tekstura stavlja maska")]
		public bool hasMaskForMaterial;
		public int numberOfMask;
		[Header("SimpleObjects")]
		public bool simpleObjects;
		/// <summary>
		/// ColorElement loops over this object's children, so it must be assigned for every
		/// coloured category other than the eye category.
		/// </summary>
		public GameObject Object1;
		[Header("Colors")]
		public bool colorable;			
		/// <summary>
		/// Palette index. ColorElement and SetActiveDataForCategory store it under
		/// colorActiveCharacterC{category}E{element}.
		/// </summary>
		public int currentColorIndex;
		public int indexOfColorToShow;
		public int numberOfPalette;
		[Header("Localisation")]
		public int localizationIndex;
        [Header("Costumes&Outfits")]
        public GameObject[] partsOfCostumes;

        [Tooltip("za ustedu koristiti mat iz MaterialObjects kao materijal za deo kome se menja stil")]
        public bool hasDiferentStyles;


    }


	[System.Serializable]
	public class MaterialProps
	{
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}



	[Space(10)]
	public Category[] catArray;

    [System.Serializable]
    public class ColorCombination
    {
        public Color[] list;
    }


    [System.Serializable]
    public class ColoringPalette
    {
        public Color[] list;
    }


    public ColoringPalette[] palette;


    


    public void SetElementNames()
    {

    }
    private void SetNameOfElement(int indexInXML, float textSize)
    {

    }
    //----------------

    public GameObject MainDressUpBadge; // oznacava da ima novih elemenata sa prethodnog nivoa starkao
    /// <summary>
    /// Shows the total even when it is zero; in that case only the badge object is hidden.
    /// </summary>
    public TextMesh newElementsCountBadge;



    //----------------
    [Space(10)]
    public DressUpLocalization dressLocalization;



    /// <summary>
    /// Optional; both calls in SetNewElementsBadgeMainInterface check it for null.
    /// </summary>
    public Slajder_i_Kliker slajder;



    private bool testUnlock;




    /// <summary>
    /// Sums the per-category counts; counts of [2, 0, 1, 0, 0, 0, 0] give 3.
    /// SetNewElementsBadgeMainInterface repeats the same sum for the badge.
    /// </summary>
    public int CountNewElements() //prebrojava nove elemente
    {
        List<int> nizBrojeva = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int brojac = 0;
        for (int i = 0; i < nizBrojeva.Count; i++)
        {
            brojac += nizBrojeva[i];
        }

        return brojac;
    }

    public void SetNewElementsBadgeMainInterface()
    {
        List<int> nizBrojeva = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int brojac = 0;
        for (int i = 0; i < nizBrojeva.Count; i++)
        {
            brojac += nizBrojeva[i];
        }


        // The badge object is hidden only when no category has anything new.
        if (brojac == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }


        newElementsCountBadge.text = brojac.ToString();

        // logika ends false only when categories 0, 1, 2 and 4 have no new elements while 3 or 5
        // has some; every other case keeps it true. Reading index 5 needs at least six categories.
        bool logika = true;
        if (nizBrojeva[0] > 0) //oci
        {
            logika = true;
        }
        else if (nizBrojeva[2] > 0) //kostimi
        {
            logika = true;
        }
        else if (nizBrojeva[1] > 0) //krzno
        {
            logika = true;
        }
        else if (nizBrojeva[4] > 0) //naocare
        {
            logika = true;
        }
        else
        {
            if (nizBrojeva[3] > 0) //outfiti
            {
                logika = false;
            }
            if (nizBrojeva[5] > 0) //kape i kosa
            {
                logika = false;
            }
        }

        // The offset depends on the category count: with seven categories, the false case passes
        // 1.5 - 3 = -1.5 instead of 1.5.
        if (logika)
        {

            if (slajder != null)
                slajder.Zadnja_pozicija(1.5f);
        }
        else if (slajder != null)
            slajder.Zadnja_pozicija(1.5f - (nizBrojeva.Count - 4));

    }


    /// <summary>
    /// Counts, per category, the elements that are unseen and either level-unlocked with
    /// unlockAtLvl above 1, or have unlockAtLvl 0 and are already bought. At level 5, an unseen
    /// element with unlockAtLvl 3 counts, one with 1 or 7 does not, and one with 0 counts only if
    /// bought. getUnseenElements and ViewNextUnseenElement use the same test, so change all three
    /// together.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements() //ovde govorim o not seen elementima
    {
        // Filled with zeros first so the later loop can assign by index; the result always has one
        // entry per category.
        List<int> nizBrojeva = new List<int>();
        for (int i = 0; i < catArray.Length; i++)
        {
            nizBrojeva.Add(0);
        }
        for (int i = 0; i < catArray.Length; i++) //od svih kategorija jer je nek novi element mozda dodat samo u sredini
        {
            int brojac = 0;
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {

                if (catArray[i].elements[j].seen == false && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)// u false-u svi objekti koji su seen= true su zapravo level locked
                {// U DRUGOM USLOVU catArray[i].elements[j].unlockAtLvl==0  znaci da je seen false zapravo buyable i kao takav nije badgean
                    brojac++;
                }
                else if (catArray[i].elements[j].unlockAtLvl == 0 && catArray[i].elements[j].seen == false && catArray[i].elements[j].bought == true) //ako se neki selovao i nije ga videla da se obrise novcic
                {
                    brojac++;
                }

            }
            nizBrojeva[i] = brojac;
        }

        return nizBrojeva;
    }

    /// <summary>
    /// Positions of elements still flagged boolNew, in list order; empty when none are flagged.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {

        List<int> niz = new List<int>();

        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].boolNew)
            {
                niz.Add(j);
            }
        }
        return niz;
    }



    /// <summary>
    /// Returns, in list order, the positions that
    /// GetCategoryIndecesAndElementsNumberForUnseenElements counts for this category.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {

        List<int> niz = new List<int>();

        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].seen == false && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1)
            {
                niz.Add(j);
            }
            else if (catArray[categoryIndex].elements[j].unlockAtLvl == 0 && catArray[categoryIndex].elements[j].seen == false && catArray[categoryIndex].elements[j].bought == true) //ako se neki selovao i nije ga videla da se obrise novcic
            {
                niz.Add(j);
            }
        }
        return niz;
    }

    /// <summary>
    /// Raw inspector price, without the level surcharge that getCurrentElementPrice adds.
    /// </summary>
    public int getElementPrice(int categoryIndex, int elementIndex)
    {

        return catArray[categoryIndex].elements[elementIndex].price;
    }

    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// Previews first, then marks the element active. ViewElement's reset steps run while active
    /// still names the earlier choice, so they rebuild the applied look before the new element is
    /// drawn on top.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);

    }

    /// <summary>
    /// Clears active on every element, then sets it on one. The value 1000 leaves the category with
    /// none active. After that, getActiveElementIndex returns 1000 for categories 0 to 2 and 0 for
    /// later ones.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        if (elementIndex != 1000)
        {
            catArray[categoryIndex].elements[elementIndex].active = true;
        }
    }
    /// <summary>
    /// Hides every part of every element in categories 5, 4, 2 and 3, skipping null entries. The
    /// texture-based categories 0, 1 and 6 are untouched, so callers must re-show whatever should
    /// stay visible.
    /// </summary>
    public void DisableAllEllements()
    {
        for (int i = 0; i < catArray[5].elements.Length; i++)//outfit - kapa i kosa
        {
            for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[5].elements[i].partsOfCostumes[j] != null)
                    catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[4].elements.Length; i++)
        {
            for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[4].elements[i].partsOfCostumes[j] != null)
                    catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int i = 0; i < catArray[2].elements.Length; i++)
        {
            for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[2].elements[i].partsOfCostumes[j] != null)
                    catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int i = 0; i < catArray[3].elements.Length; i++)
        {
            for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[3].elements[i].partsOfCostumes[j] != null)
                    catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Turns on the first part of the first element of category 3. That slot must be assigned,
    /// because no null check is made.
    /// </summary>
    public void PodesiStandardniOutfitAdult()
    {
        catArray[3].elements[0].partsOfCostumes[0].SetActive(true);
    }

    public void PodesiCostumesSelectedBool(bool arg)
    {
        costumeSelected = arg;
    }
	

	/// <summary>
	/// Previews one element. It first reapplies the active face paint, fur and eye textures, which
	/// also rebuilds the applied clothing. It then draws the chosen element through the routine for
	/// its categoryType, records the category as current, updates boolNew and seen, and moves the
	/// current flag.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{

        // 1000 means no element. It is previewed as element 0, and from here on the index is 0, so
        // element 0 also becomes current.
        if (elementIndex == 1000)
        {
            elementIndex = 0;
        }
        



		// Returns textures and clothing to the applied state, so only the chosen element differs
		// from the applied look.
		ResetujNaAktivneMaterijale();

		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (i == elementIndex)
			{
                UnityEngine.Debug.Log("Upao u uslov " + elementIndex);
                if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
				{
                    
					ViewElementMaterialObject (categoryIndex, i);

				}
                else if (catArray[categoryIndex].categoryType == Category.Type.Furs)
                {
                    ViewElementMaterialObject(categoryIndex, i);

                }
                else if (catArray[categoryIndex].categoryType == Category.Type.FacePaint)
                {
                    ViewElementFacePaintObject(categoryIndex, i);

                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Costumes)
                {
                    // A costume element is drawn only while costumeSelected is true; otherwise the
                    // reset above and the flag updates below still run.
                    if (costumeSelected)
                    {
                        ViewElementCostumeObject(categoryIndex, i);
                    }
                    
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
                {
                    ViewElementSimpleObject(categoryIndex, i);

                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Glasses)
                {
                    
                    ViewElementSimpleObject(categoryIndex, i);

                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Hats)
                {
                    ViewElementSimpleObject(categoryIndex, i);

                }
                currentCategoryIndex = categoryIndex;

				if (catArray[categoryIndex].elements[i].boolNew == true) {
					catArray[categoryIndex].elements[i].boolNew = false;
				}

                // seen is set only once the level requirement is met and the element is
                // DefaultLocked, paid in diamonds, or bought. An unbought Chest1 element with
                // unlockAtLvl 0 stays unseen when previewed, and becomes seen on the first preview
                // after it is bought.
                if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) { //obrisao sam unlockatlvl != 0 jer je taj uslov skriven u onom drugom
                    if (catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.DefaultLocked || catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Diamonds || catArray[categoryIndex].elements[i].bought == true)
                    {
                        catArray[categoryIndex].elements[i].seen = true;
                    }
                }
			}
			// current is cleared on every element, including the chosen one, and then set again
			// below.
			catArray[categoryIndex].elements[i].current = false;

		}

        if (elementIndex < 1000)
        {
            catArray[categoryIndex].elements[elementIndex].current = true;
        }
        // Frees textures that the Resources.Load calls above replaced and that nothing references
        // any more.
        UnityEngine.Resources.UnloadUnusedAssets();

	}



    /// <summary>
    /// Hides all parts, then rebuilds the applied clothing. An applied costume (active index above
    /// 0 and not 1000) is shown alone. Otherwise the applied elements of categories 4, 5 and 3 are
    /// shown, and a restyled hair element reloads its texture. For categories 3 to 5 with nothing
    /// active the index falls back to 0, so element 0 must exist in each.
    /// </summary>
    private void ResetOtherParts()
    {
        UnityEngine.Debug.Log("ResetOtherParts ovde");
        DisableAllEllements();

        int activeElementCostumes = getActiveElementIndex(2);
        if (activeElementCostumes > 0 && activeElementCostumes != 1000)
        {
            UnityEngine.Debug.Log("ViewElementCostumeObject ovde");
            ViewElementCostumeObject(2, activeElementCostumes);
        }
        else //mora ovde else uslov jer dole jos uvek imas predmete obukle da li u kostimima ili outfitima
        {
            int activeElementOutfit = getActiveElementIndex(4);

            int activeElementOutfitClothes = getActiveElementIndex(3);

            int activeElementHead = getActiveElementIndex(5);



            for (int i = 0; i < catArray[4].elements[activeElementOutfit].partsOfCostumes.Length; i++)
            {
                if (catArray[4].elements[activeElementOutfit].partsOfCostumes[i] != null)
                {
                    catArray[4].elements[activeElementOutfit].partsOfCostumes[i].SetActive(true);
                }
            }


            for (int i = 0; i < catArray[5].elements[activeElementHead].partsOfCostumes.Length; i++)
            {
                if (catArray[5].elements[activeElementHead].partsOfCostumes[i] != null)
                {
                    catArray[5].elements[activeElementHead].partsOfCostumes[i].SetActive(true);




                    if (catArray[5].elements[activeElementHead].hasDiferentStyles)
                    {
                        catArray[5].elements[activeElementHead].mat.mainTexture = Resources.Load(pathToResourcesHair + catArray[5].elements[activeElementHead].materialID.ToString()) as Texture2D;

                    }
                }
            }


            for (int i = 0; i < catArray[3].elements[activeElementOutfitClothes].partsOfCostumes.Length; i++)
            {
                if (catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i] != null)
                {
                    catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i], "Belly");

                }
            }

        }
       


    }

    /// <summary>
    /// Shows the applied elements of categories 4, 5 and 3 on top of whatever is visible, without
    /// hiding anything first, and reloads the hair and outfit textures of restyled elements.
    /// Callers hide the other parts beforehand, as ViewElementSimpleObject does.
    /// </summary>
    public void VratiPrethodneNaocareOutFiteKape()
    {
        int activeElementOutfit = getActiveElementIndex(4); // aktivni element

        int activeElementOutfitClothes = getActiveElementIndex(3);

        int activeElementHead = getActiveElementIndex(5);

        UnityEngine.Debug.Log("aktivneNaocare: " + activeElementOutfit);
        UnityEngine.Debug.Log("aktivnaKapa: " + activeElementHead);
        UnityEngine.Debug.Log("aktivanoutfit: " + activeElementOutfitClothes);


        for (int i = 0; i < catArray[4].elements[activeElementOutfit].partsOfCostumes.Length; i++)
        {
            if (catArray[4].elements[activeElementOutfit].partsOfCostumes[i] != null)
            {
                catArray[4].elements[activeElementOutfit].partsOfCostumes[i].SetActive(true);
                PodesiBlendShapeWeightNaObjektu(catArray[4].elements[activeElementOutfit].partsOfCostumes[i], "Belly");
            }
        }

        for (int i = 0; i < catArray[5].elements[activeElementHead].partsOfCostumes.Length; i++) //kosa i kape
        {
            if (catArray[5].elements[activeElementHead].partsOfCostumes[i] != null)
            {
                catArray[5].elements[activeElementHead].partsOfCostumes[i].SetActive(true);
                PodesiBlendShapeWeightNaObjektu(catArray[5].elements[activeElementHead].partsOfCostumes[i], "Belly");
            }
        }
        if (catArray[5].elements[activeElementHead].hasDiferentStyles) //tekstura
        {
            catArray[5].elements[activeElementHead].mat.mainTexture = Resources.Load(pathToResourcesHair + catArray[5].elements[activeElementHead].materialID.ToString()) as Texture2D;

        }

        for (int i = 0; i < catArray[3].elements[activeElementOutfitClothes].partsOfCostumes.Length; i++) //outfit delovi
        {
            if (catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i] != null)
            {
                catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i].SetActive(true);
                PodesiBlendShapeWeightNaObjektu(catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i], "Belly");

            }
        }
        if (catArray[3].elements[activeElementOutfitClothes].hasDiferentStyles) //tekstura
        {
            catArray[3].elements[activeElementOutfitClothes].mat.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[activeElementOutfitClothes].materialID.ToString()) as Texture2D;

        }
    }


    /// <summary>
    /// Reapplies the active elements of categories 6, 1 and 0. Face paint goes through
    /// ViewElementFacePaintObject, which also rebuilds clothing via ResetOtherParts. Fur and eyes
    /// load textures named by the active index. catArray needs at least seven categories for index
    /// 6.
    /// </summary>
    public void ResetujNaAktivneMaterijale()
    {
        int activeElementFacePaint = getActiveElementIndex(6);
        ViewElementFacePaintObject(6, activeElementFacePaint);

        int activeElementFur = getActiveElementIndex(1);
        int activeElementEyes = getActiveElementIndex(0);

        // Head and body use the same index: with fur element 4 active, both files are named 4 in
        // their own folders.
        avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + activeElementFur.ToString()) as Texture2D;
        avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + activeElementFur.ToString()) as Texture2D;

        eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + activeElementEyes.ToString()) as Texture2D;
    }



    /// <summary>
    /// Draws an element of category 3, 4 or 5. Without a costume, everything is hidden and the
    /// applied elements of 3 to 5 are restored, so the preview replaces only its own category; with
    /// a costume on, nothing else is touched. The chosen category's parts are then hidden and the
    /// chosen element's non-null parts shown. Restyled outfit (3) and hair (5) elements also reload
    /// a texture; category 4 has no texture step.
    /// </summary>
    public void ViewElementSimpleObject(int categoryIndex, int elementIndex)
	{


		if (costumeSelected == false) {
			DisableAllEllements ();
            if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5)
            {
                for (int i = 0; i < catArray[2].elements.Length; i++)
                {
                    for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
                    {
                        if (catArray[2].elements[i].partsOfCostumes[j] != null)
                            catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
                // Restores the applied elements of categories 3 to 5; the loops below then replace
                // only the previewed category.
                VratiPrethodneNaocareOutFiteKape();
            }

        }

        // The chosen category's own parts are hidden first, so only the previewed element's parts
        // remain visible in that category.
        if (categoryIndex == 3)
        {
            for (int i = 0; i < catArray[3].elements.Length; i++)
            {

                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    if (catArray[3].elements[i].partsOfCostumes[j] != null)
                    {
                        catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                if (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i] != null)
                {
                    catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i], "Belly");
                }
            }

            if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
            {
                catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            }
        }
        else if (categoryIndex == 4)
        {
            for (int i = 0; i < catArray[4].elements.Length; i++)
            {

                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    if (catArray[4].elements[i].partsOfCostumes[j] != null)
                    {
                        catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                if (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i] != null)
                {
                    catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i], "Belly");
                }
            }

        }
        else if (categoryIndex == 5)
        {
            for (int i = 0; i < catArray[5].elements.Length; i++)
            {

                for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
                {
                    if (catArray[5].elements[i].partsOfCostumes[j] != null)
                    {
                        catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
                    }
                }
            }

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                if (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i] != null)
                {
                    catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i], "Belly");
                }
            }

            if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
            {
                catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesHair + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            }
        }
    }
	/// <summary>
	/// Index 0 turns the face-paint projector off; any other index turns it on and loads face-paint
	/// texture N into facePaintMat. ResetOtherParts runs first, so every call also rebuilds the
	/// applied clothing. When category 6 has nothing active, getActiveElementIndex returns 0, so
	/// ResetujNaAktivneMaterijale hides the projector.
	/// </summary>
	public void ViewElementFacePaintObject(int categoryIndex, int elementIndex)
	{
        ResetOtherParts();
       UnityEngine.Debug.Log("ViewElementFacePaintObject: "+categoryIndex+"AAAA: "+ elementIndex);
		
			if (elementIndex == 0) //none
			{
                projektorFacePaint.SetActive(false);
			


			}
            else
            {
                projektorFacePaint.SetActive(true);
                facePaintMat.mainTexture = Resources.Load(pathToResourcesFacePaint + elementIndex.ToString()) as Texture2D;
            }
        

    }
    /// <summary>
    /// Target material for face-paint textures, and the object that shows them. Both must be
    /// assigned before any preview runs, because every ViewElement call reaches this code.
    /// </summary>
    public Material facePaintMat;
    public GameObject projektorFacePaint;
    /// <summary>
    /// Rebuilds the applied clothing, then swaps textures for fur or eye elements. The file name is
    /// the element's position in its list, not materialID, so reordering these lists in the
    /// inspector changes which texture each element loads.
    /// </summary>
    public void ViewElementMaterialObject(int categoryIndex, int elementIndex)
    {
        ResetOtherParts();


        if (catArray[categoryIndex].categoryType == Category.Type.Furs)
        {
            avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + elementIndex.ToString()) as Texture2D;
            avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + elementIndex.ToString()) as Texture2D;

            
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
        {
            

            if (elementIndex == 14 || elementIndex == 9) //soule eyes i petrol
            {
                
                eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + elementIndex.ToString()) as Texture2D;

            }

            else
                eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + elementIndex.ToString()) as Texture2D;
        }


    }


    /// <summary>
    /// Hides all parts of categories 3, 4, 5 and 2, then shows the chosen costume's non-null parts;
    /// a restyled element loads its costume texture by materialID. Element 0 of category 2 counts
    /// as no costume: its parts are hidden again, and the applied elements of 4, 5 and 3 are shown
    /// instead, without the texture reloads used on other paths.
    /// </summary>
    public void ViewElementCostumeObject(int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray[3].elements.Length; i++) 
		{
			for(int j =0; j< catArray [3].elements[i].partsOfCostumes.Length; j++)
			{
				if (catArray [3].elements [i].partsOfCostumes[j] != null)
					catArray [3].elements [i].partsOfCostumes [j].SetActive (false);
			}
		}
        for (int i = 0; i < catArray[4].elements.Length; i++)
        {
            for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[4].elements[i].partsOfCostumes[j] != null)
                    catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[5].elements.Length; i++)
        {
            for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[5].elements[i].partsOfCostumes[j] != null)
                    catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }
        for (int i = 0; i < catArray[2].elements.Length; i++)
        {
            for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
            {
                if (catArray[2].elements[i].partsOfCostumes[j] != null)
                    catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        if (categoryIndex == 2)
        {
            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {
                if (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i] != null)
                {
                    catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i], "Belly");

                }
            }
        }


        if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
        {
            catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
        }

        if (categoryIndex == 2 && elementIndex == 0) //znaci da je kao kostim selektovan kao "obicna majica" i da treba da se vrati na ostale outfite
        {
            UnityEngine.Debug.Log("vrati na obicne stvari");
            DisableAllEllements();

            int activeElementOutfit = getActiveElementIndex(4);

            int activeElementOutfitClothes = getActiveElementIndex(3);

            int activeElementHead = getActiveElementIndex(5);


            for (int i = 0; i < catArray[4].elements[activeElementOutfit].partsOfCostumes.Length; i++)
            {
                if (catArray[4].elements[activeElementOutfit].partsOfCostumes[i] != null)
                {
                    catArray[4].elements[activeElementOutfit].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[4].elements[activeElementOutfit].partsOfCostumes[i], "Belly");
                }

            }


            for (int i = 0; i < catArray[5].elements[activeElementHead].partsOfCostumes.Length; i++)
            {
                if (catArray[5].elements[activeElementHead].partsOfCostumes[i] != null)
                {
                    catArray[5].elements[activeElementHead].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[5].elements[activeElementHead].partsOfCostumes[i], "Belly");
                }
            }


            for (int i = 0; i < catArray[3].elements[activeElementOutfitClothes].partsOfCostumes.Length; i++)
            {
                if (catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i] != null)
                {
                    catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[3].elements[activeElementOutfitClothes].partsOfCostumes[i], "Belly");
                }
            }

        }


    }


	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}

	/// <summary>
	/// For categories other than the eye category, the index is stored in memory and written to
	/// PlayerPrefs once per child of Object1, so an element whose Object1 has no children stores
	/// nothing. For the eye category, the choice is committed through SetActiveDataForCategory,
	/// which saves the colour and reapplies the category. With category 3 and element 12, the key
	/// is colorActiveCharacterC3E12.
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
        
        if (catArray[categoryIndex].categoryType != Category.Type.EyeColor)
        {
            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].Object1.transform.childCount; i++)
            {
                setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
                PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), palletteColorIndex);
            }
        }
        else //oci
        {
            setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
            SetActiveDataForCategory(categoryIndex);
        }

	}
		

	public int getCurrentColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray [categoryIndex].elements [elementIndex].currentColorIndex;		
	}

	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray [categoryIndex].elements [elementIndex].currentColorIndex = colorIndex;
	}
		

        
	
	public int getColorPaletteLengthForCurrentElement(int elementIndex) 
	{
        return 0;
	}

	public int getColorPaletteLengthForNextElement(int categoryIndex)
	{
        return 0;
	}

	public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{
        return 0;
	}


	///--------MOVE BETWEEN ELEMENTS-------------///

    public int VratiTipKovcega()
    {
        // Returns 1 for Chest1, 2 for Chest2, and 3 for every other type of the current element,
        // Chest3 and non-chest types alike.
        int catIndex = getCurrentCategoryIndex();
        int elemIndex = getCurrentElementIndex(catIndex);

        
        if(catArray[catIndex].elements[elemIndex].tipOtklj == Konstante.DayType.Chest1)
        {
            return 1;
        }else if(catArray[catIndex].elements[elemIndex].tipOtklj == Konstante.DayType.Chest2)
        {
            return 2;
        }
        else
        {
            return 3;
        }
    }



    /// <summary>
    /// True for the sixteen ways of getting an element outside level progress: three chest, five
    /// sticker-collection, two install-game and six day types. The navigation fallback uses it so
    /// such elements can still be reached while locked.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index)
    {
       if(catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25 || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30)
        {
            return true;
        }
        
        return false;

    }


	/// <summary>
	/// Steps forward from the current element. The step wraps past the end, so with no current
	/// element (index 1000) the candidate 1001 becomes 0. With Konstante.otkljucaniSviItemiDressUp
	/// set, the candidate is returned as is. Otherwise it is kept if level-unlocked (unlockAtLvl
	/// not 0 and reached), seen or bought. If not, later positions are searched, without wrapping,
	/// first for a seen or bought element, then also for level-unlocked or IsElementGetNotOnLevel
	/// ones; 0 is returned when both searches fail.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
        int temp = getCurrentElementIndex(categoryIndex);

		int nextElementIndexTemp = getCurrentElementIndex (categoryIndex) + 1; //provera da li je default locked ili onaj dodatni
		
		if (nextElementIndexTemp > catArray [categoryIndex].elements.Length -1) 
		{
			nextElementIndexTemp = 0;
		}

		if (nextElementIndexTemp < 0) 
		{
			nextElementIndexTemp = catArray [categoryIndex].elements.Length -1;
		}


        if (Konstante.otkljucaniSviItemiDressUp == true)
        {
            if (nextElementIndexTemp > catArray[categoryIndex].elements.Length - 1)
            {
                nextElementIndexTemp = 0;
            }

            if (nextElementIndexTemp < 0)
            {
                nextElementIndexTemp = catArray[categoryIndex].elements.Length - 1;
            }
            return nextElementIndexTemp;
        }


         //this is a new logic if there is bought or seen element skip locked elements and this element will be fist not locked element
        if ((catArray[categoryIndex].elements[nextElementIndexTemp].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndexTemp].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[nextElementIndexTemp].seen || catArray[categoryIndex].elements[nextElementIndexTemp].bought)
        {
            temp = nextElementIndexTemp;
        }
        else
        {
            // Example at level 3 with current 0: element 1 has unlockAtLvl 0 and is neither seen
            // nor bought, elements 2 and 3 are neither, and element 4 is bought. The result is 4,
            // even if element 2 is a chest element, because the second search runs only when the
            // first finds nothing.
            bool checkIfBoughtOrSeen = false;
            int seen_bought_index = 0;
            for (int i = nextElementIndexTemp; i < catArray[categoryIndex].elements.Length; i++)
            {
                if(catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true)
                {
                    seen_bought_index = i;
                    checkIfBoughtOrSeen = true;
                    break;
                }
            }

            if (checkIfBoughtOrSeen == false) //ovde ucitava prvi bukvalno koji nije default locked i koji nije seen, bought
            {
                int indexLevel = 0;
                for (int i = nextElementIndexTemp; i < catArray[categoryIndex].elements.Length; i++)
                {

                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought || this.IsElementGetNotOnLevel(categoryIndex, i))
                    {
                        indexLevel = i;
                        break;
                    }
                }
                nextElementIndexTemp = indexLevel;
                temp = nextElementIndexTemp;
            }
            else
            {
                nextElementIndexTemp = seen_bought_index;
                temp = nextElementIndexTemp;
            }
        }
        
        return temp;
	}

	/// <summary>
	/// Mirror of getNextElementIndex, going backwards. The step wraps below 0 to the last index.
	/// With no current element, 1000 - 1 = 999 is past the end of any shorter list and becomes 0.
	/// The first backward search stops before index 0, so element 0 is reached only by the second
	/// search, which includes it, or by the default 0 when both searches find nothing.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
        int temp = getCurrentElementIndex(categoryIndex);

		int previousElementIndexTemp = getCurrentElementIndex (categoryIndex) - 1;
		
		if (previousElementIndexTemp < 0) 
		{
			previousElementIndexTemp = catArray [categoryIndex].elements.Length - 1;
		}

		if (previousElementIndexTemp > catArray [categoryIndex].elements.Length -1) 
		{
			previousElementIndexTemp = 0;
		}


        if (Konstante.otkljucaniSviItemiDressUp == true)
        {
            if (previousElementIndexTemp < 0)
            {
                previousElementIndexTemp = catArray[categoryIndex].elements.Length - 1;
            }

            if (previousElementIndexTemp > catArray[categoryIndex].elements.Length - 1)
            {
                previousElementIndexTemp = 0;
            }
            return previousElementIndexTemp;
        }

        //this is a new logic if there is bought or seen element skip locked elements and this element will be first not locked element
        if ((catArray[categoryIndex].elements[previousElementIndexTemp].unlockAtLvl != 0 && catArray[categoryIndex].elements[previousElementIndexTemp].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[previousElementIndexTemp].seen || catArray[categoryIndex].elements[previousElementIndexTemp].bought)
        {
            temp = previousElementIndexTemp;
        }
        else
        {
            bool checkIfBoughtOrSeen = false;
            int seen_bought_index = 0;
            for (int i = previousElementIndexTemp; i > 0; i--) //ovo je deo koji ne odstranjuje lokovane koji su default lokovani od prethodnih
            {
                if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true)
                {
                    seen_bought_index = i;
                    checkIfBoughtOrSeen = true;
                    break;
                }
            }


            if (checkIfBoughtOrSeen == false) //ovde ucitava prvi bukvalno koji nije default locked i koji nije seen, bought
            {
                int indexLevel = 0;
                for (int i = previousElementIndexTemp; i >= 0; i--)
                {

                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought || this.IsElementGetNotOnLevel(categoryIndex, i))
                    {
                        indexLevel = i;
                        break;
                    }
                }
                previousElementIndexTemp = indexLevel;
                temp = previousElementIndexTemp;
            }
            else
            {
                previousElementIndexTemp = seen_bought_index;
                temp = previousElementIndexTemp;
            }
        }
		return temp;
	}

    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {

        if (catArray[categoryIndex].categoryType == Category.Type.Costumes)
        {
            
            return null;
        }
        return null;
    }

    /// <summary>
    /// Previews the first element still flagged new and stops; does nothing when none is flagged.
    /// It does not commit the element.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].boolNew == true)
            {
                catArray[categoryIndex].elements[j].boolNew = false;
                ViewElement(categoryIndex, j);
                return;
            }
        }
    }



    /// <summary>
    /// Previews the first element that the unseen-count rule accepts. When none qualifies, it falls
    /// back to ViewNextElement, which moves on from the current element.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex) //u ovoj f-i ne menja se boolTrenuti
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].seen == false && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl && catArray[categoryIndex].elements[j].unlockAtLvl > 1)
            {
                ViewElement(categoryIndex, j);

                return;
            }
            else if (catArray[categoryIndex].elements[j].unlockAtLvl == 0 && catArray[categoryIndex].elements[j].seen == false && catArray[categoryIndex].elements[j].bought == true) //ako se neki selovao i nije ga videla da se obrise novcic
            {
                ViewElement(categoryIndex, j);
                return;
            }
        }

        ViewNextElement(categoryIndex);
        UnityEngine.Debug.Log("nije nasao sledeci BUGGGGGG");
    }


    

    /// <summary>
    /// Both this and ViewPrevElement only preview; committing the shown element is done by
    /// SetActiveDataForCategory.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
	{
		ViewElement (categoryIndex,getNextElementIndex(categoryIndex));
	}


	public void ViewPrevElement(int categoryIndex)
	{
		ViewElement (categoryIndex,getPreviousElementIndex(categoryIndex));
	}
    ///--------EOF MOVE BETWEEN ELEMENTS-------------///

    #region KorisnoZaUnlockovanje

    

    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        // Marks as bought every element, in any category, whose tipOtklj equals kojiDan, then
        // writes all bought flags to PlayerPrefs straight away.
        for (int cat = 0; cat < catArray.Length; cat++)
        {
            for (int indexElement = 0; indexElement < catArray[cat].elements.Length; indexElement++)
            {
                if (catArray[cat].elements[indexElement].tipOtklj == kojiDan)
                {
                    catArray[cat].elements[indexElement].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    /// <summary>
    /// Sets bought on every element in memory only. The flags reach PlayerPrefs when
    /// SetBoughtElements runs through SetOnEnd or SetItemsUnlocked.
    /// </summary>
    public void UnlockAllElementsForTesting()
	{
		for(int cat = 0; cat < catArray.Length; cat++)
		{
			for(int indexElement = 0; indexElement < catArray[cat].elements.Length; indexElement++)
            {
                    catArray[cat].elements[indexElement].bought = true;
            }
		}
	}
    ///--------GET SETS-------------///

    public int getCurrentElementIndex(int categoryIndex)
    {
        // Position of the first element with current set. With none, categories above 2 get 0 and
        // categories 0 to 2 get 1000, the value the rest of the class treats as none. Callers that
        // index elements with the result, such as every IsCurrentElement method, need a current
        // element in categories 0 to 2.
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].current)
            {
                return j;
            }
        }
        if (categoryIndex > 2)
            return 0;
        else
        {
            return 1000;
        }

    }
    public int getActiveElementIndex(int categoryIndex)
    {

        // Same search and fallback, for the active flag. After SetActiveProp(1, 1000) this returns
        // 1000, while category 4 with nothing active returns 0.
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].active)
            {
                return j;
            }
        }
        if (categoryIndex > 2)
            return 0;
        else
        {
            return 1000;
        }
    }


    /// <summary>
    /// Commits the current element of a category. Applying any of categories 3 to 5 stores 0 for
    /// category 2 and makes costume element 0 active; applying category 2 does the same for 3, 4
    /// and 5. The current index is then stored, plus its colour index for non-costume categories.
    /// SetElement then reapplies the category using its active index as it stands after those
    /// steps. Committing element 7 of category 3 writes characterActive2 = 0 and characterActive3 =
    /// 7.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5) //restartuj 2 kada se kupi novi
        {
            PlayerPrefs.SetInt("characterActive" + 2.ToString(), 0);
            SetActiveProp(2, 0);

        }
        else if (categoryIndex == 2)
        {
            PlayerPrefs.SetInt("characterActive" + 3.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 4.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 5.ToString(), 0);

            SetActiveProp(3, 0);
            SetActiveProp(4, 0);
            SetActiveProp(5, 0);
        }
        PlayerPrefs.SetInt("characterActive" + categoryIndex.ToString(), getCurrentElementIndex(categoryIndex));
        if (catArray[categoryIndex].categoryType != Category.Type.Costumes)
        {
            PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + getCurrentElementIndex(categoryIndex).ToString(), catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].currentColorIndex);
        }


        SetElement(categoryIndex, getActiveElementIndex(categoryIndex));
    }
    /// <summary>
    /// Restores the applied look. A stored category 2 index other than 0 turns costumeSelected on.
    /// Each category is then applied from last to first, so category 2 comes after 3 to 5 and the
    /// material categories 1 and 0 come last. The badge is refreshed at the end.
    /// </summary>
    public void GetActiveData()
    {
        int odecen = PlayerPrefs.GetInt("characterActive" + 2.ToString(), 0);

        if (odecen != 0) //ovo proverava da li je neki items iz Kostima selctovan ili je nanzad na initu [0] taj prop aktivan
        {
            costumeSelected = true;
        }
        else
        {
            costumeSelected = false;
        }

        for (int i = catArray.Length - 1; i >= 0; i--) //resetovao sa -1
        {

            // Without a stored key, the fallback is the active index, which is 1000 for categories
            // 0 to 2 when none is active. SetElement then previews element 0 but leaves nothing
            // active.
            SetElement(i, PlayerPrefs.GetInt("characterActive" + i.ToString(), getActiveElementIndex(i)));
        }

        SetNewElementsBadgeMainInterface();
    }
    /// <summary>
    /// Reapplies the stored selection of one category, returning it to what was last committed
    /// after any previews.
    /// </summary>
    public void ResetCategory(int categoryIndex)
    {
        SetElement(categoryIndex, PlayerPrefs.GetInt("characterActive" + categoryIndex.ToString(), getActiveElementIndex(categoryIndex)));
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
    /// With a costume applied (active index of category 2 above 0), current elements of categories
    /// 3, 4 and 5 report false, while categories 0, 1, 2 and 6 check their own active flag. Without
    /// a costume, every category checks the active flag.
    /// </summary>
    public bool IsCurrentElementSelected()
    {
        bool characterHasCostumes = false;
        int act = getActiveElementIndex(2);
        if (act > 0)
        {
            characterHasCostumes = true;
        }


        if (characterHasCostumes == true && getCurrentCategoryIndex() == 2)
        {
            return IsCurrentElementSelected_Simple();
        }
        else if (characterHasCostumes == true && getCurrentCategoryIndex() != 2)
        {

            if (getCurrentCategoryIndex() == 0 || getCurrentCategoryIndex() == 1 || getCurrentCategoryIndex() == 6)
            {
                return IsCurrentElementSelected_Simple();
            }
            else
            {
                return false;
            }

        }
        else if (characterHasCostumes == false)
        {

            return IsCurrentElementSelected_Simple();
        }

        return false;
    }
    private bool IsCurrentElementSelected_Simple()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Locked only when the level is not reached, the element is not an unbought premium one, its
    /// price is 0 or more, and it is unbought. At level 5, an unbought, non-premium element with
    /// unlockAtLvl 8 and price 0 is locked; if it is bought or priced -1 it is not. Any element
    /// with unlockAtLvl 5 or lower is unlocked.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return false;
            }
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Selectable when level-unlocked (unlockAtLvl not 0 and reached) and neither premium while
    /// Konstante.fullGame is false nor priced above 0 and unbought. Otherwise it is selectable only
    /// when bought, so an element with unlockAtLvl 0 becomes selectable only after purchase.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && Konstante.fullGame == false)
            {
                return false;
            }

            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0)
            {
                if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
                {
                    return false;
                }
            }
            return true;
        }
        else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for an unbought chest element (Chest1 to Chest3); the premium field plays no part here.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True for an unbought element of any of the six day types.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True for an unbought element of any of the five sticker-collection types.
    /// </summary>
    public bool IsCurrentElementForStones()
    {
        UnityEngine.Debug.Log("ovo promeni za sticker collection");
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.StickerCollection1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.StickerCollection2 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.StickerCollection3 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.StickerCollection4 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.StickerCollection5)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Coin purchase is offered when the type is not Diamonds, the price is above 0, and the
    /// element is unbought and level-unlocked. IsCurrentElementBuyableDiamonds is the same test for
    /// the Diamonds type, so at most one of the two is true.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.Diamonds && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }

    public bool IsCurrentElementBuyableDiamonds() //samo oni sa diamonds tipom
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Diamonds && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }
	/// <summary>
	/// True for an unbought WatchVideo element.
	/// </summary>
	public bool IsCurrentElementWatchVideo()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.WatchVideo && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought == false) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Changes memory only; SetOnEnd or SetItemsUnlocked writes bought flags to PlayerPrefs.
	/// </summary>
	public void SetCurrentElementBought()
	{
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
	}

	public int getCurrentElementPrice()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) 
		{
			return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;	
		}
        // 500 para za svaki level do otkljucavanja ako je element zakljucan, najvise 5000
		int temp = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;

		int nextLevel = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
        int nextLvl = nextLevel - Konstante.level;

        // With price 1000, unlockAtLvl 7 and level 4, this is 3 * 500 + 1000 = 2500. With
        // unlockAtLvl 20 it would be 9000, capped to 5000.
        int finalPrice = nextLvl * 500 + temp;
        
        if(finalPrice > 5000)
        {
            finalPrice = 5000;
        }
		return finalPrice;
	}
	public int getCurrentElementUnlockLvl()
	{
		return catArray [getCurrentCategoryIndex ()].elements[getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
	}

	/// <summary>
	/// Diamond price: the missing levels, clamped at 0, times Konstante.cenaNivoaUDijamantima, plus
	/// a base. Diamonds-type elements use price directly as the base; others first divide their
	/// coin price by Konstante.cenaDijamantaUKoinima, truncating.
	/// </summary>
	public int getCurrentElementPriceDiamonds()
	{
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Diamonds) {
			
			//500 postavljeno kao default u celom setupu jer za avatar cenu unlock je gleda od glavne cene
			int temp = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
			int nextLevel = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
			int nextLvl = nextLevel - Konstante.level;
            if(nextLvl < 0)
            {
                nextLvl = 0;
            }
			
			int finalPrice= nextLvl * Konstante.cenaNivoaUDijamantima + temp; 

			
			// Rounding adds 10 minus the last digit: 123 becomes 130, and 120 also gains 10 and
			// becomes 130.
			int mod = finalPrice % 10;
			int mod2 = 10 - mod;

			
			finalPrice += mod2; ///zaokruzio cenu na decimalu

			return finalPrice;

		} 
		else 
		{
			
			int temp = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
			int nextLevel = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
			int nextLvl = nextLevel - Konstante.level;
            if (nextLvl < 0)
            {
                nextLvl = 0;
            }

            // If price were 1000 and the rate 20, temp would be 50. With two missing levels at a
            // level cost of 15, the total is 80, which the rounding below turns into 90.
            temp = (int)((float)temp / (float)Konstante.cenaDijamantaUKoinima); //ovo sluzi da konvertije u dijamante, staru cenu

            int finalPrice = nextLvl * Konstante.cenaNivoaUDijamantima + temp;

			int mod = finalPrice % 10;

			int mod2 = 10 - mod;

			finalPrice += mod2; 

			return finalPrice;
		}
	
	}

	public void setCurrentElementUnlockedNow()
	{
        // Setting 1 passes every level check from level 1 up and makes the element count as
        // level-unlocked for buying. Because the new-element counts need a value above 1, it also
        // removes the element from those counts.
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl = 1;
	}

	public void UnlockAllUntilLvl(int lvl)
	{




	}
    ///--------EOF GET SETS-------------///


    public void GetNotSeenObj()
	{

		// Reads one stored bool array per category, sized to the current element count, and
		// overwrites every seen flag, false entries included, unlike GetBoughtElements.
		for (int i = 0; i < catArray.Length; i++)
		{


			bool[] list = PlayerPrefsX.GetBoolArray("characterSeen" + i.ToString(), false, catArray[i].elements.Length);

			for(int j=0; j<catArray[i].elements.Length; j++)
			{
				#region OSECAJ
				catArray[i].elements[j].seen = list[j]; //ove liniej sam stavio definitivno jer je user morao da unlockuje neke stvari early

				#endregion


			}

		}
	}

	public void SetNotSeenObj()
	{
		// Writes each category's seen flags as one bool array under characterSeen plus the
		// category position.
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] niz = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray [i].elements.Length; j++)
			{
				#region FIT
				niz [j] = catArray [i].elements [j].seen;
				#endregion

			}

			PlayerPrefsX.SetBoolArray ("characterSeen"+i.ToString(), niz);


		}
	}

    /// <summary>
    /// Writes each category's bought flags under boughtCharacter plus the category position;
    /// SetItemsUnlocked and SetOnEnd call it.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] niz = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                niz[j] = catArray[i].elements[j].bought;
            }

            PlayerPrefsX.SetBoolArray("boughtCharacter" + i.ToString(), niz);
        }
    }
    private void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {


            bool[] list = PlayerPrefsX.GetBoolArray("boughtCharacter" + i.ToString(), false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                // Only true entries are copied, so a stored false never clears a bought flag
                // already set in the inspector.
                if (list[j] == true)
                {
                    catArray[i].elements[j].bought = list[j];
                }
            }
        }
    }
    





    /// <summary>
    /// Runs before OnEnable, so every fur texture loaded while restoring the look already comes
    /// from the right folder pair.
    /// </summary>
    void Awake()
    {
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 2) //kao adult
        {
            pathToResourcesFursTelo = pathToResourcesFursTeloAdult;
            pathToResourcesFursGlava= pathToResourcesFursGlavaAdult;
        }
    }

    /// <summary>
    /// The order matters. Seen and bought flags are loaded first because GetActiveData ends by
    /// refreshing the badge counts, which read both. The install check comes last and may mark more
    /// elements bought and save them.
    /// </summary>
    void OnEnable()
    {
        if (WorkOnEnable == false)
            return;
        #region Unlock Elements
        GetNotSeenObj();
        GetBoughtElements();
        GetActiveData();
        CheckIfExternalGamesInstalled();
        #endregion

    }



    private void CheckIfExternalGamesInstalled() //u OnEnable
    {

        // Needs a scene object named Komunikacija; without it nothing changes. Each installed app
        // from Konstante.paketiEksternihIgara[0] and [1] buys every element of the matching
        // install-game type.
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]) == true)
            {
                this.SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }

            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1]) == true)
            {
                this.SetItemsUnlocked(Konstante.DayType.InstallGame2);
            }
        }
        else
        {
            
        }
    }
    public bool IsCurrentElementForInstallGame()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Persists seen and bought flags, then flushes PlayerPrefs to disk with Save. Selections were
    /// already written by SetActiveDataForCategory.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        PlayerPrefs.Save();
    }



    /// <summary>
    /// Permutes the elements of categories 1, 0 and 3 so that new position i holds the element from
    /// old position idOrder[i]. Each list is copied out first, because writing in place would
    /// overwrite elements not yet read. Each idOrder array must list every position of its category
    /// exactly once. Textures for categories 0 and 1 stay tied to positions while the other element
    /// data moves.
    /// </summary>
    private void ReorderElements() //UNLOCK BY LVL ORDER 
    {
        //KRZNA
        int[] idOrder = new int[] { 0, 5, 9, 13, 18, 25, 1, 2, 3, 4, 20, 22, 23, 27, 30, 6, 7, 24, 16, 19, 17, 14, 8, 10, 29, 28, 26, 15, 11, 12, 21 };

        List<DressCharacter.Element> LIsta = new List<Element>();

        for (int i = 0; i < catArray[1].elements.Length; i++)
        {
            LIsta.Add(catArray[1].elements[idOrder[i]]);
        }

        for (int i = 0; i < idOrder.Length; i++)
        {
            catArray[1].elements[i] = LIsta[i];
        }


        //OCI
        int[] idOrder2 = new int[] { 0, 1, 2, 3, 7, 6, 8, 4, 9, 10, 11, 12, 13, 14, 15, 5, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27 };

        List<DressCharacter.Element> LIsta2 = new List<Element>();

        for (int i = 0; i < catArray[0].elements.Length; i++)
        {
            LIsta2.Add(catArray[0].elements[idOrder2[i]]);
        }

        for (int i = 0; i < idOrder2.Length; i++)
        {
            catArray[0].elements[i] = LIsta2[i];
        }

        //OUTFITI
        int[] idOrder3 = new int[] { 0,30,28,34,40,44,48,1,2,3,32,37,27,4,5,31,35,29,6,8,33,36,7,9,10,38,39,41,43,11,13,12,42,14,45,21,16,17,18,19,15,46,20,22,23,24,25,26,47 };

        List<DressCharacter.Element> LIsta3 = new List<Element>();

        for (int i = 0; i < catArray[3].elements.Length; i++)
        {
            LIsta3.Add(catArray[3].elements[idOrder3[i]]);
        }

        for (int i = 0; i < idOrder3.Length; i++)
        {
            catArray[3].elements[i] = LIsta3[i];
        }
    }








    private void PrintBoolArray(bool[] array)
    {
        string ispisovanje = string.Empty;
        for (int i = 0; i < array.Length; i++)
        {
            ispisovanje += " " + array[i].ToString();
        }
    }

    /// <summary>
    /// Resuming the app (paused false) repeats the install check, so an app installed meanwhile
    /// unlocks its elements on return.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused == false)
        {
            CheckIfExternalGamesInstalled();
        }
    }



    /// <summary>
    /// Both arrays are indexed by each element's localizationIndex, so they must be longer than the
    /// largest index in use.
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



    /// <summary>
    /// Categories 0 to 4 map one to one; 5 and every other value, including 6 and negatives, map to
    /// KapeKose.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if(category == 0)
        {
            return TypeOfDressElement.Oci; 
        }
        else if(category == 1)
        {
            return TypeOfDressElement.Krzna;
        }
        else if(category == 2)
        {
            return TypeOfDressElement.Kostimi;
        }
        else if(category == 3)
        {
            return TypeOfDressElement.Outfits;
        }
        else if(category == 4)
        {
            return TypeOfDressElement.Naocare;
        }else
        {
            return TypeOfDressElement.KapeKose;
        }
        
    }

    /// <summary>
    /// Collects every element whose unlockAtLvl equals level, across all categories, with its name
    /// index, name size and mapped type. Level 0 would list every element marked 0.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> lista = new List<LevelElement>();

        for(int cat =0; cat < catArray.Length; cat++)
        {
            for(int el = 0; el < catArray[cat].elements.Length; el++)
            {
                if (catArray[cat].elements[el].unlockAtLvl == level)
                {
                    LevelElement lvl = new LevelElement();
                    lvl.level = level;
                    lvl.nameOfElementIndex = catArray[cat].elements[el].localizationIndex;
                    lvl.sizeOfName = catArray[cat].elements[el].localizationSize;
                    lvl.typeOfElement = ReturnGlobalType(cat);

                    lista.Add(lvl);
                }
            }
        }

        return lista;

    }

    /// <summary>
    /// Shows one element of category 4 alone within that category and leaves all flags unchanged.
    /// Unlike the view routines, it checks no entry for null, so every partsOfCostumes slot in
    /// category 4 must be assigned.
    /// </summary>
    public void PodesiNaocare(int arg)
    {
        for (int i = 0; i < catArray[4].elements.Length; i++)
        {
            for(int j=0; j< catArray[4].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int j = 0; j < catArray[4].elements[arg].partsOfCostumes.Length; j++)
        {
            catArray[4].elements[arg].partsOfCostumes[j].SetActive(true);
            PodesiBlendShapeWeightNaObjektu(catArray[4].elements[arg].partsOfCostumes[j], "Belly");
        }
    }
    /// <summary>
    /// Same as PodesiNaocare for category 2, plus a texture reload from the costume folder for
    /// restyled elements.
    /// </summary>
    public void PodesiKostime(int arg)
    {
        for (int i = 0; i < catArray[2].elements.Length; i++)
        {
            for (int j = 0; j < catArray[2].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[2].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int j = 0; j < catArray[2].elements[arg].partsOfCostumes.Length; j++)
        {
            catArray[2].elements[arg].partsOfCostumes[j].SetActive(true);
            PodesiBlendShapeWeightNaObjektu(catArray[2].elements[arg].partsOfCostumes[j], "Belly");
        }

        if (catArray[2].elements[arg].hasDiferentStyles)
        {
            catArray[2].elements[arg].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[2].elements[arg].materialID.ToString()) as Texture2D;
        }
    }

    /// <summary>
    /// Same as PodesiNaocare for category 3, plus a texture reload from the outfit folder for
    /// restyled elements.
    /// </summary>
    public void PodesiOutFite(int arg)
    {
        for (int i = 0; i < catArray[3].elements.Length; i++)
        {
            for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int j = 0; j < catArray[3].elements[arg].partsOfCostumes.Length; j++)
        {
            catArray[3].elements[arg].partsOfCostumes[j].SetActive(true);
            PodesiBlendShapeWeightNaObjektu(catArray[3].elements[arg].partsOfCostumes[j], "Belly");
        }
        if (catArray[3].elements[arg].hasDiferentStyles)
        {
            catArray[3].elements[arg].mat.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[arg].materialID.ToString()) as Texture2D;
        }
    }

    /// <summary>
    /// Same as PodesiNaocare for category 5, plus a texture reload from the hair folder for
    /// restyled elements.
    /// </summary>
    public void PodesiKose(int arg)
    {
        for (int i = 0; i < catArray[5].elements.Length; i++)
        {
            for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
            {
                catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
            }
        }

        for (int j = 0; j < catArray[5].elements[arg].partsOfCostumes.Length; j++)
        {
            catArray[5].elements[arg].partsOfCostumes[j].SetActive(true);
            PodesiBlendShapeWeightNaObjektu(catArray[5].elements[arg].partsOfCostumes[j], "Belly");
        }
        if (catArray[5].elements[arg].hasDiferentStyles)
        {
            catArray[5].elements[arg].mat.mainTexture = Resources.Load(pathToResourcesHair + catArray[5].elements[arg].materialID.ToString()) as Texture2D;
        }
    }

    public void SkiniMuOdecu()
    {
    }

    public void ObuciGaPonovo()
    {
    }

    public string VratiImeJednogElementa(int xmlIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(xmlIndex);
    }

    /// <summary>
    /// Shows a single element in isolation without touching flags. All parts are hidden, default
    /// element 0 of outfits or hair is put back where the chosen category needs it, and then the
    /// element itself is drawn. Category 4 gets outfit 0 and hair 0, category 5 gets outfit 0, and
    /// category 3 gets hair 0. Categories 0 and 1 only swap textures and leave every part hidden.
    /// </summary>
    public void PrikaziSamoJedanElement(int cat, int elem)
    {
        DisableAllEllements();



        if(cat == 4 || cat == 5)
        {
            PodesiOutFite(0);

            if (cat == 4)
            {
                PodesiKose(0);
            }
        }
        else if(cat == 3)
        {
            PodesiKose(0); //ovo je used da bi vratili default idel postavke jer imam u naocarama folder
        }

        if (cat == 0)
        {
            PodesiOci(elem);
        }
        else if(cat == 1)
        {
            PodesiKrzna(elem);
            
        }else if(cat ==2)
        {
            PodesiKostime(elem);
        }
        else if(cat == 3)
        {
            PodesiOutFite(elem);
        }
        else if(cat == 4)
        {
            PodesiNaocare(elem);
        }
        else if(cat == 5)
        {
            PodesiKose(elem);
        }

    }

    /// <summary>
    /// Loads into eyesMat the eye texture whose file name is arg.
    /// </summary>
    private void PodesiOci(int arg)
    {
        if (arg == 14 || arg == 9) //soules i petrol eyes
        {   
            eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + arg.ToString()) as Texture2D;
        }

        else
            eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + arg.ToString()) as Texture2D;
    }
    /// <summary>
    /// Loads the body and head fur textures that share the number arg, from the folder pair chosen
    /// in Awake.
    /// </summary>
    private void PodesiKrzna(int arg)
    {
        avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + arg.ToString()) as Texture2D;
        avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + arg.ToString()) as Texture2D;
    }


    private void PodesiBlendShapeWeightNaObjektu(GameObject go, string deoImena)
    {
    }
    #endregion
}
