using UnityEngine;

public class FidgetSpin : MonoBehaviour {
	Rigidbody rigid ;
	/// <summary>
	/// Public, so speed is set in the Inspector.
	/// </summary>
	public float speed;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
