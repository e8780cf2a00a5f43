using UnityEngine;

public class PageInfoDialog : MonoBehaviour
{
	//strana albuma koja je trenutno otvorena (i za koju se prikazuje info dijalog)
	public static int pageInfoNumber = 0;

	//po jedan opis nagrade za svaku stranu
	public GameObject[] infoStrane;

	void OnEnable()
	{
		for (int i = 0; i < infoStrane.Length; i++)
		{
			infoStrane[i].SetActive(i == pageInfoNumber);
		}
	}
}
