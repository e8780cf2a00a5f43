/*
 * Asset that stores a model's position, rotation and scale for the properties to read back.
 * SetData captures them from the first, second and third ancestors of the object named
 * MainModelParrent.
 */
using UnityEngine;

[CreateAssetMenu (menuName = "Nova Podesavanja Modela")]
public class ModelPositions : ScriptableObject {
	[SerializeField]
	Vector3 position;
	[SerializeField]
	Vector3 rotation;
	[SerializeField]
	Vector3 scale;

	public Vector3 Position {
		get {
			return position;
		}
	}

	public Vector3 Scale {
		get {
			return scale;
		}
	}

	public Vector3 Rotation {
		get {
			return rotation;
		}
	}

	public void SetData(){

	Transform trans = GameObject.Find ("MainModelParrent").transform;

		rotation = trans.parent.localEulerAngles;
		scale = trans.parent.parent.localScale;
		position = trans.parent.parent.parent.localPosition;

	}

}
