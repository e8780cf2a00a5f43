using UnityEngine;

public class PratiDrugiTransform : MonoBehaviour {

	public Transform targetTrans;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copies position only, every frame. targetTrans must be assigned.
		transform.position = targetTrans.position;
	}
}
