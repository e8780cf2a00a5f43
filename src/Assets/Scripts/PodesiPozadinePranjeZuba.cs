/*
 * Each time it is enabled, it stretches the mirror's x scale to match the screen aspect ratio.
 */
using UnityEngine;

public class PodesiPozadinePranjeZuba : MonoBehaviour
{
	public GameObject sredinaOgledalo;

	void OnEnable()
	{
		PodesiOgledalo ();

		SetWallMaterial ();
		SetTilesMaterial ();
	}

	void PodesiOgledalo()
	{
		float odnosEkranaZaSkaliranje = ((float)Screen.width)/((float)Screen.height);
		// Linear in width/height: a 16:9 screen gives about 36.28 and a 4:3 screen about 23.97.
		float novaSkala = odnosEkranaZaSkaliranje * 27.712765f - 12.984574f;
		sredinaOgledalo.transform.localScale = new Vector3 (novaSkala, 1f, 1f);
	}

	void SetWallMaterial() {
	}

	void SetTilesMaterial(){
	}
}
