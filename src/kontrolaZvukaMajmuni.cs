using UnityEngine;

// Catch the Cake's sounds: Zvuci[i] holds an AudioSource (0 the background loop, 1 a click, 7 the bomb).
public class kontrolaZvukaMajmuni : MonoBehaviour
{
	public GameObject[] Zvuci;

	public void PustiZvuk(int zvuk)
	{
		Zvuci[zvuk].GetComponent<AudioSource>().Play();
	}

	public void PustiLoop(int zvuk)
	{
		AudioSource izvor = Zvuci[zvuk].GetComponent<AudioSource>();
		if (!izvor.isPlaying)
			izvor.Play();
	}

	public void PuzirajLoop(int zvuk)
	{
		Zvuci[zvuk].GetComponent<AudioSource>().Pause();
	}

	public void ZaustaviZvuk(int zvuk)
	{
		Zvuci[zvuk].GetComponent<AudioSource>().Stop();
	}
}
