// Stand in for the boards of Draw Lines (scene 9) and Connect (scene 4), outside code that isn't in src/: the
// plainest boards that let the first commit's screens around them (timer, HUD, revive and end screens) run on
// what the user does. SceneMiniGames.cs builds their dots and squares.
using System;
using UnityEngine;

// Draw Lines: a level of two pairs of dots (Tacka1-Tacka2, Tacka3-Tacka4). While the game runs, a drag from a dot
// to its pair joins them; with both pairs joined the level is won (10 points, 5 coins, shown on the HUD) and the
// next level starts, until the timer (NoviTajmer) ends the game.
public class TablaDrawLines : MonoBehaviour
{
	public GameObject[] tacke;
	bool[] spojeni = new bool[2];
	GameObject pocetak;

	void Update()
	{
		if (!GameManager.isRunning) return;
		if (Input.GetMouseButtonDown(0)) pocetak = Pogodjen();
		if (!Input.GetMouseButtonUp(0)) return;
		int i = Array.IndexOf(tacke, pocetak);
		if (i < 0 || Pogodjen() != tacke[i ^ 1]) return;
		spojeni[i / 2] = true;
		if (!Array.TrueForAll(spojeni, s => s)) return;
		SelectLevelManualy.brojOsvojenihPoena += 10;
		SelectLevelManualy.brojOsvojenihNovcica += 5;
		HudKontrola.hudKontrola.PodesiPoene();
		HudKontrola.hudKontrola.PodesiNovcice();
		spojeni = new bool[2];
	}

	// The object under the pointer, as the scene's camera sees it.
	public static GameObject Pogodjen()
	{
		RaycastHit hit;
		return Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.transform.gameObject : null;
	}
}

// Connect: four squares, two of each type. A tap on a square, then a tap on another joins them when they are of one
// type (10 points, 1 coin); each join tried is a move, and after 3 moves the round ends (LevelManager.KrajIgre).
public class TablaConnect : MonoBehaviour
{
	public GameObject[] kvadrati;
	SquareTypes[] tipovi = { SquareTypes.BLOCK, SquareTypes.BLOCK, SquareTypes.SOLIDBLOCK, SquareTypes.SOLIDBLOCK };
	int potezi = 3;
	int prvi = -1;

	void Update()
	{
		if (potezi == 0 || !Input.GetMouseButtonDown(0)) return;
		int i = Array.IndexOf(kvadrati, TablaDrawLines.Pogodjen());
		if (i < 0 || i == prvi) return;
		if (prvi < 0) { prvi = i; return; }
		if (tipovi[i] == tipovi[prvi])
		{
			LevelManager.GlobalScore += 10;
			LevelManager.THIS.CoinsWon++;
		}
		prvi = -1;
		if (--potezi == 0) LevelManager.THIS.KrajIgre();
	}
}
