/*
 * Hides dugmici while this object is enabled and shows it again on disable.
 */
using UnityEngine;

public class GasiDugmice : MonoBehaviour {


    public GameObject dugmici;


	void OnEnable () {
        dugmici.SetActive(false);
    }
	

    void OnDisable()
    {
        dugmici.SetActive(true);
    }
}
