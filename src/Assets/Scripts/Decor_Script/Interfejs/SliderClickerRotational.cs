using UnityEngine;

//tocak sa bojama na ekranu za dekor: svako dete jedna boja elementa, okrenut na izabranu
public class SliderClickerRotational : MonoBehaviour {

	public Color[] boje = new Color[0];
	public int izabranaBoja;
	public float ugaoIzmedjuBoja = 30f;

	public void Setuj_Vrednosti(Color[] nizBoja, int trenutnaBoja)
	{
		boje = nizBoja;
		izabranaBoja = trenutnaBoja;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform dugme = transform.GetChild(i);
			dugme.gameObject.SetActive(i < boje.Length);
			if (i < boje.Length && dugme.GetComponent<Renderer>() != null)
			{
				dugme.GetComponent<Renderer>().material.color = boje[i];
			}
		}
		transform.localEulerAngles = new Vector3(0f, 0f, izabranaBoja * ugaoIzmedjuBoja);
	}
}
