/*
 * Marks the intro as seen and chooses the scene the loading scene will open. That is 13 on the
 * first run and 2 afterwards, decided by whether the OdgledaoIntroIGodine key exists. It then
 * loads scene 1 asynchronously, leaving the choice in the static
 * MedjuScenaLoader.sceneForLoadMedjuscena.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoaderUlaz : MonoBehaviour
{

	public GameObject Ugasi;

	private AsyncOperation async;

	void OnEnable(){

	}

	IEnumerator Start (){

		if (Ugasi != null) {
			Ugasi.SetActive (false);
		}

		if (PlayerPrefs.HasKey ("OdgledaoIntroIGodine")) {
			MedjuScenaLoader.sceneForLoadMedjuscena=2;
			}else{
			PlayerPrefs.SetString ("OdgledaoIntroIGodine", "aaa");
			MedjuScenaLoader.sceneForLoadMedjuscena=13;
			}


		async = SceneManager.LoadSceneAsync (1);
		yield return async;

		Debug.Log ("Loading complete MedjuScena");

	}
}
