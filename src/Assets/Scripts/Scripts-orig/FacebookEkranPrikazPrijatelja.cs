/*
 * Shows one friend's profile for the id in Konstante.idPrikazanogPrijatelja: picture, name, level,
 * and like and dislike counts. The player can vote and collect coins there. OnEnable reads saved
 * PlayerPrefs times to decide whether voting and coin collecting are open, each once per 24 hours
 * per friend; both are closed on the player's own profile. Update handles Escape, dragging the
 * background to spin the model, and button clicks using the press-and-release-on-one-object test.
 * A vote updates the on-screen text, the matching Konstante.listaSkorova entries and FacebookSve's
 * static counts, and raises promenioBrojLajkaPrijatelja.
 */
using UnityEngine;
using System;
using System.IO;
using UnityEngine.UI;

public class FacebookEkranPrikazPrijatelja : MonoBehaviour {
	private string pom = string.Empty;
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public CoinsKontroler kontrolaNovcica;
	public GameObject novciciZaSakupljanje;
	private bool ugasiKlik;
	private bool ugasiNovice;

	/// <summary>
	/// Raised by any like or dislike; this class never lowers it.
	/// </summary>
	public static bool promenioBrojLajkaPrijatelja = false;

	public static bool izDressUp = false;

	public GameObject loader;

	// >>> ROTACIJA
	private bool poceoRotate;
	private Vector3 pocetnaPozMis;
	public Transform rotateTransform;
	private float pocetnaRotacija;
	// >>>

	// >>> LAJK DISLAJK, IME I LEVEL
	public TextMesh brojLajkovaText;
	public TextMesh brojDislajkovaText;

	public GameObject dugmeLikeNekativno;

	public GameObject slikaPrikazanog;
	public Text levelPrikazanog;
	public Text imePrikazanog;
	// >>>

	void OnEnable(){
		// These counts come from the statics that FacebookSve.PodesiStanjeModelaZaFbId filled for
		// this friend.
		brojLajkovaText.text = FacebookSve.likesPrijatelja;
		brojDislajkovaText.text = FacebookSve.dislikesPrijatelja;

		if(Konstante.idPrikazanogPrijatelja == FacebookSve.mojFBuserID){
			ugasiKlik = true;
			ugasiNovice = true;
		}
		else{
			// Like and dislike share the vremeZadnjeLajka key, so one vote of either kind starts
			// the wait. The time is stored as DateTime.ToBinary text. The now-value fallback in
			// GetString is not reached, because HasKey was checked first.
			if(PlayerPrefs.HasKey("vremeZadnjeLajka"+Konstante.idPrikazanogPrijatelja.ToString())){
				DateTime trenutnoVreme = DateTime.Now;
				long temp = Convert.ToInt64(PlayerPrefs.GetString("vremeZadnjeLajka"+Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()));
				DateTime staroVreme = DateTime.FromBinary(temp);
				TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);
				// Whole hours are truncated. For example, 23.9 hours gives 23 and stays locked,
				// while 24.0 gives 24 and unlocks because 24 > 23. A clock set back gives a
				// negative count and stays locked.
				int sati = (int)razlika.TotalHours;
				
				int limit = 23;
				
				if(sati > limit){
					ugasiKlik = false;
				}
				else{
					ugasiKlik = true;
				}
			}
			else{
				// With no saved time, voting is open.
				ugasiKlik = false;
			}
			
			// Coins follow the same 24-hour rule under their own key.
			if(PlayerPrefs.HasKey("vremeZadnjegUzimanjaNovcica"+Konstante.idPrikazanogPrijatelja.ToString())){
				DateTime trenutnoVreme = DateTime.Now;
				long temp = Convert.ToInt64(PlayerPrefs.GetString("vremeZadnjegUzimanjaNovcica"+Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()));
				DateTime staroVreme = DateTime.FromBinary(temp);
				TimeSpan razlika = trenutnoVreme.Subtract(staroVreme);
				int sati = (int)razlika.TotalHours;
				
				int limit = 23;
				
				if(sati > limit){
					ugasiNovice = false;
				}
				else{
					ugasiNovice = true;
				}
			}
			else{
				ugasiNovice = false;
			}
		}

		if(ugasiNovice){
			novciciZaSakupljanje.SetActive(false);
		}
		else{
			novciciZaSakupljanje.SetActive(true);
		}

		PodesiDugmice();
		PodesiSlikuiLevel();
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
				    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				// Escape does what the close button does: it activates loader.
				loader.SetActive(true);
			}
		}

		// rotacija
		if(Input.GetMouseButtonDown (0) ){
			rez2dKamera = RaycastFunct2DCamera( Input.mousePosition );
			AnimacijaDugmeta(rez2dKamera,0);

			Debug.Log(rez2dKamera);

			// Only a press on PozadinaCol starts rotation. The start pointer position and y angle
			// are saved so the drag is measured from them.
			if(rez2dKamera == "PozadinaCol"){
				pocetnaPozMis = Input.mousePosition;
				pocetnaRotacija = rotateTransform.localEulerAngles.y;
				poceoRotate = true;
			}
		}
		else if(Input.GetMouseButtonUp(0)){
			// Rotation stops before the click test, so the model never keeps spinning after
			// release.
			poceoRotate = false; // rotacija na touch stopirana
			string rezKamera = RaycastFunct2DCamera( Input.mousePosition );
			if(rez2dKamera == rezKamera){
				KlikNa2DObjekat(rezKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}


		if(poceoRotate){
			Vector3 temp = rotateTransform.localEulerAngles;
			// The y angle turns one degree per pixel of horizontal drag, opposite in sign; for
			// example, starting at 180 and moving 40 pixels right gives 140.
			rotateTransform.localEulerAngles = new Vector3(temp.x, pocetnaRotacija - (Input.mousePosition.x - pocetnaPozMis.x) , temp.z);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		// The sound plays for every click that reaches here, even one on a locked button or an
		// unnamed target.
		if(kojiZvuk != null){
			 kojiZvuk.PustiZvukInterface(0);
		}

		if(imeObjekta == "CloseDuggme"){
			loader.SetActive(true);
		}
		else if(imeObjekta == "LikeDugme"){
			// A locked vote does nothing beyond the sound.
			if(!ugasiKlik){
				Lajkovao();
			}
		}
		else if(imeObjekta == "DislikeDugme"){
			if(!ugasiKlik){
				Dislajkovao();
			}
		}
		else if(imeObjekta == "PokupiNovciceDugme"){
			if(!ugasiNovice){
				PokupiNovcice();
			}
		}
	}

	private void PokupiNovcice(){
		// Saving the time first starts this friend's 24-hour coin wait.
		PlayerPrefs.SetString("vremeZadnjegUzimanjaNovcica"+Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()  );

		// The int overload excludes the upper bound, so the reward is 5 to 14 coins.
		int coin = UnityEngine.Random.Range(5,15);
		Konstante.coinsShop = true;
		kontrolaNovcica.PovecajBrojKoina(coin);
		ugasiNovice = true;
		novciciZaSakupljanje.SetActive(false);
	}

	// >>> LAJK I DISLAJK
	private void Lajkovao(){
		// Stamps the shared vote time, which closes both like and dislike until 24 hours pass.
		PlayerPrefs.SetString("vremeZadnjeLajka"+Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()  );

		// The displayed text is the source of the count, so it must hold an integer or int.Parse
		// throws.
		int pomLike = int.Parse(brojLajkovaText.text);
		int pomDislike = int.Parse(brojDislajkovaText.text);
		pomLike++;
		brojLajkovaText.text = pomLike.ToString();
		// Every entry with this id is updated, not just the first one.
		for(int i = 0; i < Konstante.listaSkorova.Count; i++){
			if(Konstante.listaSkorova[i].id == Konstante.idPrikazanogPrijatelja){
				Konstante.listaSkorova[i].likes = pomLike.ToString();
			}
		}
		// azuriranje
		FacebookSve.likesPrijatelja = brojLajkovaText.text;
		ugasiKlik = true;
		PodesiDugmice();

		promenioBrojLajkaPrijatelja = true;
	}

	private void Dislajkovao(){
		// Same shared vote stamp as in Lajkovao.
		PlayerPrefs.SetString("vremeZadnjeLajka"+Konstante.idPrikazanogPrijatelja.ToString(), DateTime.Now.ToBinary().ToString()  );

		int pomLike = int.Parse(brojLajkovaText.text);
		int pomDislike = int.Parse(brojDislajkovaText.text);

		pomDislike++;

		brojDislajkovaText.text = pomDislike.ToString();
		for(int i = 0; i < Konstante.listaSkorova.Count; i++){
			if(Konstante.listaSkorova[i].id == Konstante.idPrikazanogPrijatelja){
				Konstante.listaSkorova[i].dislikes = pomDislike.ToString();
			}
		}
		// azuriranje
		FacebookSve.dislikesPrijatelja = brojDislajkovaText.text;
		ugasiKlik = true;
		PodesiDugmice();

		promenioBrojLajkaPrijatelja = true;
	}
	// >>>

	private void PodesiDugmice(){
		// dugmeLikeNekativno is shown exactly while voting is locked.
		dugmeLikeNekativno.SetActive(ugasiKlik);
	}

	void PodesiSlikuiLevel(){
		// prikazi sliku dokucene sa facebooka od tog igraca
		byte[] bytes;
		
		// The picture is cached at persistentDataPath/SlikeSaFacebooka/<id>.png; if the file is
		// missing, the current sprite is left as it is.
		string imeFajla = Application.persistentDataPath + "/SlikeSaFacebooka/" + Konstante.idPrikazanogPrijatelja.ToString() + ".png";
		
		Debug.Log("prikazuje prijatelja: " + Konstante.idPrikazanogPrijatelja);
		
		if(File.Exists(imeFajla)){
			bytes = File.ReadAllBytes(imeFajla);
			
			Texture2D faceTexture = new Texture2D( 120, 120);
			faceTexture.LoadImage(bytes);
			
			// The sprite covers 120 by 120 pixels with a centered pivot.
			slikaPrikazanog.GetComponent<SpriteRenderer>().sprite = Sprite.Create(faceTexture, new Rect(0, 0, 120, 120) , new Vector2(0.5f,0.5f) );
			slikaPrikazanog.GetComponent<SpriteRenderer>().enabled = true;
		}

		// On the player's own profile the level comes from Konstante.level. A friend's level comes
		// from listaSkorova, or is 1 when the id is not listed.
		if(Konstante.idPrikazanogPrijatelja == FacebookSve.mojFBuserID){
			imePrikazanog.text = FacebookSve.facebooksve.VratiImePrijatelja(Konstante.idPrikazanogPrijatelja);
			levelPrikazanog.text = Konstante.level.ToString();
		}
		else{
			imePrikazanog.text = FacebookSve.facebooksve.VratiImePrijatelja(Konstante.idPrikazanogPrijatelja);
			levelPrikazanog.text = FacebookSve.facebooksve.VratiLevelPrijatelja(Konstante.idPrikazanogPrijatelja);
		}
	}

	/// <summary>
	/// Same pressed-flag handling as the other screens: pom holds the pressed name until release.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		// ukljuci animaciju
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true );
			}
		}
		else{ // ukljuci animaciju
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false );
			}
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f) );
		if( Physics.Raycast(ray, out hit, 30) ){
			return( hit.transform.name );
		}
		else{
			return( string.Empty );
		}
	}

	private string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f) );
		if( Physics.Raycast(ray, out hit, 30) ){
			return( hit.transform.name );
		}
		else{
			return( string.Empty );
		}
	}
}
