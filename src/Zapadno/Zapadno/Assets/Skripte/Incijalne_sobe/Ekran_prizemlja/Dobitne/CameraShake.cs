/*
 * While enabled, moves the camera every frame by a random offset of up to shakeVrednost from the
 * position saved on enable, and puts that position back on disable.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public Transform camTransform;
	private Vector3 originalPos;
	public float shakeVrednost = 0.7f;
	
	void OnEnable()
	{
		originalPos = camTransform.position;
	}
	void OnDisable()
	{
		camTransform.position = originalPos;
	}

	void Update()
	{
		camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeVrednost;
	}
}
