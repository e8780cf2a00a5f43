using UnityEngine;

//na objektu "EkraniMajmuni", ekrani Catch the Cake: ekraniSvi 0 tutorijal, 1 revive, 2 pauza, 3 igra,
//4 dupli koini, 5 kraj; prima odgovor video reklame (Komunikacija.OdgledaoVideoReklame, scena 7)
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

	//1: promasena torta ili uhvacena bomba; revive se nudi samo kad ima video da ga plati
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
