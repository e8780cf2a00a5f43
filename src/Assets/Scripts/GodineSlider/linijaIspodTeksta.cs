/*
 * Sizes and places an underline Transform under a TextMesh, 0.05 s after Start.
 */
using UnityEngine;

public class linijaIspodTeksta : MonoBehaviour {

	public TextMesh text;
	public Transform linijaIspod;

	void Start(){
		Invoke("PodesiVelicinu",0.05f);
	}
	void PodesiVelicinu(){
		float len = GetWidht(text);
		Debug.Log (len);
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");

		// Ruski gets a fixed position and width, and other languages are sized from the measured
		// text.
		if(jezik == "Ruski"){
			linijaIspod.localPosition = new Vector3(0f, -0.44f, 0f);
			linijaIspod.localScale = new Vector3(3.275f, 0.02f, 1);
		}else{
			// Widths above 3.78 fall back to 2, so 4.0 gives 2 while 3.0 gives 3. The line is then
			// placed half the renderer's height below the centre.
			if(len > 3.78f ){
				linijaIspod.localScale = new Vector3(2, 0.02f, 1);
			}else{
				linijaIspod.localScale = new Vector3(len, 0.02f, 1);
			}

			Bounds b = text.GetComponent<MeshRenderer>().bounds;
			float visina = b.size.y;
			visina = visina /2;
			linijaIspod.localPosition = new Vector3(0, -visina, 0);

			Debug.Log("bounds x : "+b.size.x);
			Debug.Log("bounds y : "+b.size.y);
		}
	}

	public static float GetWidht(TextMesh mesh)
	{
		float width = 0;
		foreach  (char symbol in mesh.text)
		{
			CharacterInfo info;
			if (mesh.font.GetCharacterInfo(symbol, out info))
			{
				width += info.width;
			}
		}
		// Adds the glyph widths, skipping characters missing from the font, then scales by
		// characterSize, 0.1 and the world x scale.
		return width * mesh.characterSize * 0.1f * mesh.transform.lossyScale.x;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
