/*
 * Sets up one picture tile: its locked or unlocked overlay and the thumbnail it shows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class PodesiPaintBox : MonoBehaviour {

	public GameObject pozadinaObjekat;
	public GameObject cenaObjekat;
	public Text cenaText;
	public Text levelText;
	public GameObject levelObjekat;
	public RawImage glavnaSlika;

	/// <summary>
	/// Unlocked hides price, level and background. Locked shows exactly one of price or level,
	/// chosen by level, and fills both texts; it does not turn pozadinaObjekat back on.
	/// </summary>
	public void PodesiSliku (bool level,int cena,bool unlocked,string levelstr) 
	{
		if (unlocked == true) 
		{
			cenaObjekat.SetActive (false);
			levelObjekat.SetActive (false);
			pozadinaObjekat.SetActive (false);
		} 
		else 
		{

			cenaObjekat.SetActive (!level);
			levelObjekat.SetActive (level);
			cenaText.text = cena.ToString ();
			levelText.text = levelstr;
		}
	}
	/// <summary>
	/// Outside the library, the saved progress photo ProgressSticker/Photo{j}.png is used when it
	/// exists, otherwise the bundled thumbnail ResourcesColoring/SmallImages/{j}. LoadImage resizes
	/// the 512x512 texture to match the PNG.
	/// </summary>
	public void PodesiGlavnuSliku(bool library,int j)
	{
		if (!library)
		{
			Texture2D tex = new Texture2D(512,512, TextureFormat.ETC_RGB4, false);
			byte[] fileData;

			string filePath = Application.persistentDataPath+"/ProgressSticker/Photo" + j.ToString() + ".png";
			if (File.Exists(filePath))
			{
				fileData = File.ReadAllBytes(filePath);
				tex.LoadImage(fileData);
				glavnaSlika.texture=tex;
			}
			else
			{
				glavnaSlika.texture=Resources.Load ("ResourcesColoring/SmallImages/" + (j).ToString()) as Texture2D;
			}


		}else{
			glavnaSlika.texture=Resources.Load ("ResourcesColoring/SmallImages/" + (j).ToString()) as Texture2D;
		}
	}
}
