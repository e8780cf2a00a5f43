/*
 * After the first load, picks a random splash from 1 to 3 (Random.Range excludes 4), stores it in
 * MedjuScenaLoader.numberForSplash and shows it.
 */
using UnityEngine;

public class LoaderSaveLoad : MonoBehaviour {

	void Start () {

		if (!MedjuScenaLoader.firstLoader) {
			int i = Random.Range (1, 4);
			MedjuScenaLoader.numberForSplash = i;
			transform.Find ("splash 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Splash/" + i);
		}

	}

}
