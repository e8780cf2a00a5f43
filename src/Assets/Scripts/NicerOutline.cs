using UnityEngine;

// Outline effect of a UI text: the scripts set only its colour.
public class NicerOutline : MonoBehaviour {

	public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
}
