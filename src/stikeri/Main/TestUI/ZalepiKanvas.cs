/*
 * On enable, sets this RectTransform's anchored x to -400 times the screen aspect; 1920×1080 gives
 * about -711.
 */
using UnityEngine;

public class ZalepiKanvas : MonoBehaviour 
{

	
	
	void OnEnable()
	{
		
		float odnosEkrana = (float)Screen.width/(float)Screen.height;
		Debug.Log("odnosEkrana: "+odnosEkrana);
		this.GetComponent<RectTransform>().anchoredPosition = new Vector2(-400f * odnosEkrana, this.GetComponent<RectTransform>().anchoredPosition.y);

	}
}
