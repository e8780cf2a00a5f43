/*
 * Dresses the avatar shown for a friend from seven numeric parts in FacebookSve.delovi, applied in
 * the order eyes, fur, costume, outfit, glasses, hair and face paint. Each setter uses its part's
 * value unless the shown friend id equals the local user's id. In that case it reads the player's
 * own choice from the PlayerPrefs key "characterActive" followed by the slot number, defaulting to
 * 0. Eye, fur and face paint textures go straight onto the assigned materials; the other parts are
 * passed to DressCharacter.
 */
using UnityEngine;

public class NoviPrikazPrijatelja : MonoBehaviour {

	public  Material eyesMat;
	public Material avatarMatTelo;
	public Material avatarMatGlava;	

	public DressCharacter logicDressUp;

	private string pathToResourcesEyes = "Avatar/Eyes/";
	private string pathToResourcesFursGlava = "Avatar/Skinovi/Head/";
	private string pathToResourcesFursTelo = "Avatar/Skinovi/Baby/";

	public GameObject projektor;
	public Material facePaintMat;
	private string pathToResourcesFacePaint = "Avatar/FacePaint/";

	void OnEnable(){

		Debug.Log("Konstante.idPrikazanogPrijatelja: "+Konstante.idPrikazanogPrijatelja);

		for (int i=0;i<FacebookSve.delovi.Length;i++){
			Debug.Log(FacebookSve.delovi[i]);
		}

		// int.Parse throws if a part is not a number, and delovi must hold at least seven entries.
		// Any exception here stops the remaining setters.
		PodesiOci(int.Parse(FacebookSve.delovi[0]));	

		PodesiKrzna(int.Parse(FacebookSve.delovi[1]));	
		
		PodesiKostime(int.Parse(FacebookSve.delovi[2]));	

		PodesiOutFite(int.Parse(FacebookSve.delovi[3]));	

		PodesiNaocare(int.Parse(FacebookSve.delovi[4]));	

		PodesiKapeiKose(int.Parse(FacebookSve.delovi[5]));

		PodesiFacepaint(int.Parse(FacebookSve.delovi[6]));

			
	}

	private void PodesiOci(int arg){
		
		Debug.Log("PodesiOci: "+arg);

		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){
			
			Debug.Log("Ja sam");
			// Slot 0 holds the eyes; "characterActive"+0 forms the key "characterActive0".
			int idItema = PlayerPrefs.GetInt("characterActive"+0,0);
			
			eyesMat.mainTexture = Resources.Load(pathToResourcesEyes+idItema) as Texture2D;
		}else{	
			
			eyesMat.mainTexture = Resources.Load(pathToResourcesEyes+arg) as Texture2D;
		}
	}

	private void PodesiKrzna(int arg){
		
		Debug.Log("PodesiKrzna: "+arg);
		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){

			Debug.Log("PodesiKrzna: SEBE "+FacebookSve.mojFBuserID);
			
			int idItema = PlayerPrefs.GetInt("characterActive"+1,0);
			
			// Fur uses one id for both the body and head textures, loaded from two folders. For
			// example, id 3 loads Avatar/Skinovi/Baby/3 and Avatar/Skinovi/Head/3.
			avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo+idItema) as Texture2D;
			avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava+idItema) as Texture2D;
		}else{	
		
			avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo+arg) as Texture2D;
			avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava+arg) as Texture2D;
		}
	}

	private void PodesiNaocare(int arg){
		
		Debug.Log("PodesiNaocare: "+arg);
		
		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){
			
			
			// Glasses are slot 4, the same index they have in delovi. Costume, outfit and hair use
			// slots 2, 3 and 5 in the same way.
			int idItema = PlayerPrefs.GetInt("characterActive"+4,0);
			
			logicDressUp.PodesiNaocare(idItema);
		}else{	
			
			logicDressUp.PodesiNaocare(arg);
		}
		
	}
	
	private void PodesiKostime(int arg){
		
		Debug.Log("PodesiKostime: "+arg);
		
		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){
			
			
			int idItema = PlayerPrefs.GetInt("characterActive"+2,0);
			
			logicDressUp.PodesiKostime(idItema);
		}else{	
			
			logicDressUp.PodesiKostime(arg);
		}
		
	}

	private void PodesiKapeiKose(int arg){
		
		Debug.Log("PodesiKapeiKose: "+arg);
		
		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){
			
			
			int idItema = PlayerPrefs.GetInt("characterActive"+5,0);
			
			logicDressUp.PodesiKose(idItema);
		}else{	
			
			logicDressUp.PodesiKose(arg);
		}
		
	}
	private void PodesiOutFite(int arg){
		
		Debug.Log("PodesiOutFite: "+arg);
				
		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){
			
			
			int idItema = PlayerPrefs.GetInt("characterActive"+3,0);
			
			logicDressUp.PodesiOutFite(idItema);
		}else{	
			
			logicDressUp.PodesiOutFite(arg);
		}
		
	}

	private void PodesiFacepaint(int arg){
		
		Debug.Log("PodesiFacepaint: "+arg);
		
		if(FacebookSve.mojFBuserID == Konstante.idPrikazanogPrijatelja){
			
			
			int idItema = PlayerPrefs.GetInt("characterActive"+6,0);
			// Face paint id 0 means none: the projector is turned off and the material's texture
			// is left as it was. Any other id loads that texture and turns the projector on.
			if(idItema==0){
				projektor.SetActive(false);
			}else{
				facePaintMat.mainTexture = Resources.Load(pathToResourcesFacePaint+idItema) as Texture2D;
				projektor.SetActive(true);
			}
		}else{	

			if(arg==0){
				projektor.SetActive(false);
			}else{
				facePaintMat.mainTexture = Resources.Load(pathToResourcesFacePaint+arg) as Texture2D;
				projektor.SetActive(true);
			}
		}
		
	}
	
}
