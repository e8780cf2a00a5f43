/*
 * Its OnEnable has an empty body, so enabling it does nothing.
 */
using UnityEngine;

public class FreeShopDugme : MonoBehaviour {

	void OnEnable()
    {
	
	}
	
	
}
