using UnityEngine;

// Tap the Color: uputstvo se prikazuje jednom po ulasku u igru iz glavne scene (glavna scena vraca prikazaoTut na false).
public class PodesiNaPocetkuTapTheColor : MonoBehaviour {

	public static bool prikazaoTut = false;
	public GameObject tutorijal;

	void Start()
	{
		if (tutorijal != null)
		{
			tutorijal.SetActive(!prikazaoTut);
		}
		prikazaoTut = true;
	}
}
