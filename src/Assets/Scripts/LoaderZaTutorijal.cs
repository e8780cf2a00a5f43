/*
 * Unless MedjuScenaLoader.firstLoader is set, it shows a random splash sprite from 1 to 3 and
 * records its number. It then sets sceneForLoadMedjuscena to 13 and loads build scene 1
 * asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class LoaderZaTutorijal : MonoBehaviour {

	AsyncOperation async;

	void OnEnable(){
	}

	IEnumerator Start ()
	{

		if (!MedjuScenaLoader.firstLoader) {
			int i = UnityEngine.Random.Range(1,4);
			MedjuScenaLoader.numberForSplash = i;
			transform.Find ("splash 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Splash/"+i);
		}

		MedjuScenaLoader.sceneForLoadMedjuscena = 13;
		async = SceneManager.LoadSceneAsync (1);
		yield return async;
		Debug.Log ("Loading complete MedjuScena");
	}
}
