using UnityEngine;

//Draw Lines: da li igra prima poteze; od ucitavanja scene dok ne istekne vreme ili do pauze
public class GameManager : MonoBehaviour
{
	public static bool isRunning;

	void Awake()
	{
		isRunning = true;
	}
}
