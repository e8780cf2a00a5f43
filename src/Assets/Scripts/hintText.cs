/*
 * Puts a randomly chosen localized hint into a UI Text each time the object is enabled, choosing a
 * font for the saved language first. The hint is one of the interface-file entries listed in
 * indeksi, read the same way as the other XML lookups and flattened to a single line. Thai gets
 * thaiFont, the six languages named in ProveriJezikZaFont get StandardFont, and every other
 * language gets specijalniFont. In Update, the Z and X keys step forward or back through ImenaLok,
 * save the new language and pick a new hint.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml;
using ArabicSupport;

public class hintText : MonoBehaviour
{
    public Text hintTXT;
    
    public Font specijalniFont;
    public Font StandardFont;
    public Font thaiFont;

    private int brojPom;
    private TextAsset aset;
    /// <summary>
    /// Child-node indices in the interface file that may be shown as hints; Random.Range with int
    /// arguments excludes the upper bound, so rnd is 0 to 8.
    /// </summary>
    int[] indeksi = new int[] { 136, 141, 142, 148, 149, 233, 236, 237, 238 };

    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" }; 

    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

    void OnEnable()
    {
        IzaberiTekst();
    }

    private void IzaberiTekst()
    {
        int rnd = UnityEngine.Random.Range(0, indeksi.Length);

        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
      
        if (jezik == "Tajlandski")
        {
            hintTXT.font = thaiFont;
        }
        else if (ProveriJezikZaFont(jezik))
        {
            hintTXT.font = specijalniFont;
        }
        else if (jezik != "Tajlandski")
        {
            hintTXT.font = StandardFont;
        }

        hintTXT.text = LokalizujTekst(indeksi[rnd]);
    }

    private string LokalizujTekst(int arg)
    {
        float velicina = 1;

        string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("Jezik je : " + trenutniJezik);

        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutniJezik);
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

    private bool ProveriJezikZaFont(string trenutni)
    {
        // Returns false for these six languages, which sends IzaberiTekst to StandardFont; true
        // sends it to specijalniFont.
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;

            // brojPom starts at 0 whatever language is saved, so the first Z press selects
            // "Francuski"; the wrap keeps the index inside ImenaLok in both directions.
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            IzaberiTekst();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;

            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            IzaberiTekst();
        }
    }
}
