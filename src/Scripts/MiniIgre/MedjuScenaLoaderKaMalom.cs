/*
 * Loads the scene numbered kojaScena asynchronously while filling two UI images. fillImage follows
 * async.progress, and fillImageFake rises by a quarter of the frame time until it stops at 0.7
 * after 2.8 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class MedjuScenaLoaderKaMalom : MonoBehaviour {

	
	public Image fillImage;
	public Image fillImageFake;

	public int kojaScena = 2;

	private AsyncOperation async;

	private float procenat;

	private float procenat_lazni;

	void OnEnable(){		
		
	}
	
	IEnumerator Start (){
		
		async = SceneManager.LoadSceneAsync (kojaScena);
		yield return async;
		
		Debug.Log ("Loading complete");
		
	}
	
	int i_test = 1;
	
	void Update(){
		
		
		
		procenat_lazni += Time.deltaTime / 4;
		
		procenat_lazni = Mathf.Clamp(procenat_lazni, 0f, 0.7f);

		fillImageFake.fillAmount = procenat_lazni;
		
		procenat = async.progress;

		fillImage.fillAmount = procenat;
	
	}
	
	
	
}
