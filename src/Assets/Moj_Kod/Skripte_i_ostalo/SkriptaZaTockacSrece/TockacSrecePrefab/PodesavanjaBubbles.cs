/*
 * Asset with slots of bubble positions. SetPositionData writes a transform's local position into a
 * slot, and first allocates three slots if the array is empty.
 */
using UnityEngine;

[CreateAssetMenu (menuName = "Nova Podesavanja Za Bubbles")]
public class PodesavanjaBubbles : ScriptableObject {
	
	[SerializeField]
	Vector3[] position;

	public Vector3 GetPosition(int index){
		return position [index];
	}

	public void SetPositionData(Transform trans, int pozicija){
		if (position.Length == 0) {
			position = new Vector3[3];
		}
		position [pozicija] = trans.localPosition;

	}


}
