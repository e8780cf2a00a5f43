/*
 * Places, scales and rotates the character model for each room and model size, reading values from
 * inspector arrays at index size minus one, where the size comes from the PlayerPrefs key
 * velicinaModela. Room setters store a room code in kojaSoba (0 to 3, 4 for level-up, which reuses
 * the living-room values, and 100 for dress-up), so Update can reapply the current room when the
 * slider changes velModela. LerpujVelicinuModela reads a target scale for the saved size, resets
 * the model to a start size and lets Update ease toward the target. The teeth, toilet, newspaper
 * and shower poses use their own arrays and leave kojaSoba unchanged.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PodesavanjeModela : MonoBehaviour {


	public Transform pozicijaModela;
	public Transform rotacijaModela;
	public Transform velicinaModela;

	int kojaSoba;

	/// <summary>
	/// Each array is indexed by size minus one, so it needs an entry for every size that can be
	/// stored, up to 6 through the slider range.
	/// </summary>
	public ModelPositions[] dressUpPodesavanja;
	public ModelPositions[] dnevnaPodesavanja;
	public ModelPositions[] kuhinjaPodesavanja;
	public ModelPositions[] kupatiloPodesavanja;
	public ModelPositions[] spavacaPodesavanja;
	public ModelPositions[] pishanjePodesavanja;
	public ModelPositions[] sranjePodesavanja;
	public ModelPositions[] posleNuzdePodesavanja;
	public ModelPositions[] tushiranjePodesavanja;
	public ModelPositions pranjeZubaPodesavanja;

	[Range(1,6)]
	public int velModela=1;
	/// <summary>
	/// Starts equal to the default velModela, so Update only applies a size once velModela differs
	/// from the last applied value.
	/// </summary>
	int prethodnaVelicina=1;
	Vector3 pocSkala;
	Vector3 finalnaSkala;
	bool podesiVelicinu;

	public Slider slider;

	void Awake(){

	}


	// Use this for initialization
	void Start () {
		slider.value = (float)velModela;

	}
	
	/// <summary>
	/// Applies the saved size only to read its scale, then applies the start size. For example,
	/// with pocetna 2 and saved size 3 the model shows the size 2 scale and Update eases it toward
	/// the size 3 scale.
	/// </summary>
	public void LerpujVelicinuModela (int pocetna) {
		int leftscael = pocetna;
		int rightscale= PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiVelicinuModela (kojaSoba, rightscale);
		finalnaSkala = velicinaModela.localScale;
		PodesiVelicinuModela (kojaSoba, leftscael);
		podesiVelicinu = true;
	}


	// Update is called once per frame
	void Update () {

		if (podesiVelicinu) {
			// Lerp with t = deltaTime*10 covers a fixed share of the remaining gap each frame.
			// Only the x axis is compared, and the easing stops once it is within 0.001.
			if(Mathf.Abs(velicinaModela.localScale.x-finalnaSkala.x)>0.001f) {
				velicinaModela.localScale= Vector3.Lerp(velicinaModela.localScale, finalnaSkala, Time.deltaTime*10.0f);

			}
			else {
				podesiVelicinu=false;
			}
		}

		if (velModela != prethodnaVelicina) {
			prethodnaVelicina = velModela;
			// The size is saved first because every room setter reads it back from PlayerPrefs.
			PodesiVelicinu ();
			PodesiModelRucno ();
		}
	}
	public void SliderPromenjen()
	{
		// The cast truncates, so a fractional slider value is rounded down.
		velModela = (int)slider.value;
	}

	void PodesiVelicinu(){
		PlayerPrefs.SetInt ("velicinaModela", velModela);

	}





	void PodesiModelRucno(){
		
		// Any room code other than 0 to 4 and 100 leaves the model untouched.
		if (kojaSoba == 0) {
			PodesiModel ();
		} else if (kojaSoba == 1) {
			PodesiModelKuhinja ();
		} else if (kojaSoba == 2) {
			PodesiModelKupatilo ();
		} else if (kojaSoba == 3) {
			PodesiModelSpavaca ();
		} else if (kojaSoba == 4) {
			PodesiModelZaLevelUp();
		}else if (kojaSoba == 100) {
			PodesiModelDressUp();
		}


	}




	public void PodesiModelDressUp(){
		kojaSoba = 100;
		pozicijaModela.localPosition = new Vector3 (0f, -1.150f, 0.93f);
		int tempModel=PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiPozicijuModela (100, tempModel);
		PodesiVelicinuModela (100, tempModel);
		PodesiRotacijuModela (100, tempModel);


	}







	public void PodesiModel(){
		kojaSoba = 0;
		int tempModel=PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiPozicijuModela (0, tempModel);
		PodesiVelicinuModela (0, tempModel);
		PodesiRotacijuModela (0, tempModel);


	}

	public void PodesiModelKuhinja(){
		kojaSoba = 1;
		int tempModel=PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiPozicijuModela (1, tempModel);
		PodesiVelicinuModela (1, tempModel);
		PodesiRotacijuModela (1, tempModel);

	}

	public void PodesiModelKupatilo(){
		kojaSoba = 2;
		int tempModel=PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiPozicijuModela (2, tempModel);
		PodesiVelicinuModela (2, tempModel);
		PodesiRotacijuModela (2, tempModel);

	}

	public void PodesiModelSpavaca(){
		kojaSoba = 3;
		int tempModel=PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiPozicijuModela (3, tempModel);
		PodesiVelicinuModela (3, tempModel);
		PodesiRotacijuModela (3, tempModel);

	}

	public void PodesiModelZaLevelUp(){
		kojaSoba = 4;
		int tempModel=PlayerPrefs.GetInt ("velicinaModela", 1);
		PodesiPozicijuModela (0, tempModel);//mada je levelup van sobe ali koristice sobu
		PodesiVelicinuModela (0, tempModel);//mada je levelup van sobe ali koristice sobu
		PodesiRotacijuModela (0, tempModel);//mada je levelup van sobe ali koristice sobu

	}


	/// <summary>
	/// Uses one fixed setting whatever the size and does not change kojaSoba, so a later slider
	/// change reapplies the previous room.
	/// </summary>
	public void PodesiModelPranjeZuba(){
		pozicijaModela.localPosition = pranjeZubaPodesavanja.Position;
		velicinaModela.localScale = pranjeZubaPodesavanja.Scale;
		// Rotation is set in world space, while position and scale are local.
		rotacijaModela.eulerAngles = pranjeZubaPodesavanja.Rotation;

	}

	/// <summary>
	/// Sizes of 0 or beyond the array length throw, and room codes other than 0 to 3 and 100 change
	/// nothing.
	/// </summary>
	void PodesiPozicijuModela(int soba, int vel){
		if (soba == 0) {
			pozicijaModela.localPosition = dnevnaPodesavanja [vel - 1].Position;
		} else if (soba == 1) {
			pozicijaModela.localPosition = kuhinjaPodesavanja [vel - 1].Position;
		}else if (soba == 2) {
			pozicijaModela.localPosition = kupatiloPodesavanja [vel - 1].Position;
		}else if (soba == 3) {
			pozicijaModela.localPosition = spavacaPodesavanja [vel - 1].Position;
		}else if (soba == 100) {
			pozicijaModela.localPosition = dressUpPodesavanja [vel - 1].Position;
		}
	}

	void PodesiVelicinuModela(int soba, int vel){
		if (soba == 0) {
			velicinaModela.localScale = dnevnaPodesavanja [vel - 1].Scale;
		} else if (soba == 1) {
			velicinaModela.localScale = kuhinjaPodesavanja [vel - 1].Scale;
		}else if (soba == 2) {
			velicinaModela.localScale = kupatiloPodesavanja [vel - 1].Scale;
		}else if (soba == 3) {
			velicinaModela.localScale = spavacaPodesavanja [vel - 1].Scale;
		}else if (soba == 100) {
			velicinaModela.localScale = dressUpPodesavanja [vel - 1].Scale;
		}
	}

	void PodesiRotacijuModela(int soba, int vel){
		if (soba == 0) {
			rotacijaModela.eulerAngles = dnevnaPodesavanja [vel - 1].Rotation;
		} else if (soba == 1) {
			rotacijaModela.eulerAngles = kuhinjaPodesavanja [vel - 1].Rotation;
		}else if (soba == 2) {
			rotacijaModela.eulerAngles = kupatiloPodesavanja [vel - 1].Rotation;
		}else if (soba == 3) {
			rotacijaModela.eulerAngles = spavacaPodesavanja [vel - 1].Rotation;
		}else if (soba == 100) {
			rotacijaModela.eulerAngles = dressUpPodesavanja [vel - 1].Rotation;
		}
	}



	/// <summary>
	/// Takes the size as an argument instead of reading it from PlayerPrefs like the shower and
	/// after-toilet setters.
	/// </summary>
	public void PodesiModelNovine(int vel){
		pozicijaModela.localPosition = pishanjePodesavanja [vel - 1].Position;
		velicinaModela.localScale = pishanjePodesavanja [vel - 1].Scale;
		rotacijaModela.eulerAngles = pishanjePodesavanja [vel - 1].Rotation;
		Debug.Log ("PodesiModelPisanje");

	}

	public void PodesiModelSranje(int vel){
		pozicijaModela.localPosition = sranjePodesavanja [vel - 1].Position;
		velicinaModela.localScale = sranjePodesavanja [vel - 1].Scale;
		rotacijaModela.eulerAngles = sranjePodesavanja [vel - 1].Rotation;

	}

	public void PodesiModelPosleNuzde(){
		Debug.Log ("PodesiModelPosleNuzde");

		int vel=PlayerPrefs.GetInt ("velicinaModela", 1);
		pozicijaModela.localPosition = posleNuzdePodesavanja [vel - 1].Position;
		velicinaModela.localScale = posleNuzdePodesavanja [vel - 1].Scale;
		rotacijaModela.eulerAngles = posleNuzdePodesavanja [vel - 1].Rotation;

	}


	public void PodesiModelTusiranje(){

		int vel=PlayerPrefs.GetInt ("velicinaModela", 1);
		pozicijaModela.localPosition = tushiranjePodesavanja [vel - 1].Position;
		velicinaModela.localScale = tushiranjePodesavanja [vel - 1].Scale;
		rotacijaModela.eulerAngles = tushiranjePodesavanja [vel - 1].Rotation;
	}

}
