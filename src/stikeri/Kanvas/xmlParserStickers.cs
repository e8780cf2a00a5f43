/*
 * Applies localized strings, font, material and per-text scale to a list of 3D TextMesh labels,
 * taken from an XML resource chosen by the stored "jezik" preference. Start checks that the
 * resource exists and applies it once, and later OnEnable calls reapply it only when the stored
 * language has changed. PromeniJezik parses the file, picks a font set, writes each entry's text
 * and scale by xmlIndex, then reshapes Arabic. VratiMiTekst and VratiVelicinu serve single entries
 * to other scripts, reloading and reparsing the resource on every call.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;
using Malee;
using UnityEngine.SocialPlatforms;
using ArabicSupport;


public class xmlParserStickers : MonoBehaviour 
{
		
	
	/// <summary>
	/// The language name from PlayerPrefs is appended to this prefix, e.g.
	/// "Lokalizacija/StickersCollection/Engleski".
	/// </summary>
	private static string pathToLocalizationFile = "Lokalizacija/StickersCollection/";
	
	[Serializable]
	public class TextElementList : ReorderableArray<Texts> {} 
	[Reorderable]
	public TextElementList texts;//lista elemenata u xml fajlu
	
	/// <summary>
	/// One inspector-configured label. xmlIndex is the position of its child node under the XML
	/// root, and textScale receives the scale read from that node. lokalizuj false keeps the
	/// existing text, but the entry still gets font, scale and Arabic reshaping.
	/// </summary>
	[Serializable]
	public class Texts
	{
		public Transform textTransform;
		public int xmlIndex;
		public string description = string.Empty;
		public float textScale = 1f; //velicina teksta u xml-u
		public bool lokalizuj = true;
	
	}
	
	private string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski",
		"Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	public Font specijalniFont;//font koji koristim za rusko arapsko i vijetnamsko pismo
	public Font StandardFont;//plasticho pismo
	public Font thaiFont;
	
	public Material specijalniFontMaterijal;//font koji koristim za rusko arapsko i vijetnamsko pismo
	public Material StandardFontMat;//plasticho pismo
	public Material ThaiMat;
	
	private int brojPom;
	private string trenutniJezik = string.Empty; 
	private TextAsset aset;
	private bool prviPut=false;
	/// <summary>
	/// Set only by ProveriLokalizaciju. While it is false, neither Start nor OnEnable touches the
	/// labels.
	/// </summary>
	private bool proveriLokalizaciju=false;//proveravam da li je definisana lokalizacija za izabranji jezik
	
	//Update is called once per frame
	void Update () {
		
		
				
	}
	
	void ProveriLokalizaciju() //da li je definisana lokalizacija za izabranji jezik
	{
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
				
		// Only ever sets the flag to true, so once set it stays set for the life of this
		// component.
		if(Resources.Load(pathToLocalizationFile + jezikUsistemu)!=null){proveriLokalizaciju=true;}
		
	}
	
	/// <summary>
	/// Unity runs OnEnable before Start on first activation, so the initial apply happens here.
	/// prviPut then lets OnEnable handle later language switches.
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
	
	/// <summary>
	/// Returns false for the six listed languages and true for all others, which decides the font
	/// branch in PromeniJezik.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni)
	{
		if(trenutni=="Arapski" || trenutni=="Japanski" || trenutni=="Kineski" || trenutni=="Koreanski" || trenutni=="Ruski" || trenutni=="Vijetnamski" )
		{
			return false;
		}
		return true;
	}
	void OnEnable()
	{
		
		if(proveriLokalizaciju)
		{
			// Compares against the language last applied, so re-enabling with an unchanged
			// preference does no XML work.
			if(trenutniJezik!=PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
			{
				PromeniJezik();
				trenutniJezik=PlayerPrefs.GetString("jezik", "Engleski");
			}
		}
		
	}
	
	public void PromeniJezik()
	{
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		#region UcitajVelicinuTeksta
		Debug.Log("*************************** Jezik je *************************** "+jezikUsistemu);
		float aa=1f;//factor scale-ovanja
		Vector3 scalee = new Vector3(1f,1f,1f);
		aset = Resources.Load(pathToLocalizationFile+jezikUsistemu) as TextAsset;
		XmlDocument ucitavanjeVelicineTemp = new XmlDocument();
		// Expects the asset for the stored language to exist. The root is FirstChild, and each of
		// its children is one string, indexed by position.
		ucitavanjeVelicineTemp.LoadXml(aset.ToString()); 
		XmlNode childnodesVelicina = ucitavanjeVelicineTemp.FirstChild;
		string[] ucitavanjeVelicine=new string[ucitavanjeVelicineTemp.FirstChild.ChildNodes.Count];

		for (int i = 0; i < ucitavanjeVelicine.Length; i++)//ucitavam tekstove
		{
			ucitavanjeVelicine[i]=childnodesVelicina.ChildNodes[i].InnerText;	
		}
		#endregion //ucitavanje velicine teksta
		
		// Thai gets thaiFont, languages that ProveriJezikZaFont accepts get specijalniFont, and
		// the six it rejects reach the last branch and get StandardFont.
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
			// A missing transform is logged by its description and skipped, here and in each font
			// helper.
			if (texts[i].textTransform == null)
			{
				Debug.Log("missing reference: " + texts[i].description);
			}
			else
			{
				if(texts[i].lokalizuj)
				{
					texts[i].textTransform.GetComponent<TextMesh>().text = ucitavanjeVelicine[texts[i].xmlIndex];
				}
				
				// The child's first attribute holds the scale. InvariantCulture makes "1.5" parse
				// the same on comma-decimal devices, giving localScale (1.5, 1.5, 1.5). Scale is
				// applied even when lokalizuj is false.
				aa=float.Parse(childnodesVelicina.ChildNodes[texts[i].xmlIndex].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
				texts[i].textScale = aa;
				scalee = new Vector3(aa,aa,aa);
				texts[i].textTransform.localScale = scalee;//postavi novu velicinu
				
			}
		}
		
		// Reshaping runs after all texts are written, so it works on the final strings, including
		// those of entries with lokalizuj false.
		if(jezikUsistemu == "Arapski")
		{
			SrediArapskiObicni();
		}
		
		PodesiFontZaPrikazDijamanata();
	}
	
	void PromeniFontZaTai()
	{
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i].textTransform == null)
			{
				Debug.Log("missing reference: " + texts[i].description);
			}
			else
			{
				texts[i].textTransform.GetComponent<TextMesh>().font = thaiFont;
				texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
			}
		}
		
	}
	
	void VartiObicanFont()
	{
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i].textTransform == null)
			{
				Debug.Log("missing reference: " + texts[i].description);
			}
			else
			{
				texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
				texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
			}
		}
	}
	
	void VratiSpecijalniFont()
	{
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i].textTransform == null)
			{
				Debug.Log("missing reference: " + texts[i].description);
			}
			else
			{
				texts[i].textTransform.GetComponent<TextMesh>().font = specijalniFont;
				texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = specijalniFontMaterijal;
			}
		}
	}
	
	void SrediArapskiObicni()
	{
		//preokrece string za ob jezike
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i].textTransform == null)
			{
				Debug.Log("missing reference: " + texts[i].description);
			}
			else
			{
				texts[i].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
			}
		}
	}
	
	void PodesiFontZaPrikazDijamanata() //iz nekog razloga obicanFont ne moze da se izabere u editoru
	{
		//dijamanti u shopu
		for (int i = 4; i < 18; i++)
		{
		}
	}
	
	/// <summary>
	/// Reads the first attribute of child arg as a float. The inner text is fetched only for the
	/// log.
	/// </summary>
	public float VratiVelicinu(int arg) //vraca velicinu teksta iz xml-a
	{
		float aa=1f;
		string jezikUsistemu = PlayerPrefs.GetString("jezik", "Engleski");
		aset = Resources.Load(pathToLocalizationFile+jezikUsistemu) as TextAsset;
		XmlDocument velicinaDoc = new XmlDocument();
		velicinaDoc.LoadXml(aset.ToString()); 
		XmlNode velicinaNode = velicinaDoc.FirstChild;
		
		aa=float.Parse(velicinaNode.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
		string tempPom = velicinaNode.ChildNodes[arg].InnerText;
		Debug.Log ("Tekst je "+tempPom);
		return aa;
	}
	
	
	/// <summary>
	/// Each call reloads and reparses the whole resource, so the shop's nine lookups mean nine
	/// parses. Arabic text is reshaped with ArabicFixer before it is returned.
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
	/// Same lookup and Arabic reshaping as VratiMiTekst.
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
