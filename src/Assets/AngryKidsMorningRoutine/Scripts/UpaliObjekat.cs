using UnityEngine;

public class UpaliObjekat : MonoBehaviour {
	public GameObject objekat;

	void OnEnable()
	{
		objekat.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copies the world pose every frame so objekat follows this object.
		objekat.transform.position = this.transform.position;
		objekat.transform.rotation = this.transform.rotation;
	}
}
