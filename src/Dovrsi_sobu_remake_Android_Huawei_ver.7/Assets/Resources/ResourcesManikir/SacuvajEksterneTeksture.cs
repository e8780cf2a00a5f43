/*
 * Keeps the runtime-edited nail texture and glitter mask across sessions by mirroring them as PNG
 * files under persistentDataPath/OriginalSlikeManikir. On the first Start, while the
 * SacuvaoOriginale key is absent, the textures as shipped are written as the *Original.png copies.
 * On later Starts the textures are overwritten from the last saved copy, falling back to the
 * original. OnDisable and SkiniSminkuSkroz write the current pixels back, so changes made by
 * ZajebiNokti or other code carry over to the next load. EncodeToPNG and GetPixels need readable
 * textures.
 */
using UnityEngine;
using System.IO;

public class SacuvajEksterneTeksture : MonoBehaviour {

	public Texture2D tekturaZaNokti;
	public Texture2D tekturaMaskaZaGlitter;

	void Start () 
	{
		UcitajSlikeIzMemorije ();
	}
	void OnEnable()
	{

	}
	void OnDisable()
	{
		SacuvajTrenutneSlike ();
	}
	void UcitajSlikeIzMemorije(){
		if (!Directory.Exists (Application.persistentDataPath + "/OriginalSlikeSminka"))
		{
			Directory.CreateDirectory (Application.persistentDataPath + "/OriginalSlikeSminka");
		}
		if (!Directory.Exists (Application.persistentDataPath + "/OriginalSlikeManikir"))
		{
			Directory.CreateDirectory (Application.persistentDataPath + "/OriginalSlikeManikir");
		}
		// The key is read through this program's PlayerPrefs wrapper. Its presence, not its value,
		// marks that the originals were written.
		if (!PlayerPrefs.HasKey ("SacuvaoOriginale"))
		{
			SacuvajOriginalSliku ();
		}
		else
		{
			UcitajTrenutneSlike ();
		}
	}
	/// <summary>
	/// For each texture the current save is used before the original. If neither file exists, or
	/// the field is null, that texture keeps its contents.
	/// </summary>
	void UcitajTrenutneSlike()
	{
		byte[] fileData;

		string filePath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
		string filePathOriginal = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";

		string path = string.Empty;

		if (File.Exists (filePath)) 
		{
			path = filePath;
		}else if(File.Exists (filePathOriginal))
		{
			path = filePathOriginal;
		}
		if (path != string.Empty)
		{
			fileData = File.ReadAllBytes (path);

			if(tekturaZaNokti!=null)
				tekturaZaNokti.LoadImage (fileData); //..this will auto-resize the texture dimensions.
		}


		byte[] fileDataMaskaZaGlitter;

		string filePathMaskaZaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
		string filePathOriginalMaskaZaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";

		string pathMaskaZaGlitter = string.Empty;

		if (File.Exists (filePathMaskaZaGlitter)) 
		{
			pathMaskaZaGlitter = filePathMaskaZaGlitter;
		}else if(File.Exists (filePathOriginalMaskaZaGlitter))
		{
			pathMaskaZaGlitter = filePathOriginalMaskaZaGlitter;
		}
		if (pathMaskaZaGlitter != string.Empty)
		{
			fileDataMaskaZaGlitter = File.ReadAllBytes (pathMaskaZaGlitter);

			if(tekturaMaskaZaGlitter!=null)
				tekturaMaskaZaGlitter.LoadImage (fileDataMaskaZaGlitter); //..this will auto-resize the texture dimensions.
		}
	}
	void SacuvajOriginalSliku()
	{
		if (tekturaZaNokti != null)
		{
			byte[] bytes = tekturaZaNokti.EncodeToPNG ();
			string filePath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";
			File.WriteAllBytes (filePath, bytes);
		}

		if (tekturaMaskaZaGlitter != null) 
		{
			byte[] bytes = tekturaMaskaZaGlitter.EncodeToPNG ();
			string filePath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";
			File.WriteAllBytes (filePath, bytes);
			// The flag is set only in this branch, so with no glitter mask assigned the originals
			// are rewritten on every Start and the saved copies are never loaded.
			PlayerPrefs.SetString ("SacuvaoOriginale", "sss");
		}
	}
	/// <summary>
	/// Overwrites only the non-original files; the *Original.png copies stay as first written.
	/// </summary>
	void SacuvajTrenutneSlike()
	{
		if (tekturaZaNokti != null)
		{
			byte[] bytes = tekturaZaNokti.EncodeToPNG ();
			string filePath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
			File.WriteAllBytes (filePath, bytes);
		}

		if (tekturaMaskaZaGlitter != null) 
		{
			byte[] bytes = tekturaMaskaZaGlitter.EncodeToPNG ();
			string filePath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
			File.WriteAllBytes (filePath, bytes);
		}
	}
	public void SkiniSminkuSkroz()
	{
		SacuvajTrenutneSlike ();
	}
	public void SkiniKarmin()
	{

	}
	/// <summary>
	/// Adds 0.1 to red, green and blue of every pixel, so 0.5 becomes 0.6. The three-argument Color
	/// sets alpha to 1. Apply uploads the change, and tekturaZaNokti must be assigned before this
	/// is called.
	/// </summary>
	public void ZajebiNokti()
	{
		Color[] pixels = tekturaZaNokti.GetPixels ();

		for (int i = 0; i < pixels.Length; i++) 
		{
			pixels[i] = new Color(pixels[i].r+0.1f,pixels[i].g+0.1f,pixels[i].b+0.1f);
		}
		tekturaZaNokti.SetPixels (pixels);
		tekturaZaNokti.Apply ();
	}
}
