using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System;
using ArabicSupport;
using System.Text;
using UnityEngine.UI;
using Firebase.Database;
using Firebase;
using GoogleMobileAds.Api;

public class KontrolaNotifikacija : MonoBehaviour
{
    Emojis emojisInstance;

    public KontrolaEnergija kontrolEnergija;
    public DecorDnevna livingControll;
    public DecorKuhinja kitchenControll;
    public DecorKupatilo bathroomControll;
    public DecorSpavaca bedroomControll;
    public DressCharacter characterControll;

    float energijaSpavacaSoba;
    int energijaDnevnaSoba;
    int energijaKuhinjaSoba;
    int energijaKupatiloSoba;
    int trenutnaVrednostCistoce;
    int trenutnaVrednostCistoceZuba;

    int sekundeZaSmanjenjeSpavaca;
    int sekundeZaPovecanjeSpavaca;
    int sekundeZaSmanjenjeDnevna;
    int sekundeZaSmanjenjeKuhinja;
    int sekundeZaSmanjenjeKupatilo;
    int sekundeZaSmanjenjeCistoce;
    int sekundeZaSmanjenjeZubi;

    float vremeZabrane = 900; //15 min 

    void Start()
    {
        emojisInstance = gameObject.GetComponent<Emojis>();
    }

    public void ZakaziSveNotifikacije() {

        energijaDnevnaSoba = kontrolEnergija.VratiEnergijuDnevna();
        energijaKuhinjaSoba = kontrolEnergija.VratiEnergijuKuhinja();
        energijaKupatiloSoba = kontrolEnergija.VratiEnergijuKupatilo();
        energijaSpavacaSoba = kontrolEnergija.VratiEnergijuSpavaca();
        trenutnaVrednostCistoce = kontrolEnergija.VratiEnergijuCistoce();
        trenutnaVrednostCistoceZuba = kontrolEnergija.VratiEnergijuCistoceZuba();

        sekundeZaSmanjenjeSpavaca = kontrolEnergija.VratiSekundeSmanjenjeSpavaca();
        sekundeZaPovecanjeSpavaca = kontrolEnergija.VratiSekundePovecanjeSpavaca();
        sekundeZaSmanjenjeDnevna = kontrolEnergija.VratiSekundeSmanjenjeDnevna();
        sekundeZaSmanjenjeKuhinja = kontrolEnergija.VratiSekundeSmanjenjeKuhinja();
        sekundeZaSmanjenjeKupatilo = kontrolEnergija.VratiSekundeSmanjenjeKupatilo();
        sekundeZaSmanjenjeCistoce = sekundeZaSmanjenjeKupatilo * 2;
        sekundeZaSmanjenjeZubi = 3600;

        Debug.Log("Da Li Mogu Notif : " + Konstante.moguNotifikacije);
        Debug.Log("Notif dozvoljene : " + Konstante.notifDozvojene);


        if (Konstante.moguNotifikacije && Konstante.notifDozvojene)
        {
            ZakaziNotifikacije();
            ZakaziNotifikacijuZaDveNedelje();
            ZakaziNotifikacijuZaMesecDana();
            ZakaziNotifikacijuZaDesetDana();
            ZakaziNotifikacijuStvari();

            ZakaziNotifikacijuSpecialOffer();
        }
    }

    private void ZakaziFinalnuNotifikacijuBezUslova(int notifId, int zaKojeVreme, int idNotifikacije) {
        if (zaKojeVreme < 60)
        {
            zaKojeVreme = 60;
        }

        string lang = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset textFile = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + lang);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textFile.ToString());
        XmlNode first = xmlDoc.FirstChild;
        string infix = string.Empty;
        string poruka = first.ChildNodes[notifId].InnerText;
        if (lang == "Arapski")
        {
            poruka = ArabicFixer.Fix(poruka);
        }


        string imeIgraca = string.Empty;

        bool dslogovan = false;
        if (notifId == 1 || notifId == 2 || notifId == 3 || notifId == 4 || notifId == 9 || notifId == 10 || notifId == 11 || notifId == 12 || notifId == 18 || notifId == 21)
        {
            dslogovan = true;
        }

        if (PlayerPrefs.HasKey("SamoImeIgraca") && FacebookSve.facebooksve.DaLiSamLogovanNaFacebook() && dslogovan)
        {
            imeIgraca = PlayerPrefs.GetString("SamoImeIgraca", string.Empty);
        }
        else
        {
            infix = string.Empty;
        }
        poruka = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + infix + poruka + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);

        Debug.Log("ZakazujeBezUslova: " + poruka + " sa id:" +idNotifikacije+ " za: "+ zaKojeVreme);

        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("NotifikacijaStandardna", poruka, idNotifikacije, zaKojeVreme, notifId);
            }
        }
    }

    private void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        if (zaKojeVreme < 60) {
            zaKojeVreme = 60;
        }

        string lang = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset textFile = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + lang);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textFile.ToString());
        XmlNode first = xmlDoc.FirstChild;
        string infix = string.Empty;
        string poruka = first.ChildNodes[notifId].InnerText;
        if (lang == "Arapski") {
            poruka = ArabicFixer.Fix(poruka);
        }


        string imeIgraca = string.Empty;

        bool dslogovan = false;
        if (notifId == 1 || notifId == 2 || notifId == 3 || notifId == 4 || notifId == 9 || notifId == 10 || notifId == 11 || notifId == 12 || notifId == 18 || notifId == 21) {
            dslogovan = true;
        }

        if (PlayerPrefs.HasKey("SamoImeIgraca") && FacebookSve.facebooksve.DaLiSamLogovanNaFacebook() && dslogovan)
        {
            imeIgraca = PlayerPrefs.GetString("SamoImeIgraca", string.Empty);
        }
        else {
            infix = string.Empty;
        }
        poruka = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + infix + poruka + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);

        DateTime vreme = VratiVremeNotifikacije(zaKojeVreme);
        //proverimo da li je vreme ispred 21 sad da se u google play ne bi zezalo i ono samo izmesta na ujutru...mi hocemo da posle 9 se zakazuju notifikacije
        if (vreme.Hour > 21)
        {
            vreme = vreme.AddHours(24 - vreme.Hour);
            vreme = vreme.AddHours(9);
        }
        else if (vreme.Hour < 9) {
            vreme = vreme.AddHours(9 - vreme.Hour);
        }
        int vremeParam = (int)vreme.Subtract(System.DateTime.Now).TotalSeconds;  

        Debug.Log("ZakazujeSaUslovom: " + poruka + " sa id:" + idNotifikacije + " za: " + vremeParam);

        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("NotifikacijaStandardna", poruka, idNotifikacije, vremeParam, notifId);
            }
        }
    }

    private DateTime VratiVremeNotifikacije(int zaKojeVreme)
    {
        System.DateTime vremeNotifikacije;

        if (!PlayerPrefs.HasKey("ZabranaNotifikacije"))
        {
            DateTime vremeZabraneNovo = System.DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);
            DateTime novoVremeNotif = System.DateTime.Now.AddSeconds(zaKojeVreme);

            vremeNotifikacije = novoVremeNotif;

            PlayerPrefs.SetString("ZabranaNotifikacije", vremeZabraneNovo.ToBinary().ToString());
            PlayerPrefs.SetString("VremeNotifikacije", novoVremeNotif.ToBinary().ToString());

        }
        else
        {
            long temp = Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", System.DateTime.Now.ToBinary().ToString())); // String -> Int64
            DateTime sacuvano = DateTime.FromBinary(temp); // Inicijalizovan sacuvang objekat

            TimeSpan razlika = new TimeSpan(0);
                 
            long temp3 = Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString())); // String -> Int64
            DateTime sacuvanoVremeUlaza = DateTime.FromBinary(temp3); // Inicijalizovan sacuvang objekat

            long temp4 = Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", System.DateTime.Now.ToBinary().ToString())); // String -> Int64
            DateTime sacuvanoVremeNotifikacije = DateTime.FromBinary(temp4); // Inicijalizovan sacuvang objekat

            if (temp3 < temp4)
            {
                // znaci sigurno je da sam porukama izmenario vreme i sad hocu da oba brojaca pocnu
                DateTime novoSacuvanoVreme = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);
                PlayerPrefs.SetString("ZabranaNotifikacije", novoSacuvanoVreme.ToBinary().ToString());

                DateTime novoVremeNotifikacije = DateTime.Now.AddSeconds(zaKojeVreme);
                vremeNotifikacije = novoVremeNotifikacije;

                PlayerPrefs.SetString("VremeNotifikacije", novoVremeNotifikacije.ToBinary().ToString());
            }
            else if (sacuvano.Subtract(DateTime.Now.AddSeconds(zaKojeVreme)) < razlika)
            {
                DateTime noviDatum = System.DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);
                PlayerPrefs.SetString("ZabranaNotifikacije", noviDatum.ToBinary().ToString());
                DateTime novoVremeNotifikacije = System.DateTime.Now.AddSeconds(zaKojeVreme);
                vremeNotifikacije = novoVremeNotifikacije;
                PlayerPrefs.SetString("VremeNotifikacije", novoVremeNotifikacije.ToBinary().ToString());

            }
            else
            {
                DateTime novoVreme = sacuvano.AddSeconds(vremeZabrane);
                PlayerPrefs.SetString("ZabranaNotifikacije", novoVreme.ToBinary().ToString());

                DateTime novoVremeNotifikacije = sacuvano;
                vremeNotifikacije = novoVremeNotifikacije;
                PlayerPrefs.SetString("VremeNotifikacije", novoVremeNotifikacije.ToBinary().ToString());
            }
        }

        return vremeNotifikacije;
    }

    private void ZakaziNotifikacije()
    {
        ObrishiStareNotifikacije();

        if (Konstante.spavaAvatar)
        {
            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else
        {
            ZakaziNotifikacijuSpavacaSobaNeSpava();

            int vremeDnevnaSoba = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int vremeKuhinjaSoba = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int vremeKupatiloSoba = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
            int vremeCistoce = trenutnaVrednostCistoce * sekundeZaSmanjenjeCistoce;
            int vremeCistoceZuba = trenutnaVrednostCistoceZuba * sekundeZaSmanjenjeZubi;

            float beskonacnoVreme = 1000000000;

            if (vremeDnevnaSoba < 0)
            {
                vremeDnevnaSoba = 0;
            }
            if (vremeKuhinjaSoba < 0)
            {
                vremeKuhinjaSoba = 0;
            }
            if (vremeKupatiloSoba < 0)
            {
                vremeKupatiloSoba = 0;
            }
            if (vremeCistoce < 0)
            {
                vremeCistoce = 0;
            }
            if (vremeCistoceZuba < 0)
            {
                vremeCistoceZuba = 0;
            }

            if (vremeKuhinjaSoba <= beskonacnoVreme  && vremeKuhinjaSoba <= vremeDnevnaSoba && vremeKuhinjaSoba <= vremeCistoceZuba && vremeKuhinjaSoba <= vremeKupatiloSoba && vremeKuhinjaSoba <= vremeCistoce)
            {
                ZakaziNotifikacijuKuhinja();
            }
            else if (vremeKupatiloSoba <= beskonacnoVreme && vremeKupatiloSoba <= vremeDnevnaSoba && vremeKupatiloSoba <= vremeCistoceZuba && vremeKupatiloSoba <= vremeKuhinjaSoba && vremeKupatiloSoba <= vremeCistoce)
            {
                ZakaziNotifikacijuKupatilo();
            }
            else if (vremeDnevnaSoba <= beskonacnoVreme && vremeDnevnaSoba <= vremeKupatiloSoba && vremeDnevnaSoba <= vremeCistoceZuba && vremeDnevnaSoba <= vremeKuhinjaSoba && vremeDnevnaSoba <= vremeCistoce)
            {
                ZakaziNotifikacijuDnevnaSoba();
            }
            else if (vremeCistoce <= beskonacnoVreme && vremeCistoce <= vremeKupatiloSoba && vremeCistoce <= vremeCistoceZuba && vremeCistoce <= vremeKuhinjaSoba && vremeCistoce <= vremeDnevnaSoba)
            {
                ZakaziNotifikacijuKadJePrljav();
            }
            else if (vremeCistoceZuba <= beskonacnoVreme && vremeCistoceZuba <= vremeDnevnaSoba && vremeCistoceZuba <= vremeKupatiloSoba && vremeCistoceZuba <= vremeKuhinjaSoba && vremeCistoceZuba <= vremeCistoce)
            {
                ZakaziNotifikacijuKadSuPrljaviZubi();
            }
        }
    }

    private void ZakaziNotifikacijuKadSuPrljaviZubi()
    {
        int vreme = trenutnaVrednostCistoceZuba * 60 * 60;

        if (vreme < 0) {
            vreme = 0;
        }

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute *60 + DateTime.Now.Second);
            }
        }


        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikaciju(14, vreme, 109);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikaciju(15, vreme, 109);
        }
    }

    private void ZakaziNotifikacijuKadJePrljav()
    {
        int vreme = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo *2;

        if (vreme < 0)
        {
            vreme = 0;
        }

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
        }

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikaciju(20, vreme, 112);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikaciju(21, vreme, 112);
        }
    }

    private void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        int vreme = (100 - (int)energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
        }

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikaciju(9, vreme, 106);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikaciju(10, vreme, 106);
        }
    }

    private void ZakaziNotifikacijuSpavacaSobaNeSpava()
    { 
        int vreme = (int)energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;

        if (vreme < 0)
        {
            vreme = 0;
        }

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
        }

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikaciju(7, vreme, 105);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikaciju(8, vreme, 105);
        }
    }

    private void ZakaziNotifikacijuKuhinja()
    {
        int vreme = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;

        if (vreme < 0)
        {
            vreme = 0;
        }

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
        }

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikaciju(5, vreme, 104);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikaciju(6, vreme, 104);
        }
    }

    private void ZakaziNotifikacijuKupatilo()
    {
        int vreme = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;

        if (vreme < 0)
        {
            vreme = 0;
        }

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
        }

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikaciju(18, vreme, 111);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikaciju(19, vreme, 111);
        }
    }

    private void ZakaziNotifikacijuDnevnaSoba()
    {
        int vreme = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;

        if (vreme < 0)
        {
            vreme = 0;
        }

        int hour = DateTime.Now.Hour;
        if ((hour + vreme / 3600 >= 22 || hour + vreme / 3600 <= 8))
        {
            if (hour < 9)
            {
                vreme = 9 * 3600 - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
            else
            {
                vreme = 9 * 3600 + (24 * 3600) - (hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            }
        }

        int randomNumber = UnityEngine.Random.Range(0, 3);
        if (randomNumber == 0)
        {
            ZakaziNotifikacijuSminkanjeLakiranje(vreme);
        }
        else if (randomNumber == 1)
        {
            ZakaziNotifikacijuMiniGames(vreme);
        }
        else if (randomNumber == 2)
        {
            ZakaziNotifikacijuSpinTheWheel(vreme);
        }
    }

    private void ZakaziNotifikacijuStvari()
    {
        bool otkljucaneStvari = false;
        List<int> livingIndexValues = livingControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < livingIndexValues.Count; i++)
        {
            if (livingIndexValues[i] > 0)
            {
                otkljucaneStvari = true;
            }
        }

        List<int> kitchenIndexValues = kitchenControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < kitchenIndexValues.Count; i++)
        {
            if (kitchenIndexValues[i] > 0)
            {
                otkljucaneStvari = true;
            }
        }

        List<int> bathroomIndexValues = bathroomControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < bathroomIndexValues.Count; i++)
        {
            if (bathroomIndexValues[i] > 0)
            {
                otkljucaneStvari = true;
            }
        }

        List<int> bedroomIndexValues = bedroomControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < bedroomIndexValues.Count; i++)
        {
            if (bedroomIndexValues[i] > 0)
            {
                otkljucaneStvari = true;
            }
        }

        List<int> characterIndexValues = characterControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < characterIndexValues.Count; i++)
        {
            if (characterIndexValues[i] > 0)
            {
                otkljucaneStvari = true;
            }
        }

        if (otkljucaneStvari)
        {
            int vreme = 300; // 5min
            ZakaziFinalnuNotifikacijuBezUslova(13, vreme, 108);
        }

    }

    private void ZakaziNotifikacijuSpecialOffer() {
        if (Konstante.prikaziSpecial)
        {
            int vreme = 30;

            int randomNumber = UnityEngine.Random.Range(0, 2);
            if (randomNumber == 0)
            {
                ZakaziFinalnuNotifikacijuBezUslova(34, vreme, 120);
            }
            else if (randomNumber == 1)
            {
                ZakaziFinalnuNotifikacijuBezUslova(35, vreme, 120);
            }
        }
    }

    private void ZakaziNotifikacijuPregled()
    {
        int vreme = 30; // 0.5min

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(11, vreme, 107);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(12, vreme, 107);
        }
    }

    private void ZakaziNotifikacijuSminkanjeLakiranje(int vreme)
    {
        int vremeParam = vreme;
        ZakaziFinalnuNotifikacijuBezUslova(30, vremeParam, 110);
       
    }

    private void ZakaziNotifikacijuMiniGames(int vreme)
    {
        int vremeParam = vreme;

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(22, vremeParam, 113);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(23, vremeParam, 113);
        }
    }

    private void ZakaziNotifikacijuSpinTheWheel(int vreme)
    {
        int vremeParam = vreme;
        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(27, vremeParam, 118);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(28, vremeParam, 118);
        }
    }

    private void ZakaziNotifikacijuZaDveNedelje()
    {
        int vreme = 2 * 7 * 24 * 3600; // dve sedmice u sekundama

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(1, vreme, 102);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(2, vreme, 102);
        }
    }

    private void ZakaziNotifikacijuZaMesecDana()
    {
        int vreme = 30 * 24 * 3600; // mesec u sekundama

        int randomNumber = UnityEngine.Random.Range(0, 2);
        if (randomNumber == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(3, vreme, 103);
        }
        else if (randomNumber == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(4, vreme, 103);
        }
    }

    private void ZakaziNotifikacijuZaDesetDana() {
        int vreme = 10 * 24 * 3600; // 10 dana u sekundama

        int randomNumber = UnityEngine.Random.Range(0, 2);

        ZakaziFinalnuNotifikacijuBezUslova(0, vreme, 101);
    }

    public void ObrishiStareNotifikacije() {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtkaziNotifikacije();
        }
    }

    public string DecodeFromUtf8(string utf8String)
    {
        // copy the string as UTF-8 bytes.
        byte[] utf8Bytes = new byte[utf8String.Length];
        for (int i = 0; i < utf8String.Length; ++i)
        {
            utf8Bytes[i] = (byte)utf8String[i];
        }

        return Encoding.UTF8.GetString(utf8Bytes, 0, utf8Bytes.Length);
    }
}
