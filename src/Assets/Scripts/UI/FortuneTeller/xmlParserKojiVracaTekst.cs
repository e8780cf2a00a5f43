/*
 * Returns a single localized string by index from XML text assets under Resources, with one method
 * per Resources folder. Every call reads the language name saved under the PlayerPrefs key "jezik"
 * (defaulting to "Engleski") and loads the asset at the folder path plus that name. It parses the
 * asset into a fresh XmlDocument and returns the InnerText of child arg of the document's first
 * node. Nothing is cached, so a language saved elsewhere takes effect on the next call. Arabic
 * text is run through ArabicFixer, and the BezEntera variants also replace newlines with spaces.
 */
using UnityEngine;
using System;
using System.Xml;
using ArabicSupport;
using Malee;
using Object = UnityEngine.Object;

public class xmlParserKojiVracaTekst : MonoBehaviour
{
    /// <summary>
    /// Each folder path gets the saved language name appended to form the Resources path, e.g.
    /// "Lokalizacija/Interfejs/" + "Engleski" loads Lokalizacija/Interfejs/Engleski.
    /// </summary>
    static string pathToLocalizationFile = "Lokalizacija/MiniIgrice/";
    static string pathToLocalizationFileFortune = "Lokalizacija/DearSanta/";


    static string pathToLocalizationFile3 = "Lokalizacija/Misije/";

    static string pathToLocalizationFileInterfejs = "Lokalizacija/Interfejs/";

    static string pathToLocalizationFileFortuneTeller = "Lokalizacija/FortuneTeller/";

    /// <summary>
    /// Holds whichever asset the most recent call loaded; each method overwrites it and reads it
    /// only within the same call.
    /// </summary>
    TextAsset aset;

    public string VratiMiTekstInterfejs(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFileInterfejs + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        // arg counts every child node of the root, comment nodes included, e.g. arg 3 returns the
        // text of the fourth child.
        string currentText = root.ChildNodes[arg].InnerText;

        // Only the exact value "Arapski" sends the text through ArabicFixer.Fix before it is
        // returned.
        if (trenutniJezik == "Arapski")
        {
            currentText = ArabicFixer.Fix(currentText);
        }

        return currentText;
    }

    public string VratiMiTekstFortuneTeller(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFileFortuneTeller + trenutniJezik);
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
    /// Same lookup and Arabic step as VratiMiTekstInterfejs, then line breaks are flattened.
    /// </summary>
    public string VratiMiTekstInterfejsBezEntera(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFileInterfejs + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        string currentText = root.ChildNodes[arg].InnerText;

        if (trenutniJezik == "Arapski")
        {
            currentText = ArabicFixer.Fix(currentText);
        }

        // Runs after the Arabic fix, so line breaks in the fixed text also become single spaces.
        currentText = currentText.Replace("\n", " ");
        return currentText;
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

    public string VratiMiTekstFortune(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFileFortune + trenutniJezik);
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

    public string VratiMiTekstMisije(int arg)
    {
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + trenutniJezik);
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
    /// Returns what VratiMiTekstMisije returns for the same arg, with each newline then replaced by
    /// a space.
    /// </summary>
    public string VratiMiTekstMisijeBezEntera(int arg)
    {
        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load(pathToLocalizationFile3 + trenutniJezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode root = doc.FirstChild;

        string currentText = root.ChildNodes[arg].InnerText;

        if (trenutniJezik == "Arapski")
        {
            currentText = ArabicFixer.Fix(currentText);
        }

        currentText = currentText.Replace("\n", " ");
        return currentText;
    }
}
