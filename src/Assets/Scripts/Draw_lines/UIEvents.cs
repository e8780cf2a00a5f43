using UnityEngine;

//Draw Lines: dugme za pauzu (onClick) i nastavak sa ekrana pauze
public class UIEvents : MonoBehaviour
{
	public GameObject HUD;
	public GameObject pauseEkran;

	public void PauseGameButtonEvent()
	{
		GameManager.isRunning = false;
		HUD.SetActive(false);
		pauseEkran.SetActive(true);
	}

	public void ResumeGameButtonEvent()
	{
		GameManager.isRunning = true;
	}
}
