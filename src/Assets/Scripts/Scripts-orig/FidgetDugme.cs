/*
 * A component with an empty OnEnable, so enabling it has no effect.
 */
using UnityEngine;

public class FidgetDugme : MonoBehaviour {

	void OnEnable () {
	}
	
}
