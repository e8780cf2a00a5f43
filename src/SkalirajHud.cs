/*
 * When enabled, pins the HUD anchors to the left and right screen edges in GlavnaKamera's world
 * space. It scales the pause group and the left anchors by the screen's aspect ratio.
 */
using UnityEngine;
using System.Collections;

public class SkalirajHud : MonoBehaviour 
{
	public GameObject PauzaSkale, PointsSkale, CoinsSkale;
	public Camera GlavnaKamera;
	
	public GameObject ZalepiLevoCoins, ZalepiLevoScore, ZalepiDesno;
	
	float xPozDesno, xPozLevo, pocPozY;
	
	void OnEnable () 
	{
		// Converts the right screen edge to a world x position; y and z of the anchor are kept.
		xPozDesno = GlavnaKamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		ZalepiDesno.transform.position = new Vector3(xPozDesno, ZalepiDesno.transform.position.y, ZalepiDesno.transform.position.z);
		
		xPozLevo = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		ZalepiLevoCoins.transform.position = new Vector3(xPozLevo, ZalepiLevoCoins.transform.position.y, ZalepiLevoCoins.transform.position.z);
		ZalepiLevoScore.transform.position = new Vector3(xPozLevo, ZalepiLevoScore.transform.position.y, ZalepiLevoScore.transform.position.z);
		
		float ar = (float)Screen.width / (float)Screen.height;
		// The scale grows with width over height. For example, 1920x1080 gives about 1.778 ×
		// 1.3333334 ≈ 2.37, and 768x1024 gives 0.75 × 1.3333334 = 1.0.
		float newYaspectRatio = ar * 1.3333334f;
	
		PauzaSkale.transform.localScale = new Vector3(newYaspectRatio, newYaspectRatio, 1); 
		
		ZalepiLevoCoins.transform.localScale = new Vector3(newYaspectRatio, newYaspectRatio, 1); 
		ZalepiLevoScore.transform.localScale = new Vector3(newYaspectRatio, newYaspectRatio, 1); 
	}
	
	/// <summary>
	/// Waits one second and then ends; Start launches it by name.
	/// </summary>
	IEnumerator Podesi ()
	{
		yield return new WaitForSeconds(1);
	}
	
	void Start () 
	{
		StartCoroutine("Podesi");
	}
}
