/*
 * On enable, reads the chest type from the room or dress-up component on skripta and sets the
 * premium label from localized text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProveriPremiumKovceg : MonoBehaviour {

	public Text textPremium;
	public Transform skripta;
	public bool dnevna;
	public bool kuhinja;
	public bool kupatilo;
	public bool spavaca;
	public bool dressUp;

	public xmlParserKojiVracaTekst xmlParser;
	void OnEnable()
	{
		// The checks are not exclusive, so with several flags set the last one wins; with none,
		// tip stays 0.
		int tip = 0;
		if (dnevna)
		{
			tip = skripta.GetComponent<DecorDnevna> ().VratiTipKovcega ();
		}
		if (kuhinja)
		{
			tip = skripta.GetComponent<DecorKuhinja> ().VratiTipKovcega ();
		}
		if (kupatilo)
		{
			tip = skripta.GetComponent<DecorKupatilo> ().VratiTipKovcega ();
		}
		if (spavaca)
		{
			tip = skripta.GetComponent<DecorSpavaca> ().VratiTipKovcega ();
		}
		if (dressUp) 
		{
			tip = skripta.GetComponent<DressCharacter> ().VratiTipKovcega ();
		}
		Debug.Log ("menja ime chesta: " + tip);
		// Types 2 and 3 share text 291; any other type leaves the label unchanged.
		if (tip == 1)
		{
			textPremium.text = xmlParser.VratiMiTekstInterfejsBezEntera (289);
		} 
		else if (tip == 2) 
		{
			textPremium.text = xmlParser.VratiMiTekstInterfejsBezEntera (291);
		} 
		else if (tip == 3) 
		{
			textPremium.text = xmlParser.VratiMiTekstInterfejsBezEntera (291);
		}
	}
}
