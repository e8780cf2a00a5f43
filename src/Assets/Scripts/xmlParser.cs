/*
 * Localizes a list of TextMesh objects set in the inspector from the interface XML file for the
 * saved language, and also answers single lookups by index. Start applies the language only if a
 * resource exists for it, then records the language and sets prviPut. OnEnable reapplies only
 * after that first run, and only when the saved language differs from the recorded one.
 * PromeniJezik reads every entry of the file, picks a font and material for all listed objects,
 * writes each localized text and its scale, and finishes with the Arabic pass. The reorderable
 * list of Texts ties each object to a child index in the file.
 */
using UnityEngine;
using System;
using System.Xml;
using ArabicSupport;
using Malee;
using Object = UnityEngine.Object;

public class xmlParser : MonoBehaviour
{
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

    [Header("Special:")]
    public Font specijalniFont;

    public Material specijalniFontMaterijal;

    [Header("Standard:")]
    public Font StandardFont;

    public Material StandardFontMat;

    [Header("Thai:")]
    public Font thaiFont;

    public Material ThaiMat;
    
    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts> { }
   
    /// <summary>
    /// xmlIndex is a child-node position in the file, and textScale is overwritten from that node
    /// on each apply. With lokalizujText false the object keeps its text but still gets the font
    /// change.
    /// </summary>
    [System.Serializable]
    public class Texts
    {
        public Transform textTransform;
        public int xmlIndex;
        public string description = string.Empty;
        public float textScale = 1;
        public bool lokalizujText = true;
    }

    [Header("Texts:")]
    [Reorderable]
    public TextElementList texts;

    private int brojPom;
    private TextAsset aset;
    private bool prviPut;

    private bool proveriLokalizaciju;

    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };

    /// <summary>
    /// The language last applied by Start or OnEnable; ProveriLokalizaciju and PromeniJezik declare
    /// a local of the same name, so they never change this field.
    /// </summary>
    private string trenutniJezik = string.Empty;

    private void Update()
    {
        
    }

    /// <summary>
    /// The flag is only ever set to true here, e.g. with "Engleski" it becomes true when
    /// Lokalizacija/Interfejs/Engleski loads.
    /// </summary>
    private void ProveriLokalizaciju()
    {
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

        if (Resources.Load(pathToLocalizationFile + trenutniJezik) != null)
        {
            proveriLokalizaciju = true;
        }
    }

    void Start()
    {
        ProveriLokalizaciju();

        if (proveriLokalizaciju)
        {
            PromeniJezik();

            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

            prviPut = true;
        }
    }

    private bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Unity runs OnEnable before Start on the first activation, while prviPut is still false, so
    /// the text is not applied twice; re-enables after a language change reapply it.
    /// </summary>
    private void OnEnable()
    {
        if (proveriLokalizaciju)
        {
            if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
            {
                PromeniJezik();

                trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            }
        }
    }

    /// <summary>
    /// Menja jezik kad se da promeni :D
    /// </summary>
    public void PromeniJezik()
    {
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("*************************** Jezik je *************************** " + trenutniJezik);

        float velicina = 1;

        Vector3 scale = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        // Copies the text of every child up front so entries can pick theirs by xmlIndex.
        string[] currentTexts = new string[doc.FirstChild.ChildNodes.Count];

        for (int i = 0; i < currentTexts.Length; i++)
        {
            currentTexts[i] = root.ChildNodes[i].InnerText;
        }

        // Thai uses the Thai font and material. ProveriJezikZaFont returns false for Arapski,
        // Japanski, Kineski, Koreanski, Ruski and Vijetnamski, which get the standard pair, and
        // all other languages get the special pair.
        if (trenutniJezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (ProveriJezikZaFont(trenutniJezik))
        {
            VratiSpecijalniFont();
        }
        else if (trenutniJezik != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].textTransform != null)
            {
                if (texts[i].lokalizujText)
                {
                    texts[i].textTransform.GetComponent<TextMesh>().text = currentTexts[texts[i].xmlIndex];
                    // The scale is the node's first attribute, parsed with the invariant culture,
                    // so a value such as "0.8" reads as 0.8 on any device locale and gives a
                    // localScale of (0.8, 0.8, 0.8).
                    velicina = float.Parse(root.ChildNodes[texts[i].xmlIndex].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    texts[i].textScale = velicina;
                    texts[i].textTransform.localScale = new Vector3(velicina, velicina, velicina);
                }
            }
            else
            {
                Debug.LogError("Text fali: " + texts[i].description);
            }
        }

        // Runs after all texts are written and rewrites each localized TextMesh through
        // ArabicFixer.Fix; entries with lokalizujText false stay as they were.
        if (trenutniJezik == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    /// <summary>
    /// Onaj preko rendera (chilli)
    /// </summary>
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<TextMesh>().font = thaiFont;
            texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
        }
    }

    /// <summary>
    /// Onaj obicni arial
    /// </summary>
    private void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
            texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
        }
    }

    /// <summary>
    /// Gazelle specijalni rendering
    /// </summary>
    private void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<TextMesh>().font = specijalniFont;
            texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }

    /// <summary>
    /// Modifikuje arapski tekst za specijalne fontove pomocu posebne biblioteke
    /// </summary>
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].lokalizujText)
            {
                texts[i].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
            }
        }
    }

    /// <summary>
    /// Reads only the first attribute of child arg as the scale factor, with the same invariant
    /// parsing as PromeniJezik; the text is read just for the log.
    /// </summary>
    public float VratiVelicinu(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        velicina = float.Parse(root.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        string currentText = root.ChildNodes[arg].InnerText;
        Debug.Log("Tekst je " + currentText);
        return velicina;
    }

    public string VratiMiTekst(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        string currentText = root.ChildNodes[arg].InnerText;

        if (trenutniJezik == "Arapski")
        {
            currentText = ArabicFixer.Fix(currentText);
        }

        return currentText;
    }

    /// <summary>
    /// Gives the same result as VratiMiTekst for the same arg.
    /// </summary>
    public string VratiMiTekst2(int arg)
    {
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        string currentText = root.ChildNodes[arg].InnerText;

        if (trenutniJezik == "Arapski")
        {
            currentText = ArabicFixer.Fix(currentText);
        }

        return currentText;
    }
}
