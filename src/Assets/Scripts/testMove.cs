/*
 * While the left button is held, it moves cube to where the pointer's camera ray meets a
 * horizontal plane.
 */
using UnityEngine;

public class testMove : MonoBehaviour {

	public Transform cube;
	public Plane plane;
	private float visinaKamere;

	// Use this for initialization
	void Start () {
		visinaKamere = Camera.main.transform.position.y;
		// Unity planes hold the points where dot(normal, p) + distance = 0, so this plane is y =
		// -1.
		plane = new Plane(Vector3.up, 1f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			float enter = 0f;
			if (plane.Raycast(ray, out enter))
			{
				Debug.Log("PlaneHit");
				Vector3 pos = ray.GetPoint(enter);
				cube.transform.position = pos;
			}
		}
	}
}
