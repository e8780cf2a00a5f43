/*
 * Fills nine shop Text labels with localized sticker descriptions each time the object is enabled.
 * It fetches each string from xmlStickers by XML index and puts a number into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StickersShopMain : MonoBehaviour 
{

	public Text[] shopTexts;
	public xmlParserStickers xmlStickers;
	
	void OnEnable() //vraca tekstove opisa stikera
	{
		// Requires shopTexts to hold at least nine entries. Index 44 is used twice, once with 6
		// and once with 20.
		if(PlayerPrefs.GetString("jezik", "Engleski") != "Arapski")
		{
			shopTexts[0].text=xmlStickers.VratiMiTekst(10).Replace("[1]","1");//1
			shopTexts[1].text=xmlStickers.VratiMiTekst(11).Replace("[1]","1");//2
			shopTexts[2].text=xmlStickers.VratiMiTekst(12).Replace("[3]","2");//3
			shopTexts[3].text=xmlStickers.VratiMiTekst(13).Replace("[3]","3");//4
			shopTexts[4].text=xmlStickers.VratiMiTekst(14).Replace("[3]","3");
			
			shopTexts[5].text=xmlStickers.VratiMiTekst(44).Replace("[5]","6");
			shopTexts[6].text=xmlStickers.VratiMiTekst(45).Replace("[5]","10");
			shopTexts[7].text=xmlStickers.VratiMiTekst(46).Replace("[5]","10");
			shopTexts[8].text=xmlStickers.VratiMiTekst(44).Replace("[5]","20");
		}
		else
		{
			// For Arabic, the bare digit is replaced instead of the bracketed token.
			// String.Replace changes every occurrence, so a text holding "5" twice gets "10"
			// twice.
			shopTexts[0].text=xmlStickers.VratiMiTekst(10).Replace("1","1");
			shopTexts[1].text=xmlStickers.VratiMiTekst(11).Replace("1","1");
			shopTexts[2].text=xmlStickers.VratiMiTekst(12).Replace("3","2");
			shopTexts[3].text=xmlStickers.VratiMiTekst(13).Replace("3","3");
			shopTexts[4].text=xmlStickers.VratiMiTekst(14).Replace("3","3");
			
			shopTexts[5].text=xmlStickers.VratiMiTekst(44).Replace("5","6");
			shopTexts[6].text=xmlStickers.VratiMiTekst(45).Replace("5","10");
			shopTexts[7].text=xmlStickers.VratiMiTekst(46).Replace("5","10");
			shopTexts[8].text=xmlStickers.VratiMiTekst(44).Replace("5","20");
		}
	}
}
