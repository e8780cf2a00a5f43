/*
 * Holds the single FacebookSve instance and works on the friend records in Konstante.listaSkorova.
 * NapuniListu appends records, and PodesiPoljaZaPrikazPrijatelja rebuilds the friend list UI from
 * them. Lookups return a friend's level, name, split dress-up data and like counts. Most login,
 * invite and request entry points have empty bodies. The private appearance setters apply an index
 * to the eye or fur material or to DressCharacter; on the player's own profile they read the index
 * from a PlayerPrefs characterActive slot instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

using Firebase.Database;
using Firebase;

public class FacebookSve : MonoBehaviour {
	// facebook
	private string fbname = string.Empty;
	static public string[] delovi;
	public CoinsKontroler kontrolaNovcica;
	public static FacebookSve facebooksve;
	public static string mojFBuserID = string.Empty;
	
	private static readonly List<string> publishPermissions = new List<string>() { "publish_actions" };

	public Transform facebookHolder;
	[HideInInspector]
	public int brojacFBPrijatelja;

	public Transform inviteScrollDugme;

	[HideInInspector]
	public Text mojBrojLevelaFBText;

	public Material eyesMat;
	public Material avatarMatTelo;

	private string pathToResourcesEyes = "Avatar/Oci/";
	private string pathToResourcesFursTelo = "Avatar/Skinovi/Telo/";

	// >>> LIKES DISLIKES
	public TextMesh brojLajkovaText;
	public TextMesh brojDislajkovaText;

	public static string likesPrijatelja = string.Empty;
	public static string dislikesPrijatelja = string.Empty;
	// >>>

	public DressCharacter logicDressUp;

	/// <summary>
	/// The first instance becomes facebooksve; any later one destroys its whole GameObject.
	/// </summary>
	void Awake(){
		if(facebooksve == null){
			facebooksve = this;
		}
		else{
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	}

	public void CallFBLogin()
	{
	}
	
	public void CallFBLogout()
	{

	}

	public void NotifikacijaLajka(string idPrijateljaLike){

	}

	public void InviteFriends(){
		
	}

	private void OnInitComplete()
	{
	}
	
	private void OnHideUnity(bool isGameShown){
		
	}
	
	void GetUserName(){
     
	}
	
	private void GetPicture(string id)
	{
	}

	public void GetScores()
	{
	}

	public void GetAppRequests(){
	}

	public void DeleteAppRequest(string idZaBrisanje){
	}

	/// <summary>
	/// Appends without checking for an existing id, so a repeated id adds a second record; the
	/// lookups below return the first match.
	/// </summary>
	public void NapuniListu(string id, string data, string likes, string dislikes, string level)
	{
		Konstante.PodaciSaFirebase dodajStruct = new Konstante.PodaciSaFirebase();

		dodajStruct.id = id;
		dodajStruct.data = data;
		dodajStruct.likes = likes;
		dodajStruct.dislikes = dislikes;
		dodajStruct.level = level;
        Konstante.listaSkorova.Add(dodajStruct);
    }

	public void PosaljiNaFirebaseDresspUpPodatke(string arg){
		Debug.Log("PosaljiNaFirebaseDresspUpPodatke: " + arg);
	}

	public void PodesiPoljaZaPrikazPrijatelja(){

		// Detaching the invite button first keeps it out of the destroy loop.
		inviteScrollDugme.parent = null;
		int pom = facebookHolder.childCount;
		for(int i = 0; i < pom; i++){
			// DestroyImmediate removes the child at once, so GetChild(0) gives the next child on
			// each pass. childCount was read beforehand because it shrinks.
			DestroyImmediate(facebookHolder.GetChild(0).gameObject);
		}

        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            // Rows are added in list order, so child i matches listaSkorova[i] in the level loop
            // below.
            GameObject pomObj = Instantiate(Resources.Load("FacebookPolje/FacebookAvatar") as GameObject);
            pomObj.transform.parent = facebookHolder;
            pomObj.GetComponent<RectTransform>().localScale = Vector3.one;


            // >>> podesavanje imena
            string prijIme = PlayerPrefs.GetString("imenaPrijatelja" + Konstante.listaSkorova[i].id.ToString(), string.Empty);
            pomObj.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = prijIme.ToString();
            // <<<

            string fbId = PlayerPrefs.GetString("idPrijatelja" + Konstante.listaSkorova[i].id.ToString(), string.Empty);
            // FacebookEkran strips this DugmeFacebook prefix with Substring(13) to get the id
            // back.
            pomObj.transform.GetChild(0).gameObject.name = "DugmeFacebook" + fbId.ToString();


            // prikazi sliku dokucene sa facebooka od tog igraca
            Image avatarImage = pomObj.transform.GetChild(2).GetChild(0).GetComponent<Image>();
            byte[] bytes;

            string imeFajla = Application.persistentDataPath + "/SlikeSaFacebooka/" + Konstante.listaSkorova[i].id.ToString() + ".png";

            if (File.Exists(imeFajla))
            {
                bytes = File.ReadAllBytes(imeFajla);

                Texture2D faceTexture = new Texture2D(120, 120);
                faceTexture.LoadImage(bytes);

                // The pivot is the lower-left corner here, unlike the centered pivot on the
                // profile screen.
                avatarImage.sprite = Sprite.Create(faceTexture, new Rect(0, 0, 120, 120), new Vector2(0.0f, 0.0f));
                avatarImage.enabled = true;
            }
        }

        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (Konstante.listaSkorova[i].id != mojFBuserID)
            {
                // Gets the id back from the button name and looks up that friend's level.
                string pomName = facebookHolder.GetChild(i).GetChild(0).gameObject.name.Substring(13);
                facebookHolder.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>().text = VratiLevelPrijatelja(pomName).ToString();
            }
            else
            {
                facebookHolder.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>().text = Konstante.level.ToString();
                // Keeps a reference to the player's own level text.
                mojBrojLevelaFBText = facebookHolder.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>();
            }
        }

        inviteScrollDugme.parent = null;
		// Reattaching makes the invite button the last child, after all friend rows.
		inviteScrollDugme.parent = facebookHolder;
	}

	public void PodesiLevelePrijatelja(){
        Debug.Log("Lista Skorova: " + Konstante.listaSkorova.Count);
        Debug.Log("facebookHolder: " + facebookHolder.childCount);

		PodesiPoljaZaPrikazPrijatelja();
	}

	/// <summary>
	/// The first matching record wins; an unknown id gives 1.
	/// </summary>
	public string VratiLevelPrijatelja(string fbId){
		for(int i = 0; i < Konstante.listaSkorova.Count; i++){
			if(fbId == Konstante.listaSkorova[i].id){
				return( Konstante.listaSkorova[i].level );
			}
		}

		return "1";
	}
	
	/// <summary>
	/// The name is read from PlayerPrefs under imenaPrijatelja plus the id, not from the record; an
	/// id not in the list gives NAME.
	/// </summary>
	public string VratiImePrijatelja(string fbId){
		for(int i = 0; i < Konstante.listaSkorova.Count; i++){
			if(fbId == Konstante.listaSkorova[i].id){
				return( PlayerPrefs.GetString("imenaPrijatelja" + Konstante.listaSkorova[i].id.ToString() ) );
			}
		}
		
		return "NAME";
	}

	// >>> podesavanje stanja modela na osnovu id prijatelja
	public void VratiSamoImeIgraca(){

	}
	
	/// <summary>
	/// Only the first record with this id is used. With no match, delovi and the like counts keep
	/// the previous friend's values.
	/// </summary>
	public void PodesiStanjeModelaZaFbId(string id){
		for(int i = 0; i < Konstante.listaSkorova.Count; i++){
			if(Konstante.listaSkorova[i].id == id){
				Dekodiranje(Konstante.listaSkorova[i].data);
				PodesiLajkovePrijatelja(Konstante.listaSkorova[i].likes, Konstante.listaSkorova[i].dislikes);
				break;
			}
		}
	}

	// dekodiranje skora koji vraca od prijatelja
	void Dekodiranje(string arg){
		Debug.Log("Dekodiranje sa Firebase: " + arg);
		// StringSplitOptions.None keeps empty parts; for example, a#b##c gives four entries with
		// an empty third one.
		delovi = arg.Split(new string[] { "#" }, StringSplitOptions.None);
		Debug.Log("splitovao");
	}

	private void PodesiLajkovePrijatelja(string likes, string dislikes){
		Debug.Log("PodesiLajkovePrijatelja: " + likes + "____" + dislikes);
		likesPrijatelja = likes;
		dislikesPrijatelja = dislikes;
	}

	/// <summary>
	/// The own profile uses slot 0, other profiles use arg; either index picks the texture under
	/// Avatar/Oci/.
	/// </summary>
	private void PodesiOci(int arg){
		if(mojFBuserID == Konstante.idPrikazanogPrijatelja){
			Debug.Log("Ja sam");

			int pomPod = PlayerPrefs.GetInt("characterActive"+0, 0);

			eyesMat.mainTexture = Resources.Load(pathToResourcesEyes+pomPod.ToString()) as Texture2D;
		}
		else{
			eyesMat.mainTexture = Resources.Load(pathToResourcesEyes+arg.ToString()) as Texture2D;
		}
	}

	/// <summary>
	/// The own profile reads slot 1 for the body fur texture.
	/// </summary>
	private void PodesiKrzna(int arg){
		if(mojFBuserID == Konstante.idPrikazanogPrijatelja){
			int pomPod = PlayerPrefs.GetInt("characterActive"+1, 0);
			avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo+pomPod.ToString()) as Texture2D;
		}
		else{
			avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo+arg.ToString()) as Texture2D;
		}
	}

	/// <summary>
	/// Slot 4 is used for glasses, handed to DressCharacter.
	/// </summary>
	private void PodesiNaocare(int arg){
		if(mojFBuserID == Konstante.idPrikazanogPrijatelja){
			int pomPod = PlayerPrefs.GetInt("characterActive"+4, 0);
			logicDressUp.PodesiNaocare(pomPod);
		}
		else{
			logicDressUp.PodesiNaocare(arg);
		}
	}
	
	/// <summary>
	/// Slot 2 is used for costumes.
	/// </summary>
	private void PodesiKostime(int arg){
		if(mojFBuserID == Konstante.idPrikazanogPrijatelja){
			int pomPod = PlayerPrefs.GetInt("characterActive"+2, 0);
			logicDressUp.PodesiKostime(pomPod);
		}
		else{
			logicDressUp.PodesiKostime(arg);
		}
	}
	
	/// <summary>
	/// Slot 5 goes to PodesiKose.
	/// </summary>
	private void PodesiKapeiKose(int arg){
		if(mojFBuserID == Konstante.idPrikazanogPrijatelja){
			int pomPod = PlayerPrefs.GetInt("characterActive"+5, 0);
			logicDressUp.PodesiKose(pomPod);
		}
		else{
			logicDressUp.PodesiKose(arg);
		}
	}

	/// <summary>
	/// Slot 3 is used for outfits.
	/// </summary>
	private void PodesiOutFite(int arg){
		if(mojFBuserID == Konstante.idPrikazanogPrijatelja){
			int pomPod = PlayerPrefs.GetInt("characterActive"+3, 0);
			logicDressUp.PodesiOutFite(pomPod);
		}
		else{
			logicDressUp.PodesiOutFite(arg);
		}
	}

	public bool DaLiSamLogovanNaFacebook(){
		return false;
	}
}
