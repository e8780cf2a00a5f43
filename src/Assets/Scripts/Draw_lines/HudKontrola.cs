using UnityEngine;

//na objektu "HUD" u Draw Lines: prikazuje do sada osvojene koine i poene
public class HudKontrola : MonoBehaviour
{
	public static HudKontrola hudKontrola;

	public TextMesh novciciTxt;
	public TextMesh poeniTxt;

	void Awake()
	{
		hudKontrola = this;
		PodesiNovcice();
		PodesiPoene();
	}

	public void PodesiNovcice()
	{
		novciciTxt.text = SelectLevelManualy.brojOsvojenihNovcica.ToString();
	}

	public void PodesiPoene()
	{
		poeniTxt.text = SelectLevelManualy.brojOsvojenihPoena.ToString();
	}
}
