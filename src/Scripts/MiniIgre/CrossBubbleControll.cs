/*
 * Handles taps on 2D interface objects seen by HudCamera. A press raycasts and starts the pressed
 * animation, and a release counts as a click only when it hits the same object. A click on
 * closeBubbleDugme calls both bubble-closing methods on kontrolaProtoka.
 */
using UnityEngine;

public class CrossBubbleControll : MonoBehaviour {
	
	public Camera HudCamera;
	
	string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	
	string pom = string.Empty;
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
			
		}else if(Input.GetMouseButtonUp(0)){
			// This local pom hides the field pom that AnimacijaDugmeta uses. An empty press name
			// equals an empty release, so a tap on nothing reaches KlikNa2DObjekat with an empty
			// string, which matches no button.
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pom){
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}	
		
		
	}
	
	
	void KlikNa2DObjekat(string imeObjekta){
		
		
		Debug.Log("Klikce na: "+imeObjekta);
		
		if(imeObjekta == "closeBubbleDugme"){
			kontrolaProtoka.UgasiSveBubblove();
			kontrolaProtoka.UgasiSveBubbloveZaSpavacu();
		}
		
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on==0) {
			pom = arg;
			
			if (GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{
			// Release resets the animation of the object stored at press time, not the one under
			// the finger.
			if (GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	//Funkcija za GUI tj interfejse koji se nalazi na 2d Kameri
	string RaycastFunct2DCamera (Vector3 tach){
		
		RaycastHit hit;
		Ray hudRay = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast (hudRay, out hit, 30.0f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
		
	}
	
	
}
