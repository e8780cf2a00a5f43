/*
 * Fills the UI Text entries listed in the inspector with strings from an XML resource chosen by
 * the "jezik" player preference, and sets a font for each language. Start checks once whether that
 * language's resource exists, and only then runs PromeniJezik. OnEnable runs it again only when
 * the stored language differs from the last one applied. PromeniJezik reads the root's children by
 * position, so each entry's xmlIndex picks one child element, and Arabic text goes through
 * ArabicFixer afterwards. The public getters reload and parse the same file on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using Malee;

public class xmlParserStickersUI : MonoBehaviour {
	/// <summary>
	/// The language name is appended to this Resources path, e.g.
	/// "Lokalizacija/StickersCollection/" + "Srpski".
	/// </summary>
	static string pathToLocalizationFile = "Lokalizacija/StickersCollection/";
	[System.Serializable]
	public class TextElementList : ReorderableArray<Texts> { }
	[System.Serializable]
	public class Texts {
		public Transform textTransform;
		/// <summary>
		/// Position of the root child whose text this entry receives. It must be below the child
		/// count, or the array lookup in PromeniJezik throws.
		/// </summary>
		public int xmlIndex;
		public string description = string.Empty;
		/// <summary>
		/// When false, the entry keeps its text but still gets the language's font.
		/// </summary>
		public bool lokalizujText = true;
	}
	[Reorderable]
	public TextElementList texts;

	public Font specijalniFont;
	public Font StandardFont;
	public Font thaiFont;

	private int brojPom;
	TextAsset aset;
	/// <summary>
	/// Becomes true only after Start's first load, and OnEnable needs it before it reloads.
	/// </summary>
	private bool prviPut = false;
	
	private bool proveriLokalizaciju = false;
	string[] ImenaLok = new string[] {"Engleski",
	"Francuski",
	"Spanski",
	"Ruski",
	"Portugalski",
	"Nemacki",
	"Arapski",
	"Holandski",
	"Turski",
	"Danski",
	"Italijanski",
	"Vijetnamski",
	"Malezijski",
	"Indonezanski",
	"Tajlandski",
	"Poljski",
	"Srpski",
	"Hrvatski",
	"Kineski",
	"Norveski",
	"Svedski",
	"Japanski",
	"Ceski",
	"Koreanski",
	"Madjarski",
	"Rumunski"};
	/// <summary>
	/// The language applied most recently. OnEnable compares it with the preference to skip
	/// unneeded reloads.
	/// </summary>
	private string trenutniJezik = string.Empty;

	void Update () {

	}
	
	void ProveriLokalizaciju()
	{
		// This local hides the field, so the field is left unchanged here.
		string trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		if (Resources.Load(pathToLocalizationFile + trenutniJezik) != null)
		{
			proveriLokalizaciju = true;
		}
	}
	
	void Start () 
	{
		
		ProveriLokalizaciju();
		if( proveriLokalizaciju)
		{
			PromeniJezik();
			trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
			prviPut = true;
		}
	}
	
	void OnEnable()
	{
		if( proveriLokalizaciju)
		{
			if(trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
			{
				PromeniJezik();
				trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
			}
		}
	}
	
	/// <summary>
	/// Returns false for the six listed languages and true for all others. In PromeniJezik, true
	/// selects specijalniFont and false selects StandardFont.
	/// </summary>
	private bool ProveriJezikZaFont(string trenutni)
	{
		if( (trenutni == "Arapski") ||( trenutni == "Japanski") || (trenutni == "Kineski") || 
			(trenutni == "Koreanski") || (trenutni == "Ruski") || (trenutni == "Vijetnamski") )
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public void PromeniJezik()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("*************************** Jezik je *************************** " + jezik);

		aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik); 
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		
		// XmlDocument.FirstChild is used as the root element, so the file must begin with that
		// element and have no declaration or comment before it.
		XmlNode rootNode = xmlDoc.FirstChild;
		
		// One slot per root child, in document order. With 12 children, for example, valid
		// xmlIndex values are 0 to 11.
		string[] pom = new string[xmlDoc.FirstChild.ChildNodes.Count ];
		
		for(int i=0; i<pom.Length; i++)
		{
			pom[i] = rootNode.ChildNodes[i].InnerText;
		}
		
		// Thai gets thaiFont. Otherwise the six languages flagged by ProveriJezikZaFont get
		// StandardFont, and every other language gets specijalniFont.
		if( jezik == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if(ProveriJezikZaFont(jezik))
		{
			VratiSpecijalniFont();
		}
		else if (jezik != "Tajlandski")
		{
			VartiObicanFont();
		}
		
		
		for(int i=0; i<texts.Length; i++)
		{
			if(texts[i] != null)
			{
				if(texts[i].lokalizujText)
				{
				 	texts[i].textTransform.GetComponent<Text>().text = pom[texts[i].xmlIndex];
				}
			}
			else
			{
				Debug.LogError("Text fali: "+ i);
			}
			
		}
		// Arabic fixing runs only after all texts are assigned, and it rewrites each localized
		// Text in place.
		if(jezik == "Arapski")
		{
			SrediArapskiObicni();
		}
	}
	
	private void PromeniFontZaTai()
	{
		for(int i=0; i<texts.Length; i++)
		{
			if(texts[i] != null)
			{
				texts[i].textTransform.GetComponent<Text>().font = thaiFont;
			}
		}
	}
	
	private void VartiObicanFont()
	{
		for(int i=0; i<texts.Length; i++)
		{
			if(texts[i] != null)
			{
				texts[i].textTransform.GetComponent<Text>().font = StandardFont;
			}
		}
	}
	private void VratiSpecijalniFont()
	{
		for(int i=0; i<texts.Length; i++)
		{
			if(texts[i] != null)
			{
				texts[i].textTransform.GetComponent<Text>().font = specijalniFont;
			}
		}
	}
	
	private void SrediArapskiObicni()
	{
		for(int i=0; i<texts.Length; i++)
		{
			if(texts[i] != null)
			{
				if(texts[i].lokalizujText)
				{
					texts[i].textTransform.GetComponent<Text>().text = 
						ArabicSupport.ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
				}
			}
		}
	}
	
	/// <summary>
	/// Parses the first attribute of child arg as a float with invariant culture, so "1.5" reads
	/// the same on any device locale. The child's text is only logged.
	/// </summary>
	public float VratiVelicinu(int arg)
	{
		float velicina = 1.0f;
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik); 
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode rootNode = xmlDoc.FirstChild;
		velicina = float.Parse(rootNode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		
		string tekst = rootNode.ChildNodes[arg].InnerText;
		
		Debug.Log("Tekst je " + tekst);
		
		
		return velicina;
	}
	
	public string VratiMiTekst(int arg)
	{
		float velicina = 1.0f;
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik); 
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode rootNode = xmlDoc.FirstChild;
		
		string tekst = rootNode.ChildNodes[arg].InnerText;
		
		if(jezik == "Arapski")
		{
			 tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		
		return tekst;
	}
	
	/// <summary>
	/// Reads the file again on each call and returns child arg's text, passed through ArabicFixer
	/// when the language is Arabic.
	/// </summary>
	public string VratiMiTekst2(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + jezik); 
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode rootNode = xmlDoc.FirstChild;
		
		string tekst = rootNode.ChildNodes[arg].InnerText;
		
		if(jezik == "Arapski")
		{
			 tekst = ArabicSupport.ArabicFixer.Fix(tekst);
		}
		
		return tekst;
	}
}
