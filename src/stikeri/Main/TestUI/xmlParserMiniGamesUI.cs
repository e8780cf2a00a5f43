/*
 * Follows the stickers parser's localization flow, but for Unity UI Text components under the
 * MiniIgrice resource folder. Only fonts are swapped; materials and scales are left alone. Start
 * applies the strings once if the stored language's resource exists, and OnEnable reapplies them
 * after a language change. The public getters reload and reparse the XML on every call.
 */
using UnityEngine;
using System;
using System.Xml;
using Malee;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserMiniGamesUI : MonoBehaviour 
{
	
	
	/// <summary>
	/// The stored language name is appended, e.g. "Lokalizacija/MiniIgrice/Engleski".
	/// </summary>
	private static string pathToLocalizationFile = "Lokalizacija/MiniIgrice/";
	
	[Serializable]
	public class TextElementList : ReorderableArray<Texts> {} 
	[Reorderable]
	public TextElementList texts;//lista elemenata u xml fajlu
	
	/// <summary>
	/// lokalizujText false leaves the label's text alone and excludes it from Arabic reshaping, but
	/// its font is still swapped.
	/// </summary>
	[Serializable]
	public class Texts
	{
		public Transform textTransform;
		public int xmlIndex;
		public string description = string.Empty;
		public bool lokalizujText=true;
	
	}
	
	private string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski",
		"Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	
	
	public Font specijalniFont;//font koji koristim za rusko arapsko i vijetnamsko pismo
	public Font StandardFont;//plasticho pismo
	public Font thaiFont;
	
	private int brojPom;
	private string trenutniJezik = string.Empty; 
	private TextAsset aset;
	private bool prviPut=false;
	/// <summary>
	/// Set only by ProveriLokalizaciju. While it is false, Start and OnEnable leave the labels
	/// untouched.
	/// </summary>
	private bool proveriLokalizaciju=false;//proveravam da li je definisana lokalizacija za izabranji jezik
	
	//Update is called once per frame
	void Update () {
		
		
				
	}
	
	void ProveriLokalizaciju() //da li je definisana lokalizacija za izabranji jezik
	{
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
				
		if(Resources.Load(pathToLocalizationFile + jezikUsistemu)!=null){proveriLokalizaciju=true;}
		
	}
	
	/// <summary>
	/// OnEnable runs before Start on first activation, so this is where the first apply happens.
	/// prviPut then lets later OnEnable calls react to language changes.
	/// </summary>
	void Start () {
		ProveriLokalizaciju();//da li je definisana lokalizacija za izabranji jezik?
		if(proveriLokalizaciju)
		{
			PromeniJezik();
			trenutniJezik=PlayerPrefs.GetString("jezik", "Engleski");
			prviPut=true;
		}
		
	}
	
	void OnEnable()
	{
		
		if(proveriLokalizaciju)
		{
			// Reapplies only when the preference differs from the last applied language.
			if(trenutniJezik!=PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
			{
				PromeniJezik();
				trenutniJezik=PlayerPrefs.GetString("jezik", "Engleski");
			}
		}
		
	}
	
	/// <summary>
	/// Returns false for six listed languages and true for all others, which selects the font
	/// branch below.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni)
	{
		if(trenutni=="Arapski" || trenutni=="Japanski" || trenutni=="Kineski" || trenutni=="Koreanski" || trenutni=="Ruski" || trenutni=="Vijetnamski" )
		{
			return false;
		}
		return true;
	}
	
	public void PromeniJezik()
	{

		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log ("*************************** Jezik je *************************** "+jezikUsistemu);

		aset = Resources.Load(pathToLocalizationFile+jezikUsistemu) as TextAsset;
		XmlDocument ucitavanjeTeksttemp = new XmlDocument();
		ucitavanjeTeksttemp.LoadXml(aset.ToString()); 
		XmlNode childnodes = ucitavanjeTeksttemp.FirstChild;
		// Every child's inner text is copied into an array indexed by position. An xmlIndex at or
		// beyond the child count throws IndexOutOfRangeException.
		string[] ucitavanjeTekst=new string[ucitavanjeTeksttemp.FirstChild.ChildNodes.Count];

		for (int i = 0; i < ucitavanjeTekst.Length; i++)//ucitavam tekstove
		{
			ucitavanjeTekst[i]=childnodes.ChildNodes[i].InnerText;	
		}
		

		// Thai gets thaiFont, languages accepted by ProveriJezikZaFont get specijalniFont, and the
		// six it rejects reach the final branch and get StandardFont.
		if (jezikUsistemu == "Tajlandski")
		{
			PromeniFontZaTai();	
		}
		else if(ProveriJezikZaFont(jezikUsistemu))
		{
			VratiSpecijalniFont();	
		}
		else if(jezikUsistemu != "Tajlandski")
		{
			VartiObicanFont();	//na kraju sve probaj vrati na obican font
		}
		
		
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] != null)
			{
				if(texts[i].lokalizujText)
				{
					texts[i].textTransform.GetComponent<Text>().text = ucitavanjeTekst[texts[i].xmlIndex];
				}
				
			}
			else
			{
				Debug.LogError("Text fali: " + texts[i].description);
			}
		}
		
		
		// Runs after the text loop and reshapes only lokalizujText entries. Their text was just
		// reset from the XML, so each gets reshaped once per PromeniJezik.
		if(jezikUsistemu == "Arapski")
		{
			SrediArapskiObicni();
		}
	}
	
	void PromeniFontZaTai()
	{

		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] != null)
			{
				texts[i].textTransform.GetComponent<Text>().font = thaiFont;
			}
		}
		
	}
	
	void VartiObicanFont()
	{
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] != null)
			{
				texts[i].textTransform.GetComponent<Text>().font = StandardFont;
			}
		}
	}
	
	void VratiSpecijalniFont()
	{
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] != null)
			{
				texts[i].textTransform.GetComponent<Text>().font = specijalniFont;
			}
		}
	}
	
	void SrediArapskiObicni()
	{
		//preokrece string za ob jezike
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] != null && texts[i].lokalizujText)
			{
				texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
			}
		}
	}
	
	/// <summary>
	/// Parses the first attribute of child arg with InvariantCulture. The inner text is read only
	/// for the log.
	/// </summary>
	public float VratiVelicinu(int arg) //vraca velicinu teksta iz xml-a
	{
		float aa=1f;
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezikUsistemu) as TextAsset;
		XmlDocument velicinaDoc = new XmlDocument();
		velicinaDoc.LoadXml(aset.ToString()); 
		XmlNode velicinaNode = velicinaDoc.FirstChild;
		
		aa=float.Parse(velicinaNode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		string tempPom = velicinaNode.ChildNodes[arg].InnerText;
		Debug.Log ("Tekst je "+tempPom);
		return aa;
	}
	
	
	/// <summary>
	/// Reloads and reparses the resource on each call, and applies ArabicFixer when the stored
	/// language is Arabic.
	/// </summary>
	public string VratiMiTekst(int arg) //vraca tesktove iz xml-a
	{
		float aa=1f;
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezikUsistemu) as TextAsset;
		XmlDocument velicinaDoc = new XmlDocument();
		velicinaDoc.LoadXml(aset.ToString()); 
		XmlNode velicinaNode = velicinaDoc.FirstChild;
		string tempPom = velicinaNode.ChildNodes[arg].InnerText;
		
		if(jezikUsistemu == "Arapski")
		{
			tempPom=ArabicFixer.Fix(tempPom);
		}
		return tempPom;
	}
	
	/// <summary>
	/// Same lookup and Arabic handling as VratiMiTekst.
	/// </summary>
	public string VratiMiTekst2(int arg) //vraca tesktove iz xml-a
	{
		
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezikUsistemu) as TextAsset;
		XmlDocument velicinaDoc = new XmlDocument();
		velicinaDoc.LoadXml(aset.ToString()); 
		XmlNode velicinaNode = velicinaDoc.FirstChild;
		string tempPom = velicinaNode.ChildNodes[arg].InnerText;
		
		if(jezikUsistemu == "Arapski")
		{
			tempPom=ArabicFixer.Fix(tempPom);
		}
		return tempPom;
	}
	
}
