/*
 * Pukni hides this mesh and shows the first child; enabling restores the mesh.
 */
using UnityEngine;

public class BalonPinjata : MonoBehaviour {

	void OnEnable()
	{
		GetComponent<MeshRenderer>().enabled = true;
	}
	
	public void Pukni()
	{
		GetComponent<MeshRenderer>().enabled = false;
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
