using UnityEngine;

// Draw Lines' HUD (object "HUD"): shows the coins and points won so far.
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
