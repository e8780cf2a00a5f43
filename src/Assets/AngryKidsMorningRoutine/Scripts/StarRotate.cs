/*
 * Spins the object by -10 degrees about z each frame and, once scale is set, grows it toward
 * bigScale by at most 0.2 per frame; OnEnable resets scale, size and state.
 */
using UnityEngine;

public class StarRotate : MonoBehaviour {
	
	[HideInInspector]
	public int rotateState;
	[HideInInspector]
	public bool scale;
	Vector3 bigScale = new Vector3(2.27f, 2.27f, 1.0f);
	
	void OnEnable()
	{
		scale = false;
		this.transform.localScale = new Vector3(1.030751f, 1.030751f, 1.0f);
		rotateState = 0;
	}

	// Update is called once per frame
	void Update () 
	{
		if(rotateState == 0)
			this.transform.Rotate(0.0f,0.0f,-10f);
		else if( rotateState == 1)
		{
			this.transform.Rotate(0.0f,0.0f,-10f);
			// State 1 moves to state 2 when the z angle comes within 0.05 of 10 degrees, and state
			// 2 stops the spin.
			if(Mathf.Abs(this.transform.localRotation.eulerAngles.z - 10f) < 0.05f)
			{
				Debug.Log ("zaustavio rotate!!!!!!!!!!");
				rotateState = 2;
			}
		}
		
		if(scale)
		{
			this.transform.localScale = Vector3.MoveTowards(this.transform.localScale, bigScale, 0.2f);
		}
	}
}
