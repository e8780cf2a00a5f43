using UnityEngine;

// Catch the Cake's screens (object "EkraniMajmuni"): ekraniSvi 0 tutorial, 1 revive, 2 pause, 3 play,
// 4 double coins, 5 end. Takes the rewarded video's answer (Komunikacija.OdgledaoVideoReklame, scene 7).
public class kontrolaEkrana : MonoBehaviour
{
	public GameObject[] ekraniSvi;

	public void UpaliEkran(int ekran)
	{
		for (int i = 0; i < ekraniSvi.Length; i++)
			ekraniSvi[i].SetActive(i == ekran);
		if (ekran == 3)
			kontrolaMajmuni.pauza = false;
	}

	// 1: the cake was missed or a bomb caught; a revive is offered only when a video can pay for it.
	public void UpaliNoviEkran(int ekran)
	{
		if (ekran == 1 && !(Konstante.imaVideoReklame && kontrolaMajmuni.coinsBroj > 0))
		{
			KrajIgreMajmuni();
			return;
		}
		UpaliEkran(ekran);
	}

	public void KrajIgreMajmuni()
	{
		UpaliEkran(5);
	}

	public void OdgledaoVideoMajmuni()
	{
		if (ekraniSvi[1].activeInHierarchy)
		{
			UpaliEkran(3);
		}
		else if (ekraniSvi[4].activeInHierarchy)
		{
			kontrolaMajmuni.coinsBroj *= 2;
			KrajIgreMajmuni();
		}
	}
}
