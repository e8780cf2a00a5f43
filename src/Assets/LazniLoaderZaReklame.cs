/*
 * Shows a splash overlay that closes after one tap on its button. OnEnable picks the splash sprite
 * from the shared MedjuScenaLoader.numberForSplash and sets Konstante.dialogActive, which
 * OnDisable clears. Update raycasts through hudCamera on press and again on release. A click
 * counts only when both hits name the same object, and the pressed object's Animator bool is set
 * in between. KlikNaTapToContinue runs once, notifies a Komunikacija object if one exists, and
 * deactivates this object one second later.
 */
using UnityEngine;
using System.Collections;

public class LazniLoaderZaReklame : MonoBehaviour {

	public Camera hudCamera;

	private string rez = string.Empty;
	/// <summary>
	/// Guards KlikNaTapToContinue so that repeated taps during the one-second delay neither notify
	/// again nor start a second coroutine.
	/// </summary>
	private bool jednomPozovi=true;

	private string pom = string.Empty;

	void OnEnable(){

		transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Splash/"+MedjuScenaLoader.numberForSplash);
		Resources.UnloadUnusedAssets();
		Konstante.dialogActive = true;
	}

	void OnDisable(){
		
		Konstante.dialogActive = false;

	}

	public void KlikNaTapToContinue(){

		if (jednomPozovi) {

			jednomPozovi=false;
			Debug.Log("KlikNaTapToContinue");

			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().Reklame("TapToContinue");
			}
			StartCoroutine("UgasiLazniLoader");

		} else {

		}
	}

	IEnumerator UgasiLazniLoader(){

		yield return new WaitForSeconds(1.0f);
		gameObject.SetActive(false);

	}

	void Update () { 

			if(Input.GetMouseButtonDown(0) ){

				rez=RaycastFunct (Input.mousePosition);

				if(rez!=string.Empty){
					
					AnimacijaDugmeta(rez, 0);
				}
				
			}else if(Input.GetMouseButtonUp(0)){

				// Release is handled only if the press hit something. Comparing with the stored
				// press name means dragging off the button cancels the click, but the pressed
				// animation is reset either way.
				if(rez!=string.Empty){

					string rezUp =RaycastFunct (Input.mousePosition);

					if(rez == rezUp){

						// proveravamo koji je tacno
						
						if (rez=="LazniLoaderDugme"){
							KlikNaTapToContinue();
						}
					}
					AnimacijaDugmeta(rez, 1);
				}
			}
		
	}
	

	void AnimacijaDugmeta(string arg, int on)
	{
				if (on==0) {
						pom = arg;

						if (GameObject.Find (pom) != null) {
							if (GameObject.Find (pom).GetComponent<Animator> () != null) {
								GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
							}
						}
				} else {
						if (GameObject.Find (pom) != null) {
							if (GameObject.Find (pom).GetComponent<Animator> () != null) {
								GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
							}
						}
			}
	}
	//Funkcija za GUI  koji se nalazi na 2d Kameri
	string RaycastFunct (Vector3 tach)
	{

		RaycastHit hit;
		// The ray is cast from the screen point pushed 4.71 units forward and reaches at most 30
		// units. A miss returns an empty string, which callers treat as nothing pressed.
		Ray hudRay = hudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast (hudRay, out hit, 30.0f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
		
	}


	}
