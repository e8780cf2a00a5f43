using UnityEngine;

//zvuci Catch the Cake: Zvuci[i] drzi AudioSource (0 muzika u petlji, 1 klik, 7 bomba)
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
