/*
 * Opens and closes the options strip with a legacy Animation and shows dugmeSnimanje only when
 * Konstante.podrzanoSnimanje is set. The same flag picks which of two clips animates the strip,
 * and spusteneOptions tracks whether it is open.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class OptionsButton : MonoBehaviour
{
	public GameObject dugmeSnimanje;

	public GameObject OptionsDugme;

	/// <summary>
	/// True while the strip is open; each OtvoriZatvoriOptionsDugme(true) call flips it.
	/// </summary>
	private bool spusteneOptions;

	public void OtvoriZatvoriOptionsDugme(bool arg)
	{
		OptionsDugme.SetActive(value: true);
		Animation component = OptionsDugme.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
		if (arg)
		{
			if (!spusteneOptions)
			{
				spusteneOptions = true;
				if (Konstante.podrzanoSnimanje)
				{
					component["optionsDugme"].speed = 1f;
					component.Play("optionsDugme");
				}
				else
				{
					component["optionsDugmeKrace"].speed = 1f;
					component.Play("optionsDugmeKrace");
				}
			}
			else
			{
				spusteneOptions = false;
				if (Konstante.podrzanoSnimanje)
				{
					// Closing replays the opening clip backwards, starting from its last frame
					// (normalizedTime 1) at speed −1.
					component["optionsDugme"].speed = -1f;
					component["optionsDugme"].normalizedTime = 1f;
					component.Play("optionsDugme");
				}
				else
				{
					component["optionsDugmeKrace"].speed = -1f;
					component["optionsDugmeKrace"].normalizedTime = 1f;
					component.Play("optionsDugmeKrace");
				}
			}
		}
		else
		{
			// Passing false jumps straight to the idle clip and marks the strip closed without
			// animating.
			spusteneOptions = false;
			component.Play("optionsDugmeIdle");
		}
	}

	public void PodesiDugmeSnimanje()
	{
		if (Konstante.podrzanoSnimanje)
		{
			dugmeSnimanje.SetActive(value: true);
		}
		else
		{
			dugmeSnimanje.SetActive(value: false);
		}
	}

	public bool getOptionsButtonState()
	{
		return spusteneOptions;
	}

	private void OnEnable()
	{
		PodesiDugmeSnimanje();
	}
}
