/*
 * Plays, stops, delays and fades sounds from an inspector-filled array of entries, where each
 * entry pairs an AudioSource with flags that decide whether playing it first stops every other
 * sound or one chosen sound. Other code reaches the instance through the static reference, which
 * Awake sets unless initialization is skipped and which InicijalizujZvuke can set later. Delayed
 * plays keep their coroutine in one handle and fades in another, and PustiLoop uses the index of
 * the last faded sound to cancel that fade before resuming a loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KontrolaZvuka : MonoBehaviour {

	//indeksi u sviZvuci (kao brojevi u DecorKuhinjaInterfejs)
	public enum InterfaceZvuk {
		Button_Click_Sound = 0,
		Error_sound = 2,
		Wooden_Button_Click = 3,
		Bubble_Sound = 4,
		Cha_Ching_Money_Sound = 8,
	}
	public enum Zvuk {
		ClickAppStore = 4,
		BathroomDecorOpen = 71,
	}



	/// <summary>
	/// Per-sound settings: when zaustaviOstaleZvuke is set it wins, and zaustaviJedanZvuk with
	/// kojiZvukZaustaviti is only checked otherwise.
	/// </summary>
	[System.Serializable]
	public class Zvuci{
		public string ime_animacije;
		public AudioSource clip;
		public bool zaustaviOstaleZvuke;
		public bool zaustaviJedanZvuk;
		public int kojiZvukZaustaviti;
		public bool zvukZaAnimaciju;
	}


	public bool preskociInicijalizaciju;
	public Zvuci[] sviZvuci;
	public static KontrolaZvuka kontrolaZvuka;
	Coroutine cor1, cor2;
	/// <summary>
	/// Starts at -1 so no index matches it in PustiLoop until a fade has been started.
	/// </summary>
	int zadnjiZvukZaFadeOut=-1;






	public void OdMutirajZvuk(int zvuk){

	}

	public void MutirajZvuk(int zvuk){

	}



	public void InicijalizujZvuke(){
		kontrolaZvuka = this;



	}






	// Use this for initialization
	void Awake () {


		if (!preskociInicijalizaciju) {
			kontrolaZvuka = this;

		}


	}




	public void PustiZvukInterface (int zvuk){
		Debug.Log ("--------------------------PustiZvukInterface------------------------ " + zvuk);

		// Unlike PustiZvuk this skips an empty entry, but an index outside the array still throws.
		if(sviZvuci [zvuk] == null) {
			return;
		}


		// Stopping comes before Play, so a sound that stops all others, itself included, still
		// starts fresh.
		if(sviZvuci [zvuk].zaustaviOstaleZvuke) {
			ZaustaviSveZvuke ();
		} else if (sviZvuci [zvuk].zaustaviJedanZvuk) {
			ZaustaviJedanZvuk (sviZvuci [zvuk].kojiZvukZaustaviti);
		}
		if(sviZvuci [zvuk].clip!=null){
			sviZvuci [zvuk].clip.Play ();
		}


	}




	public void PustiZvuk (int zvuk){
		Debug.Log ("--------------------------PustiZvuk------------------------ " + zvuk);
		if(sviZvuci [zvuk].zaustaviOstaleZvuke) {
			ZaustaviSveZvuke ();
		} else if (sviZvuci [zvuk].zaustaviJedanZvuk) {
			ZaustaviJedanZvuk (sviZvuci [zvuk].kojiZvukZaustaviti);
		}

		if(sviZvuci [zvuk].clip!=null){
			sviZvuci [zvuk].clip.Play ();
		}

	}




	public void PustiLoop(int zvuk){
		Debug.Log ("-----------------------PustiLoop--------------------------- " + zvuk);


		// A fade of this same loop may still be running; stopping it and restoring volume 1 keeps
		// the fade from lowering and then stopping the loop. cor2 only holds the most recent fade.
		if (zvuk == zadnjiZvukZaFadeOut) {
			if (cor2 != null) {
				StopCoroutine (cor2);
			}

			sviZvuci [zvuk].clip.volume = 1;
		}

		// A loop that is already playing is left as is rather than restarted.
		if (sviZvuci [zvuk].clip.isPlaying) {

		} else {
		sviZvuci [zvuk].clip.Play ();
		}
	
	
	}



	public void ZaustaviJedanZvuk (int zvuk){
		Debug.Log ("--------------------------ZaustaviJedanZvuk------------------------");
		if (sviZvuci [zvuk].clip != null) {
			sviZvuci [zvuk].clip.Stop ();
		} else {
			Debug.Log ("!!!!!!!!!!!!! Nije dodat zvuk:  " + zvuk);
		}

	}

	public void ZaustaviSveZvuke(){
		Debug.Log ("------------------------Zaustavljam ZVUKE--------------------------");
		for(int i=0;i<sviZvuci.Length;i++){
			if (sviZvuci [i].clip != null) {
				sviZvuci [i].clip.Stop ();
				
			}

		}
	}



	public void StopirajKorutinu(){
		if(cor1 != null) {
			StopCoroutine (cor1);
		}
	}





	public void PustiZvukSaKasnjenjemFunkcija (int zvuk, float kasnjenje) {
		// cor1 keeps only the latest delayed play, so StopirajKorutinu can cancel just that one.
		cor1 = StartCoroutine (PustiZvukSaKasnjenjem (zvuk, kasnjenje)); 
	}


	IEnumerator PustiZvukSaKasnjenjem (int zvuk, float kasnjenje) {
		yield return new WaitForSeconds (kasnjenje);
		PustiZvuk (zvuk);
	}





	public void FadeOutZvuk(int zvuk){

		if (sviZvuci [zvuk].clip == null) {
			return;
		}

		zadnjiZvukZaFadeOut = zvuk;


		// The fade lasts a third of the clip's length, for example 2 seconds for a 6 second clip.
		cor2 = StartCoroutine(FadeOut(sviZvuci [zvuk].clip,sviZvuci [zvuk].clip.clip.length/3,false));

	}




	/// <summary>
	/// Volume drops each frame by startVolume times deltaTime over FadeTime, so it reaches zero
	/// after about FadeTime seconds; for example 0.8 over 2 s at 0.02 s frames falls by 0.008 per
	/// frame over 100 frames. The volume is then put back so the next Play starts at the old level,
	/// and with loop true the source keeps playing at that level.
	/// </summary>
	public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime,bool loop) {
		float startVolume = audioSource.volume;

		while (audioSource.volume > 0) {
			audioSource.volume -= startVolume * Time.deltaTime / FadeTime;

			yield return null;
		}
		if (!loop) {
			audioSource.Stop ();
		}
		audioSource.volume = startVolume;
	
	}
	public void ZaustaviZvukeZaAnimacije(){
	
	}




}
