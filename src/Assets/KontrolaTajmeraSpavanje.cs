using UnityEngine;
using UnityEngine.UI;
public class KontrolaTajmeraSpavanje : MonoBehaviour {

    public	KontrolaEnergija	energije;
    public	KontrolaProtokaKrozEkrane kontrolProtoka;
    public	TextMesh			tajmer;
    public	TextMesh			tajmer2;
    public	Text	brojDijamanataTextUI;
    public Text brojDijamanataText2UI;
    public	xmlParserKojiVracaTekst		xmlParser;

    float hour;
    float min;
    float sec;
    float vremePunjenjaSec;

    private bool ukljuciTajmer;
    public GameObject sleepDijalogImasDijamante;

    private bool pauza;

    void Start () {
        pauza = true;
    }
	
    public float VratiVremeSpavanje() {
        return vremePunjenjaSec;
    }

    private void PodesiBrojDijamanataUI() {
        int brojDijamanata = Konstante.brojDijamanataZaBudjenje;

        brojDijamanataTextUI.text = brojDijamanata.ToString();
        brojDijamanataText2UI.text = brojDijamanata.ToString();
    }

    public void PodesiTajmerZaSpavacu()
    {
        float trenutnaEnergija = 100 - energije.VratiEnergijuSpavaca();
        vremePunjenjaSec = trenutnaEnergija * Konstante.konacnoVremePovecanjaSpavanja;
        vremePunjenjaSec = vremePunjenjaSec - (energije.VratiVrednostBrojacaDokSpava());

        Konstante.brojDijamanataZaBudjenje = Mathf.CeilToInt(vremePunjenjaSec / 300f);
        if (Konstante.spavaAvatar)
        {
            Konstante.brojDijamanataZaBudjenje = Mathf.Clamp(Konstante.brojDijamanataZaBudjenje, 1, 10000000); // nijednom ne treba biti manje od jedan	
        }
        PodesiBrojDijamanataUI();

        if (vremePunjenjaSec < 0) {
            vremePunjenjaSec = 0;
            energije.PodesiBrojacSpavaca(); //da bi mogao opet da ide tajmer u igranje
        }
        int intVreme = Mathf.CeilToInt(vremePunjenjaSec);
        hour = intVreme / 3600;
        min = (intVreme / 60) % 60;
        sec = intVreme % 60;

        if (hour >= 1)
        {
            tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
        }
        else
        {
            tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}", min, sec);
        }
    }

    private void PodesavajBrojDijamanta()
    {
        float trenutnaEnergija = 100 - energije.VratiEnergijuSpavaca();
        float pomVreme =trenutnaEnergija * Konstante.konacnoVremePovecanjaSpavanja;

        Konstante.brojDijamanataZaBudjenje = Mathf.CeilToInt(pomVreme / 300f);
        if (Konstante.spavaAvatar)
        {
            Konstante.brojDijamanataZaBudjenje = Mathf.Clamp(Konstante.brojDijamanataZaBudjenje, 1, 10000000); // nijednom ne treba biti manje od jedan	
        }
        PodesiBrojDijamanataUI();
    }

    private void TajmerSpavacaSoba() {
        PodesavajBrojDijamanta();

        vremePunjenjaSec = vremePunjenjaSec - Time.deltaTime;
        if (vremePunjenjaSec < 0)
        {
            vremePunjenjaSec = 0;
        }
        int intVreme = Mathf.CeilToInt(vremePunjenjaSec);
        hour = intVreme / 3600;
        min = (intVreme / 60)%60;
        sec = intVreme % 60;

        if (hour >= 1)
        {
            tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
        }
        else {
            tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
            tajmer2.text = string.Format("{0:00}:{1:00}", min, sec);
        }
    }

    public void UkljuciTajmer(bool arg) {

        if (arg)
        {
            if (sleepDijalogImasDijamante.activeSelf)
            {
                energije.ResetujBrojacZaSpavanje();

            }
            PodesiTajmerZaSpavacu();
            if (Konstante.brojDijamanata < Konstante.brojDijamanataZaBudjenje)
            {
				Debug.Log("nema dovoljno dijamanata za skip " + Konstante.brojDijamanata + " ++++ " + Konstante.brojDijamanataZaBudjenje);

                kontrolProtoka.UpaliSleepTajmerDijalogBezDijamanta();
            }
            else
            {
				Debug.Log("ima dovoljno dijamanata za skip " + Konstante.brojDijamanata+" ++++ "+ Konstante.brojDijamanataZaBudjenje);

				kontrolProtoka.UpaliSleepTajmerDijalogNormal();
            }
        }
        else
        {
            kontrolProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            kontrolProtoka.UpaliZajednickoZaSobeZbogSpavanja();
        }
        ukljuciTajmer = arg;
    }

    // Update is called once per frame
    void Update () {

        if (ukljuciTajmer)
        {
            TajmerSpavacaSoba();
        }
    }
}
