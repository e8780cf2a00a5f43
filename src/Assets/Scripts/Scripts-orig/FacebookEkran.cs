/*
 * Runs the friends drawer. PrikaziEkran and ZatvoriEkran set drawerAnim's param (1 opens, 2
 * closes) and keep prikazanEkran and Konstante.drawerActive in step. Update uses the same
 * press-and-release-on-one-object click test as the other HUD screens. It also ignores releases
 * while AktivanSlajder reports the list sliding. A friend button click sets the shown friend's id,
 * loads that friend's data through FacebookSve, switches to the friend view and closes the drawer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FacebookEkran : MonoBehaviour {
	private string pom = string.Empty;
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Animator drawerAnim;

	private bool prikazanEkran;

	// >>> SCROLLANJE
	public ScrollRect scroll;
	private bool aktivanSlajder;
	// >>>

	// Use this for initialization
	void Start () {
	
	}

	public void PrikaziEkran(){
		prikazanEkran = true;
		drawerAnim.SetInteger("param", 1);
		aktivanSlajder = false;
		Konstante.drawerActive = true;
	}

	public void ZatvoriEkran(){
		GameObject.Find("AnimationKontroler").SendMessage("PustiIdle", "fbClose");
		prikazanEkran = false;
		Konstante.drawerActive = false;
		drawerAnim.SetInteger("param", 2);
	}

	/// <summary>
	/// Passing true blocks clicks at once. Passing false unblocks only after OdblokirajKlik waits
	/// 0.1 s, so a release soon after sliding stops is still ignored. Stopping the coroutine first
	/// leaves just one pending unblock.
	/// </summary>
	public void AktivanSlajder(bool arg){
		if(arg){
			aktivanSlajder = arg;
		}
		else{
			StopCoroutine("OdblokirajKlik");
			StartCoroutine("OdblokirajKlik");
		}
	}
	
	IEnumerator OdblokirajKlik(){
		yield return new WaitForSeconds(0.1f);
		aktivanSlajder = false;
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
				    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				// Escape closes the drawer only while it is shown.
				if(prikazanEkran){
					ZatvoriEkran();
				}
			}
		}

		if( Input.GetMouseButtonDown (0) ){
			rez2dKamera = RaycastFunct2DCamera( Input.mousePosition );
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if( Input.GetMouseButtonUp (0) ){
			string rezKamera = RaycastFunct2DCamera( Input.mousePosition );
			if(rez2dKamera == rezKamera && !aktivanSlajder){
				KlikNa2DObjekat(rezKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xButtonFacebook" || imeObjekta == "IspredGlavneKamereFB"){
			ZatvoriEkran();
		}
		else if(imeObjekta.Contains("DugmeFacebook")){
			// Strips the 13-character DugmeFacebook prefix that
			// FacebookSve.PodesiPoljaZaPrikazPrijatelja gives each friend button; for example,
			// DugmeFacebook12345 gives 12345.
			string pom = imeObjekta.Substring(13);
			Konstante.idPrikazanogPrijatelja = pom;
			// Runs before the view switch. This way FacebookSve.likesPrijatelja and
			// dislikesPrijatelja, which FacebookEkranPrikazPrijatelja.OnEnable reads, already hold
			// this friend's values.
			FacebookSve.facebooksve.PodesiStanjeModelaZaFbId(pom);
			kontrolaProtoka.UpaliFacebookEkranPrikazModela();
			ZatvoriEkran();
		}
		else if(imeObjekta == "DugmeInvite"){
			Debug.Log("pozovi invite");
			FacebookSve.facebooksve.InviteFriends();
		}
		else if(imeObjekta == "StrelicaFriendsGoreDugme"){
			// The arrows shift the list content by 100 units: up lowers anchoredPosition.y, down
			// raises it.
			scroll.content.anchoredPosition = new Vector2( scroll.content.anchoredPosition.x , scroll.content.anchoredPosition.y -100 );
		}
		else if(imeObjekta == "StrelicaFriendsDoleDugme"){
			scroll.content.anchoredPosition = new Vector2( scroll.content.anchoredPosition.x , scroll.content.anchoredPosition.y +100 );
		}
	}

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

	/// <summary>
	/// Same ray test as RaycastFunct2DCamera, also cast from HudCamera.
	/// </summary>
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
