/*
 * Loading scene that shows the shared splash, chooses the target scene, loads it asynchronously
 * and drives two progress bars. Start clears firstLoader, so later LoaderSaveLoad instances pick
 * random splashes. The static sceneForLoadMedjuscena is set by callers such as LoaderUlaz before
 * this runs, and target 2 becomes 18 when the saved velicinaModela exceeds 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MedjuScenaLoader : MonoBehaviour
{

	public static int sceneForLoadMedjuscena=2;
	public Transform loader_bar;
	public Transform loader_bar_lazni;
	public static bool firstLoader=true;
	public static int numberForSplash=1;

	private AsyncOperation async;

	private float procenat;

	private float procenat_lazni;


	void OnEnable(){
		
	}
	
	IEnumerator Start (){

		transform.Find ("splash 1").GetComponent<SpriteRenderer> ().sprite=Resources.Load<Sprite>("Splash/"+numberForSplash);
		Resources.UnloadUnusedAssets();
		firstLoader = false;


		if ((sceneForLoadMedjuscena == 2)){

			int kom = PlayerPrefs.GetInt ("velicinaModela", 1);

			if(kom>3){
				sceneForLoadMedjuscena=18;
			}

		}

		async = SceneManager.LoadSceneAsync (sceneForLoadMedjuscena);
		yield return async;
		
		Debug.Log ("Loading complete");
		
	}

	int i_test = 1;

	void Update(){


		// The fake bar grows by half the frame time, so it reaches its cap of 3 after six seconds.
		// The real bar scales async.progress by 4.
		procenat_lazni += Time.deltaTime / 2;
		
		procenat_lazni = Mathf.Clamp(procenat_lazni, 0f, 3);
		loader_bar_lazni.transform.localScale=new Vector3(procenat_lazni,loader_bar_lazni.transform.localScale.y,loader_bar_lazni.transform.localScale.z);

		procenat = async.progress*4;
		loader_bar.transform.localScale=new Vector3(procenat,loader_bar.transform.localScale.y,loader_bar.transform.localScale.z);
	}

}
