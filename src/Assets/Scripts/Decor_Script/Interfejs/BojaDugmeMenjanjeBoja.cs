using UnityEngine;

//dugmici za boje na ekranu za dekor: svako dete jedna boja elementa, izabrana je oznacena
public class BojaDugmeMenjanjeBoja : MonoBehaviour {

	public Color[] boje = new Color[0];
	public int izabranaBoja;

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
			if (dugme.childCount > 0)
			{
				dugme.GetChild(0).gameObject.SetActive(i == izabranaBoja);
			}
		}
	}
}
