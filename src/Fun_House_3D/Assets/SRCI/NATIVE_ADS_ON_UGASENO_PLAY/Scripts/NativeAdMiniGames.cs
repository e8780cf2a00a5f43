/*
 * On enable, fills the ad's text fields from Konstante and picks an image. It uses the icon
 * texture first, else the first bubble texture, else hides the image object.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeAdMiniGames : MonoBehaviour {

	public Image adImage;
	public Text adTitle;
	public Text adDescription;
	public Text callToAction;
	
	void OnEnable () {
		adTitle.text = Konstante.adtitleFace;
		adDescription.text = Konstante.adDescription;
		callToAction.text =Konstante.adCalltoActionFace;	
		
		adImage.gameObject.SetActive(true);
		if (Komunikacija.instance.iconBubble != null) {
			Texture2D myTexture = Komunikacija.instance.iconBubble;
			// The sprite spans the whole texture with a centred pivot.
			adImage.sprite  = Sprite.Create (myTexture, new Rect (0, 0, myTexture.width, myTexture.height), new Vector2 (0.5f, 0.5f));
		} else if (Komunikacija.instance.texturesBubble != null && Komunikacija.instance.texturesBubble.Count > 0 && Komunikacija.instance.texturesBubble[0] != null) {
			Texture2D myTexture = Komunikacija.instance.texturesBubble[0];
			adImage.sprite  = Sprite.Create (myTexture, new Rect (0, 0, myTexture.width, myTexture.height), new Vector2 (0.5f, 0.5f));
		} else {
			adImage.gameObject.SetActive(false);
		}

	}
}
