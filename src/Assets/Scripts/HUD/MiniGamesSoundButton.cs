/*
 * Shows and toggles the music setting in the PlayerPrefs key MuzikaOn, where 1, the default, means
 * on and 2 means off. OnEnable and every click refresh the look. Start publishes this object in
 * the static soundButtonInstance, so other scripts such as the pause menu can trigger a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGamesSoundButton : MonoBehaviour {

	public GameObject SoundOFFLabel;

	public static GameObject soundButtonInstance = null;

    [Header("noviDizajn")]
    public bool noviSoundOn = false;
    public GameObject musicOn;
    public GameObject musicOff;

	// Use this for initialization
	void Start () {
        soundButtonInstance = gameObject;
    }

    void OnEnable() {
        SetUpButtonLook();
    }

    void SetUpButtonLook()
    {
        if (!noviSoundOn)
        {
            // Old layout: SoundOFFLabel shows when music is off, and the parent's first child
            // shows when it is on.
            if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
            {
                SoundOFFLabel.SetActive(false);
                SoundOFFLabel.transform.parent.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                SoundOFFLabel.SetActive(true);
                SoundOFFLabel.transform.parent.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            // New layout: with music on, musicOff is active and musicOn hidden; with music off it
            // is the reverse.
            if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
            {
                musicOn.SetActive(false);
                musicOff.SetActive(true);
            }
            else
            {
                musicOn.SetActive(true);
                musicOff.SetActive(false);
            }
        }
	}

	public void SoundButtonClicked()
    {
		// Toggling also mutes or restores all audio through AudioListener.volume and copies the
		// state to Konstante.muzika.
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0f;
			Konstante.muzika = false;
		}
        else
        {
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1f;
			Konstante.muzika = true;
		}
        SetUpButtonLook();
	}
}
