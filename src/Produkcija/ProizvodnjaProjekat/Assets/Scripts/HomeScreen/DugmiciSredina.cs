/*
 * Spreads the energy buttons evenly across HUDCamera's visible width, 0.57 units in from each
 * edge, keeping each button's y and z.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour
{
	public Camera HUDCamera;

	public Transform[] dugmiciEnergija;

	private void Start()
	{
		PodesiDugmice();
	}

	public void PodesiDugmice()
	{
		float desnaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x - 0.57f;
		float levaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x + 0.57f;
		// Example: edges at x −5 and 5 become −4.43 and 4.43, and three buttons get spacing 4.43,
		// landing at −4.43, 0 and 4.43.
		float razmak = (desnaIvica - levaIvica) / (dugmiciEnergija.Length - 1);
		for (int i = 0; i < dugmiciEnergija.Length; i++)
		{
			float x = levaIvica + (float)i * razmak;
			dugmiciEnergija[i].position = new Vector3(x, dugmiciEnergija[i].position.y, dugmiciEnergija[i].position.z);
		}
	}
}
