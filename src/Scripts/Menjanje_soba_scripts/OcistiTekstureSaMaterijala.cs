/*
 * Assigns a texture to a material while this object is enabled and clears it again on disable.
 * OnEnable builds a Resources path from the folder chosen by tip plus the name in imeTeksture.
 * OnDisable sets the texture to null unless preskociNaDisable is set. Any renderer that uses the
 * same mat sees each change.
 */
using UnityEngine;

public class OcistiTekstureSaMaterijala : MonoBehaviour {

	public Tip tip;
	public string imeTeksture;

	public Material mat;

	/// <summary>
	/// When true, disabling leaves the texture on the material.
	/// </summary>
	public bool preskociNaDisable;

	private string pathToResourcesDnevna="SobeTexture/DnevnaTexture/";
	private string pathToResourcesKuhinja="SobeTexture/KuhinjaTexture/";
	private string pathToResourcesKupatilo="SobeTexture/KupatiloTexture/";
	private string pathToResourcesSpavaca="SobeTexture/SpavacaTexture/";
	private string pathToResourcesKostimi = "Avatar/Kostimi/";
	private string pathToResourcesNaocare = "Avatar/Naocare/";
	private string pathToResourcesKose = "Avatar/Kose/";
	private string pathToResourcesOutFit = "Avatar/OutFits/";
	private string pathToResourcesTepisiZajednicki = "MenjanjeSoba/PaterniTepisiZajednicki/";
	private string pathToResourcesPodoviZajednicki = "MenjanjeSoba/PaterniPodoviZajednicki/";
	private string pathToResourcesZidoviZajednicki = "MenjanjeSoba/ZajednickiPaterniZid/";
	private string pathToResourcesStoljnaciZajednicki = "MenjanjeSoba/PaterniStoljnaci/";
	/// <summary>
	/// This is the same folder as the Stoljnaci path, so the PosteljineZajednicki and
	/// StoljanaciZajednicki tips load from the same place.
	/// </summary>
	private string pathToResourcesPosteljineZajednicki = "MenjanjeSoba/PaterniStoljnaci/";
	private string pathToResourcesDodaci = "Avatar/Dodaci/";

	/// <summary>
	/// Kanvasi and Konzole have no branch in OnEnable, so enabling leaves the texture untouched,
	/// while OnDisable still clears it.
	/// </summary>
	public enum Tip { Kanvasi, Konzole, Kuhinja, Kupatilo, Spavaca, Kostimi, Naocare, Kose,OutFit,TepisiZajednicki,
		PodoviZajednicki,ZidoviZajednicki, StoljanaciZajednicki, PosteljineZajednicki, Dnevna, Dodaci}

	void OnEnable(){

		Debug.Log("Zove Enable");
		
		//podesavamo na osnovu tipa 
		if(tip == Tip.Dnevna){
			
			// Resources.Load returns null for a missing name, and the as cast yields null for an
			// asset that is not a texture. Either way the material ends up with no texture.
			mat.mainTexture=Resources.Load(pathToResourcesDnevna+imeTeksture) as Texture2D;
			
			
		}else if(tip == Tip.Kuhinja){
			
			mat.mainTexture=Resources.Load(pathToResourcesKuhinja+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.Kupatilo){
			
			mat.mainTexture=Resources.Load(pathToResourcesKupatilo+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.Spavaca){
			
			mat.mainTexture=Resources.Load(pathToResourcesSpavaca+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.Kostimi){
			
			mat.mainTexture=Resources.Load(pathToResourcesKostimi+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.Naocare){
			
			mat.mainTexture=Resources.Load(pathToResourcesNaocare+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.Kose){

			Debug.Log(pathToResourcesKose+imeTeksture);

			mat.mainTexture=Resources.Load(pathToResourcesKose+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.OutFit){
			
			mat.mainTexture=Resources.Load(pathToResourcesOutFit+imeTeksture) as Texture2D;
			
		}else if(tip == Tip.TepisiZajednicki){
			
			mat.mainTexture=Resources.Load(pathToResourcesTepisiZajednicki+imeTeksture) as Texture2D;
			
		}
		else if(tip == Tip.PodoviZajednicki){
			
			mat.mainTexture=Resources.Load(pathToResourcesPodoviZajednicki+imeTeksture) as Texture2D;
			
		}
		else if(tip == Tip.ZidoviZajednicki){
			
			mat.mainTexture=Resources.Load(pathToResourcesZidoviZajednicki+imeTeksture) as Texture2D;
			
		}
		else if(tip == Tip.StoljanaciZajednicki){
			
			mat.mainTexture=Resources.Load(pathToResourcesStoljnaciZajednicki+imeTeksture) as Texture2D;
			
		}
		else if(tip == Tip.PosteljineZajednicki){
			
			mat.mainTexture=Resources.Load(pathToResourcesPosteljineZajednicki+imeTeksture) as Texture2D;
		
		}else if(tip == Tip.Dodaci){
		
		mat.mainTexture=Resources.Load(pathToResourcesDodaci+imeTeksture) as Texture2D;
		
	}

	}

	void OnDisable(){

		//resetujemo teksture
		if (!preskociNaDisable) {
			// Clearing removes the material's reference to the texture; with no other references
			// left, the texture becomes unused.
			mat.mainTexture = null;
		}

	}
}
