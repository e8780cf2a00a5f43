/*
 * Localizes `TextMesh` labels. It loads the `Lokalizacija/Interfejs` XML resource for the language
 * saved under `jezik` (default `Engleski`) and picks a font and material for that language. It
 * sets each listed label's text and a uniform scale from the matching XML node, then reshapes
 * Arabic text. This runs at Start and is public so it can be called again after a language change.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserPranjeZuba : MonoBehaviour
{

    public Font specijalniFont;
    public Material specijalniFontMaterijal;
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    TextAsset aset;
    int brojPom;
    /// <summary>
    /// Child indices of the XML root, paired by position with `Tekstovi`. With the single entry 68,
    /// only `Tekstovi[0]` gets text, scale, Thai or plain font, and Arabic reshaping.
    /// </summary>
    int[] brojkeZaTekstove = new int[1] { 68 };
    string[] ImenaLok = new string[26] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };



    void Update()
    {

    }
    //==============================
    void Start()
    {
        PromeniJezik();
    }
    //*********************************
    bool ProveriJezikZaFont(string trenutni)
    {
        // Returns true for any language other than the six listed. Those languages get
        // `specijalniFont`, and the six listed get `ObicanFont`.
        if (trenutni != "Arapski" && trenutni != "Japanski" && trenutni != "Kineski" && trenutni != "Koreanski" && trenutni != "Ruski" && trenutni != "Vijetnamski")
        {
            return true;
        }

        return false;
    }
    //===============================================
    public void PromeniJezik()
    {
        string arg = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je  " + arg);

        float veliTekst = 1.0f;
        Vector3 vekTeksta = new Vector3(1f, 1f, 1f);

        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + arg);
        XmlDocument doc = new XmlDocument();
        // With no resolver, the parser does not fetch external DTDs or entities referenced by the
        // XML.
        doc.XmlResolver = null;
        doc.LoadXml(aset.ToString());
        XmlNode nods = doc.FirstChild;


        if (arg == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        {
            if (ProveriJezikZaFont(arg))
            {
                VratiSpecijalniFont();
            }
            else if (arg != "Tajlandski")
            {
                VartiObicanFont();
            }
        }

        for (int v = 0; v < brojkeZaTekstove.Length; v++)
        {
            Tekstovi[v].text = nods.ChildNodes[brojkeZaTekstove[v]].InnerText;
            // The node's first attribute is parsed with invariant culture and used as a uniform
            // scale. For example, "0.8" gives a scale of (0.8, 0.8, 0.8).
            veliTekst = float.Parse(nods.ChildNodes[brojkeZaTekstove[v]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            vekTeksta.x = veliTekst;
            vekTeksta.y = veliTekst;
            vekTeksta.z = veliTekst;
            Tekstovi[v].transform.localScale = vekTeksta;
        }

        // Reshaping runs after the text is assigned because `ArabicFixer.Fix` rewrites the
        // finished string.
        if (arg == "Arapski")
        {
            SrediArapskiObicni();

        }
    }

    //**********************************************
    void VratiSpecijalniFont()
    {
        // Unlike the Thai and plain-font methods, this loop covers every entry in `Tekstovi`, not
        // just the indexed ones.
        for (int b = 0; b < Tekstovi.Length; b++)
        {
            Tekstovi[b].font = specijalniFont;
            Tekstovi[b].GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }
    //**************************************************
    void PromeniFontZaTai()
    {
        for (int a = 0; a < brojkeZaTekstove.Length; a++)
        {
            Tekstovi[a].font = taiFont;
            Tekstovi[a].GetComponent<Renderer>().material = taiMaterijal;
        }
    }
    //*****************************************
    void VartiObicanFont()
    {
        for (int a = 0; a < brojkeZaTekstove.Length; a++)
        {
            Tekstovi[a].font = ObicanFont;
            Tekstovi[a].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }
    //*************************************
    void SrediArapskiObicni()
    {
        for (int a = 0; a < brojkeZaTekstove.Length; a++)
        {

            Tekstovi[a].text = ArabicFixer.Fix(Tekstovi[a].text);
        }
    }
}
