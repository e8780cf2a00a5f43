/*
 * Runs a modal login prompt on the HUD. While it is enabled, Konstante.dialogActive stays raised.
 * Each frame, Escape and mouse input become actions. A press remembers the object hit by a ray
 * from HudCamera and plays its pressed animation. A release counts as a click only if the same
 * object is hit again. Clicking LogInButton starts the Facebook login through the FacebookSve
 * singleton, while the x button only closes the dialogs.
 */
using UnityEngine;

public class FaceLogInDijalog : MonoBehaviour {
	private string pom = string.Empty;
	public Camera HudCamera;
	private string rez2dKamera;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		Konstante.dialogActive = true;
	}
	
	void OnDisable(){
		Konstante.dialogActive = false;
	}
	
	// Update is called once per frame
	void Update () {

		// When Konstante.Chartboost is set, Escape sends SkloniChartboost to the Komunikacija
		// object; otherwise it closes every dialog.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
				    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				kontrolaProtoka.UgasiSveDijaloge();
			}
		}

		if(Input.GetMouseButtonDown (0)){
			rez2dKamera = RaycastFunct2DCamera( Input.mousePosition );
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp (0)){
			string rezKamera = RaycastFunct2DCamera( Input.mousePosition );
			// Dragging off a button and releasing elsewhere runs no click; it only resets the
			// pressed animation.
			if(rez2dKamera == rezKamera){
				KlikNa2DObjekat(rezKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "LogInButton"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if(FacebookSve.facebooksve != null){
				FacebookSve.facebooksve.CallFBLogin();
			}
			// Dialogs close whether or not the FacebookSve instance exists.
			kontrolaProtoka.UgasiSveDijaloge();
		}
		else if(imeObjekta == "xDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}

	/// <summary>
	/// With on equal to 0, the pressed flag is set on the object named arg and the name is kept in
	/// pom. Any other value clears the flag on the object named in pom, so a release resets the
	/// pressed object, not the one under the pointer.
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

	/// <summary>
	/// Casts from HudCamera through the screen point, up to 30 units. Returns the hit object's
	/// name, or an empty string when nothing is hit.
	/// </summary>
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
}
