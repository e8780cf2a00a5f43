using UnityEngine;

//obrub UI teksta: skripte mu menjaju samo boju
public class NicerOutline : MonoBehaviour {

	public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
}
