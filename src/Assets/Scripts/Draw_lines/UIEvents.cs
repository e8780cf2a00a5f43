using UnityEngine;

// Draw Lines' pause button (its onClick) and the pause screen's resume.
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
