using UnityEngine;

// Draw Lines: whether the game takes moves; running from the scene's load until the time runs out or a pause.
public class GameManager : MonoBehaviour
{
	public static bool isRunning;

	void Awake()
	{
		isRunning = true;
	}
}
