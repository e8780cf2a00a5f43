/*
 * Reads localized item strings from an XML resource chosen by the saved language, which defaults
 * to "Engleski", indexing the children of the document's first node by arg. Each call reloads and
 * reparses the resource, and Arabic text is passed through ArabicFixer.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class DressUpLocalization : MonoBehaviour {

	private TextAsset aset;
	
	public string VratiMiTekst(int arg){
		
		string jezik =  PlayerPrefs.GetString("jezik","Engleski");
		
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);
		
		XmlDocument dokument = new XmlDocument();
		dokument.LoadXml(aset.ToString());
		XmlNode node = dokument.FirstChild;
		
		if(jezik=="Arapski"){
			return ArabicFixer.Fix(node.ChildNodes[arg].InnerText);
		}else{
			return node.ChildNodes[arg].InnerText;
		}
		
	}

	public string VratiMiTekstBezEntera(int arg){
		
		string jezik =  PlayerPrefs.GetString("jezik","Engleski");
		
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);
		
		XmlDocument dokument = new XmlDocument();
		dokument.LoadXml(aset.ToString());
		XmlNode node = dokument.FirstChild;

		string pom;
		
		if(jezik=="Arapski"){

			pom = ArabicFixer.Fix(node.ChildNodes[arg].InnerText);			

		}else{

			pom = node.ChildNodes[arg].InnerText;
		}

		// Newlines become spaces, so "a\nb" returns "a b".
		pom = pom.Replace ("\n", " ");

		return pom;
		
	}

	public float VratiVelicinu(int arg){

		float retVal = 1.0f;

		string jezik =  PlayerPrefs.GetString("jezik","Engleski");
		
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);
		
		XmlDocument dokument = new XmlDocument();
		dokument.LoadXml(aset.ToString());
		XmlNode node = dokument.FirstChild;

		// The size comes from the first attribute of the arg-th child. It is parsed with the
		// invariant culture, so "0.8" reads the same under any device locale; the inner text is
		// only logged.
		retVal = float.Parse(node.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

		string pom =  node.ChildNodes[arg].InnerText;

		Debug.Log("Tekst je "+pom);

		return retVal;

	}
}
