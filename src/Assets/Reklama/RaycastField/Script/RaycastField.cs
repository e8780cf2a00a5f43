/*
 * While the left mouse button is held, draws two debug rays from PanCamera toward cvetJedan. Red
 * shifts the object by the offset between the cameras; yellow maps MainCamera's screen point for
 * it into PanCamera's world.
 */
using UnityEngine;

public class RaycastField : MonoBehaviour {
	public Transform cvetJedan;

	public Camera PanCamera;
	public Camera MainCamera;

	void Start() {
	}

	void Update() {
		if (Input.GetMouseButton(0)) {
			// Vektor pomeranja kamere
			Vector3 OffsetKamera = PanCamera.transform.position - MainCamera.transform.position;
			float razmera = (PanCamera.fieldOfView / MainCamera.fieldOfView);

			Vector3 SredinaObjekta = cvetJedan.position+OffsetKamera;

			Vector3 smerZraka = SredinaObjekta- PanCamera.transform.position;
			Debug.DrawRay (SredinaObjekta, smerZraka * 1000, Color.red);


			Vector3 PomocnaTackaSredineObjekta = MainCamera.WorldToScreenPoint (cvetJedan.position);
			// The screen point's z, its distance from MainCamera, is reused as the distance from
			// PanCamera.
			Vector3 SPretvorenSredinaobjekta = PanCamera.ScreenToWorldPoint (PomocnaTackaSredineObjekta);
			Vector3 smerZracaObicni = SPretvorenSredinaobjekta - PanCamera.transform.position;
			Debug.DrawRay (SPretvorenSredinaobjekta, smerZracaObicni * 1000, Color.yellow);

		}
	}

}
