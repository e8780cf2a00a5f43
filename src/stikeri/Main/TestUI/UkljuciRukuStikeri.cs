using UnityEngine;

public class UkljuciRukuStikeri : MonoBehaviour 
{
	
	public GameObject ruka;
	
	/// <summary>
	/// The hand shows only while the tutorial key is absent and at least one unopened sticker is
	/// counted. A missing count reads as 0.
	/// </summary>
	void OnEnable() //aktivira ili deaktivira ruku u prikaz dijaloga na ceeted page-u
	{
		int brojNeotvorenihStikera=PlayerPrefs.GetInt("NeotvoreniStikeri",0);
		
		if(!PlayerPrefs.HasKey("StickersTutorialCompleted") && brojNeotvorenihStikera>0)
		{
			
			ruka.SetActive(true);
		}
		else
		{
			ruka.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Same rule as OnEnable, for a refresh while the object is already enabled.
	/// </summary>
	public void RefreshujZaJaje() //aktivira ili deaktivira ruku u prikaz dijaloga na ceeted page-u, pozvano iz scena managera
	{
		int brojNeotvorenihStikera=PlayerPrefs.GetInt("NeotvoreniStikeri",0);
		
		if(!PlayerPrefs.HasKey("StickersTutorialCompleted") && brojNeotvorenihStikera>0)
		{
			
			ruka.SetActive(true);
		}
		else
		{
			ruka.SetActive(false);
		}
	}
	
}
