/*
 * Fills the text of each child's third child with one localized string and picks a font for the
 * language. The language name comes from the "jezik" pref and names an XML TextAsset under
 * Resources. Start collects the texts and applies the language only if that asset exists. OnEnable
 * reapplies it when the pref has changed since, and the Z and X keys step through ImenaLok.
 */
using UnityEngine;
using System;
using System.Xml;
using Malee;
using ArabicSupport;
using UnityEngine.UI;

public class LokalizujDane : MonoBehaviour
{

    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
    public Font StandardFont;
    public Font thaiFont;
    public Font ParamecFont;

    public Material StandardFontMat;
    public Material ThaiMat;
    public Material ParamecMat;
    private int brojPom;

    /// <summary>
    /// Order of the Z/X cycle; the chosen name is stored in the pref and later loaded as a resource
    /// file name.
    /// </summary>
    private string[] ImenaLok = new string[] {"Engleski","Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki",
        "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski","Malezijski", "Indonezanski","Tajlandski",
        "Poljski", "Srpski", "Hrvatski", "Kineski","Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski",
        "Rumunski" };


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            // brojPom starts at 0 whatever language is saved, so the first Z press selects
            // Francuski, and X from 0 wraps to Rumunski.
            brojPom ++;
            if(brojPom > ImenaLok.Length -1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom --;
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }

    TextAsset aset;
    private string trenutniJezik = string.Empty;

    [Serializable]
    public class TextElementList : ReorderableArray<Texts>
    {
        
    }
    [Serializable]

    public class Texts
    {
        public  Transform textTransform;
        public int xmlIndex;
        public float textScale = 1;
        public string description = string.Empty;
    }

    [Reorderable]
    public TextElementList texts;


    private bool prviPut;
    private bool proveriLokalizaciju;

    private void ProveriLokalizaciju()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        if (Resources.Load(pathToLocalizationFile + jezik) != null)
        {
            //uradi lokalizaciju
            proveriLokalizaciju = true;
        }
    }
    void Start()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            
            Texts temp = new Texts();
            temp.textScale = 1f;
            // Each child must have at least three children; the Text component is looked up on the
            // one at index 2.
            temp.textTransform = this.transform.GetChild(i).GetChild(2);
            texts.Add(temp);
        }
        ProveriLokalizaciju();

        if (proveriLokalizaciju)
        {
            PromeniJezik();
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            prviPut = true;
        }

    }

    void OnEnable()
    {
        if (proveriLokalizaciju)
        {
            // prviPut is set only after Start has applied a language, so this branch never runs
            // before Start.
            if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
            {
                PromeniJezik();
                trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            }
        }
    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik);
        XmlDocument xmldoc = new XmlDocument();
        // With no resolver, external entities and DTDs referenced by the XML are not fetched.
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(aset.ToString());

        XmlNode xmlnode = xmldoc.FirstChild;

        // Tajlandski gets thaiFont. The six names listed in ProveriJezikZaFont make it return
        // false and get StandardFont, and every other language gets ParamecFont.
        if (jezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (ProveriJezikZaFont(jezik))
        {
            VratiSpecijalniFont();
        }
        else if (jezik != "Tajlandski")
        {
            VartiObicanFont();
        }
        
        // One string, the node at index 153 under the first node, is used for every text; each "1"
        // in it is replaced by the entry's position counted from one, so the third text gets "3".
        string svi = xmlnode.ChildNodes[153].InnerText;

        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().text = svi.Replace("1", (i + 1).ToString());
        }

        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().font = ParamecFont;
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().font = thaiFont;
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().font = StandardFont;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().text = (ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text));
        }
    }

    /// <summary>
    /// Returns false for the six listed languages, which sends them to StandardFont in
    /// PromeniJezik.
    /// </summary>
    bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" ||
            trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
            return false;
        
        return true;
    }
}
