/*
 * Tracks a daily reward streak in PlayerPrefs: a stored day index, a claimed flag for each day and
 * the time of the last claim. PodesiDnevneNagrade and returning to the app both call
 * ProveriDnevniZadatak, which compares the stored time with now. It then advances the day, wipes
 * the streak after more than 48 hours, or sets up the first run, and updates the slider buttons,
 * the chest and Konstante.upaliDnevnenagradeEkran. PokupiNagradu grants the day's cards from
 * spisakNagrada through DodajDnevnuNagradu and restarts the clock.
 * PodesiSlajderKadZavrsisSaKartama then repaints the slider and, at index 29, marks the streak
 * finished.
 */
using UnityEngine;
using System;
using Malee;
using UnityEngine.UI;

public class KontrolaDnevnihNagrada : MonoBehaviour {
    public DecorDnevna dnevnaKontrola;
    public DecorKuhinja kuhinjaKontrola;
    public DecorKupatilo kupatiloKontrola;
    public DecorSpavaca spavacaKontrola;
    public DressCharacter dressKontrola;
    public static KontrolaDnevnihNagrada kontroladnevnihnagrada;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// PlayerPrefs keys for the food stock arrays, indexed in TipHrane order: index 0 is read for
    /// Drinks, 1 for FastFood, and so on to 5 for Veggies, so six entries are needed and their
    /// order must follow the enum.
    /// </summary>
    public string[] KljuceviZaHrane;
    /// <summary>
    /// Three chest objects; PodesiGlavniKovcegZaDan activates exactly one of them, 0 for ordinary
    /// days, 1 for indices 4, 9, 14, 19 and 24, and 2 for the last entry of spisakNagrada.
    /// </summary>
    public GameObject[] kovcezi;
    public Transform holderKarte;
    /// <summary>
    /// Child i is treated as the button for day index i, so the child count and order must follow
    /// spisakNagrada.
    /// </summary>
    public Transform slajder;
    /// <summary>
    /// Zero-based index of the current reward day, loaded from the "kojiDanUsao" pref in
    /// ProveriDnevniZadatak; -1 means no day is open yet, and PokupiNagradu grants nothing then.
    /// </summary>
    private int kojiDanUsao;

    [Space(10)]
    [Header("-----------------------------------------")]
    [Space(10)]
    [Reorderable]
    public NagradeFinalno spisakNagrada;
    
    public DialyRewardEkran dilayRewardEkran;
    /// <summary>
    /// Set in Start so OnApplicationPause ignores resume events that arrive before the component
    /// has started.
    /// </summary>
    private bool pauza;
    /// <summary>
    /// Checked first in ProveriDnevniZadatak; no code in this class changes it, so it stays true.
    /// </summary>
    private bool upaliDaily = true;

    public void PodesiDnevneNagrade()
    {
        Debug.Log("PodesiDnevneNagrade");
        // Once ZavrsioSaNagradama exists the streak check is skipped for good; OnApplicationPause
        // uses the same guard.
        if (!PlayerPrefs.HasKey("ZavrsioSaNagradama"))
            ProveriDnevniZadatak();
    }
    void Awake()
    {
    }

    // Use this for initialization
    void Start() {
        pauza = true;
    }
    void OnEnable()
    {
    }
    public void PokupiNagradu()
    {
        if (kojiDanUsao < 0)
            return;
        // The claim flag lets each day's rewards be granted only once; a second tap on the same
        // day does nothing.
        if(!PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString()))
        {
            Debug.Log("Dobija Nagradu Za Dan " + kojiDanUsao);
            PlayerPrefs.SetString("PokupioDnevnuNagradu" + kojiDanUsao.ToString(), "sss");
            DodajDnevnuNagradu(kojiDanUsao);
            // The clock restarts at the claim, not when the screen was shown, so the next 24 to 48
            // hour window is measured from this moment.
            SetujSadasnjeVreme();
        }  
    }

    void ProveriDnevniZadatak()
    {
        if (!upaliDaily)
            return;

        DateTime novo = DateTime.Now;
        // The time is kept as DateTime.ToBinary written as a decimal string. With no stored time
        // the default is now, so the difference is about zero hours and only the first-run branch
        // below can match.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
        DateTime staro = DateTime.FromBinary(temp);
        TimeSpan razlika = novo.Subtract(staro);
        // The cast truncates: 23 hours 59 minutes gives 23, which matches no branch and leaves
        // everything unchanged.
        int pozvan = (int)razlika.TotalHours;
        int usloviModulo = 24;
        int minimalanUslov = 48;
        Debug.Log("Dnevne nagrade Razlika je:  " + pozvan);
        kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao", - 1);
        // Example: a last claim 30 hours ago gives pozvan 30, inside 24..48, so the day may
        // advance; 49 hours or more falls to the reset branch.
        if (pozvan >= usloviModulo && pozvan <= minimalanUslov)
        {
            //Povecaj Brojac
            if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString()))
            {
                // Advances only if the current day was claimed; an unclaimed day stays current and
                // is offered again. After the first run the key for -1 exists, so the first 24
                // hour window moves the index from -1 to 0.
                kojiDanUsao++;
                Debug.Log("kojiDanUsao: " + kojiDanUsao);
                PlayerPrefs.SetInt("kojiDanUsao", kojiDanUsao);
                // Removes card objects left from the previous day so the reward screen can build a
                // fresh set.
                OcistiHolderSaKartama();
            }
            
            //Podesi slajder
            PodesiSlajder(kojiDanUsao, false);
            PodesiGlavniKovcegZaDan(kojiDanUsao);
            // Static flag read elsewhere to decide whether the reward screen opens.
            Konstante.upaliDnevnenagradeEkran = true;
            Debug.Log("Upali dnevne nagrade");
        }
        else if (pozvan > 48)
        {
            int tempInt = -1;
            PlayerPrefs.SetInt("kojiDanUsao", tempInt);
            // Clears the claim and PodesioNagradu flags for indices 0 to 29. The -1 claim key
            // written on the first run is outside this range and stays, so after a reset the next
            // 24 to 48 hour window again moves the index from -1 to 0.
            for (int i = 0; i < 30; i++)
            {
                PlayerPrefs.DeleteKey("PokupioDnevnuNagradu" + i.ToString());
                PlayerPrefs.DeleteKey("PodesioNagradu" + i.ToString());
            }

            //Resetuj slajdere
            PodesiSlajder(kojiDanUsao, true);
            // Restarts the clock so the reset streak waits a fresh 24 hours.
            SetujSadasnjeVreme();
            Debug.Log("Proslo je 48 sati, Resetujem broj ulaza na :  "+ PlayerPrefs.GetInt("kojiDanUsao", 0) );

        }
        else if (!PlayerPrefs.HasKey("PrviPutSetujVreme"))
        {
            //PODESI STARTNO VREME
            int tempInt = -1;
            // Runs once per install: records that setup is done and pre-sets the claim flag for
            // index -1, so the day counter can advance to 0 at the first 24 hour check.
            PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
            PlayerPrefs.SetString("PokupioDnevnuNagradu" + tempInt.ToString(), "sss");
            SetujSadasnjeVreme();
        }
    }

    void SetujSadasnjeVreme()
    {
        PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
    }

    void ResetujSlajder()
    {
        for (int i = 0; i < slajder.childCount; i++)
        {
            slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(DugmeZadatak.StanjeSlajderaDugme.Neaktivno);
        }
    }
    /// <summary>
    /// For each Item card, writes a pref keyed by the entry's kojiDan text plus the card name, the
    /// same key MaxBrojKarata treats as already handled; the loop stops at the first Item card
    /// whose key already exists.
    /// </summary>
    void SetujDaJeItemDodat(int kojiDan)
    {
        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Item)
            {
                if (!PlayerPrefs.HasKey(spisakNagrada[ kojiDanUsao].kojiDan + spisakNagrada[kojiDan].sveKarte[i].imeKarte))
                {
                    PlayerPrefs.SetString(spisakNagrada[kojiDan].kojiDan + spisakNagrada[kojiDan].sveKarte[i].imeKarte, "sss");
                }
                else
                    return;
            }
        }
    }
    /// <summary>
    /// Called once the day's cards are dealt: repaints the slider so the claimed day shows
    /// TOGGLE_OFF and records its item cards. At index 29 it writes ZavrsioSaNagradama, after which
    /// neither PodesiDnevneNagrade nor a resume checks the streak again.
    /// </summary>
    public void PodesiSlajderKadZavrsisSaKartama()
    {
        PodesiSlajder(kojiDanUsao, false);
        SetujDaJeItemDodat(kojiDanUsao);
        if(kojiDanUsao == 29)
        {
            Debug.Log("Zavrsio SA NAGRADAMA");
            PlayerPrefs.SetString("ZavrsioSaNagradama", "sss");
        }    
    }
    void PodesiSlajder(int kojiDan, bool samoReset)
    {
       
        // Every button starts Neaktivno, so a negative day or a reset request returns with the
        // whole row inactive.
        ResetujSlajder();
        if(kojiDan < 0 || samoReset)
        {
            return;
        }   
        for (int i = 0; i < slajder.childCount;i++)
        {
            // The claimed state wins over the current day: if day kojiDan was already claimed, its
            // button shows TOGGLE_OFF, not Aktivno.
            if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + i.ToString()))
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(DugmeZadatak.StanjeSlajderaDugme.TOGGLE_OFF);
            }
            else if (i == kojiDan)
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(DugmeZadatak.StanjeSlajderaDugme.Aktivno);
            }
            else
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(DugmeZadatak.StanjeSlajderaDugme.Neaktivno);
            }   
        }
    }


    void PodesiGlavniKovcegZaDan(int kojiDan)
    {
        // The last-entry test comes first, so with 30 entries index 29 shows chest 2; with 25
        // entries index 24 would show chest 2 instead of chest 1.
        if(kojiDan == spisakNagrada.Length -1)
        {
            kovcezi[0].SetActive(false);
            kovcezi[1].SetActive(false);
            kovcezi[2].SetActive(true);
            return;
        }
        // Indices 4, 9, 14, 19 and 24 are days 5, 10, 15, 20 and 25 counted from one.
        if(kojiDan == 4 || kojiDan == 9 || kojiDan == 14 || kojiDan == 19 || kojiDan == 24)
        {
            kovcezi[0].SetActive(false);
            kovcezi[1].SetActive(true);
            kovcezi[2].SetActive(false);
        }
        else
        {
            kovcezi[0].SetActive(true);
            kovcezi[1].SetActive(false);
            kovcezi[2].SetActive(false);
        }    
    }


    void OcistiHolderSaKartama()
    {
        
        for (int i = 0; i < holderKarte.childCount; i++)
        {
            
            // Destroy takes effect at the end of the frame, so childCount does not shrink during
            // this loop and every child is visited.
            Destroy(holderKarte.GetChild(i).gameObject);
        }
        dilayRewardEkran.ResetujStanja();
    }
    /// <summary>
    /// Asks each of the five room and dress-up controllers to run SetOnEnd once rewards have
    /// changed their items.
    /// </summary>
    void ZapamtiSveIteme()
    {
        dnevnaKontrola.SetOnEnd();
        kuhinjaKontrola.SetOnEnd();
        kupatiloKontrola.SetOnEnd();
        spavacaKontrola.SetOnEnd();
        dressKontrola.SetOnEnd();
    }
    /// <summary>
    /// The integer values of these kinds are copied into ElementiDnevihZadataka.tipKarte, so
    /// reordering them changes what callers read.
    /// </summary>
    public enum TipKarte
    {
        Novcic,
        Dijmanat,
        Item,
        Hrana
    }
    public enum Soba
    {
        dnevna,
        kuhinja,
        kupatilo,
        spavaca,
        dressup
    }
    /// <summary>
    /// The position of each value picks the KljuceviZaHrane key, so this order must match that
    /// array.
    /// </summary>
    public enum TipHrane
    {
        Drinks,
        FastFood,
        Fruits,
        Meals,
        Sweets,
        Veggies
    }
    /// <summary>
    /// Grants every card of one entry: coins and diamonds go to kontrolaNovcica, Item cards unlock
    /// a DayType batch on all five controllers, and food cards add to a stored stock array. It
    /// writes no claim flag, so each caller decides whether a repeat grant is allowed.
    /// </summary>
    void DodajDnevnuNagradu(int kojiDan)
    {
        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if ((int)spisakNagrada[kojiDan].sveKarte[i].tipKarte == (int)TipKarte.Novcic)
            {
                kontrolaNovcica.PovecajBrojKoina(spisakNagrada[kojiDan].sveKarte[i].brojNovcica);
            }
            else if (spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Dijmanat)
            {
                kontrolaNovcica.PovecajBrojDijamanata(spisakNagrada[kojiDan].sveKarte[i].brojDijamanta);
            }
            else if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Item)
            {
                // Item cards unlock something only on indices 4, 9, 14, 19, 24 and 29; on any
                // other day an Item card grants nothing here.
                if (kojiDan == 4)
                {
                    dnevnaKontrola.SetItemsUnlocked(Konstante.DayType.Day5);
                    kuhinjaKontrola.SetItemsUnlocked(Konstante.DayType.Day5);
                    kupatiloKontrola.SetItemsUnlocked(Konstante.DayType.Day5);
                    spavacaKontrola.SetItemsUnlocked(Konstante.DayType.Day5);
                    dressKontrola.SetItemsUnlocked(Konstante.DayType.Day5);
                }
                else if (kojiDan == 9)
                {
                    dnevnaKontrola.SetItemsUnlocked(Konstante.DayType.Day10);
                    kuhinjaKontrola.SetItemsUnlocked(Konstante.DayType.Day10);
                    kupatiloKontrola.SetItemsUnlocked(Konstante.DayType.Day10);
                    spavacaKontrola.SetItemsUnlocked(Konstante.DayType.Day10);
                    dressKontrola.SetItemsUnlocked(Konstante.DayType.Day10);
                }
                else if (kojiDan == 14)
                {
                    dnevnaKontrola.SetItemsUnlocked(Konstante.DayType.Day15);
                    kuhinjaKontrola.SetItemsUnlocked(Konstante.DayType.Day15);
                    kupatiloKontrola.SetItemsUnlocked(Konstante.DayType.Day15);
                    spavacaKontrola.SetItemsUnlocked(Konstante.DayType.Day15);
                    dressKontrola.SetItemsUnlocked(Konstante.DayType.Day15);
                }
                else if (kojiDan == 19)
                {
                    dnevnaKontrola.SetItemsUnlocked(Konstante.DayType.Day20);
                    kuhinjaKontrola.SetItemsUnlocked(Konstante.DayType.Day20);
                    kupatiloKontrola.SetItemsUnlocked(Konstante.DayType.Day20);
                    spavacaKontrola.SetItemsUnlocked(Konstante.DayType.Day20);
                    dressKontrola.SetItemsUnlocked(Konstante.DayType.Day20);
                }
                else if (kojiDan == 24)
                {
                    dnevnaKontrola.SetItemsUnlocked(Konstante.DayType.Day25);
                    kuhinjaKontrola.SetItemsUnlocked(Konstante.DayType.Day25);
                    kupatiloKontrola.SetItemsUnlocked(Konstante.DayType.Day25);
                    spavacaKontrola.SetItemsUnlocked(Konstante.DayType.Day25);
                    dressKontrola.SetItemsUnlocked(Konstante.DayType.Day25);
                }
                else if (kojiDan == 29)
                {
                    dnevnaKontrola.SetItemsUnlocked(Konstante.DayType.Day30);
                    kuhinjaKontrola.SetItemsUnlocked(Konstante.DayType.Day30);
                    kupatiloKontrola.SetItemsUnlocked(Konstante.DayType.Day30);
                    spavacaKontrola.SetItemsUnlocked(Konstante.DayType.Day30);
                    dressKontrola.SetItemsUnlocked(Konstante.DayType.Day30);
                }
            }
            else if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Hrana)
            {
                // Each food category is an 8-int array in PlayerPrefs, read with default 0;
                // redBrojHrane picks the slot, which must be 0 to 7, and kolicinaHrane is added to
                // it. Example: a Fruits card with redBrojHrane 3 and kolicinaHrane 2 raises slot 3
                // of the array under KljuceviZaHrane[2] by 2.
                int[] temp = new int[8];
                if((int)spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == (int)TipHrane.Drinks)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[0], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[0], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.FastFood)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[1], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[1], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Fruits)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[2], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[2], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Meals)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[3], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[3], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Sweets)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[4], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[4], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Veggies)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[5], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[5], temp);
                }
            }
        }
        // Runs once after all cards, even when none of them was an Item card.
        ZapamtiSveIteme();
    }

    /// <summary>
    /// Grants entry kojiIndex of spisakNagrada directly, bypassing the claim flag, the day counter
    /// and the clock.
    /// </summary>
    public void DodajNagraduIzShopa(int kojiIndex)
    {
        DodajDnevnuNagradu(kojiIndex);
    }

    bool ProveriDaliTrebaDaIzadjeDnevnaNagrda()
    {
        DateTime novo = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
        DateTime staro = DateTime.FromBinary(temp);
        TimeSpan razlika = novo.Subtract(staro);
        int pozvan = (int)razlika.TotalSeconds;
        if (pozvan >= 24 && pozvan <= 48)
        {
            
            return true;
        }
        return false;
    }

    void OnApplicationPause(bool paused)
    {
        if (pauza)
        {
            // paused false means the app is coming back to the foreground, so the streak is
            // rechecked on every resume until it is finished.
            if (!paused)
            {
                if(!PlayerPrefs.HasKey("ZavrsioSaNagradama"))
                    ProveriDnevniZadatak();
                
            }

        }
    }


    /// <summary>
    /// Builds display data for one card. tipKarte holds the TipKarte value as an int and dobitak is
    /// filled for coins and diamonds. Food cards get their icon index; item cards take theirs from
    /// the first entry of itemi only. brojKarata is not set here.
    /// </summary>
    public ElementiDnevihZadataka VratiElementeDnevnihZadataka(int kojiDan, int kojaKarta)
    {
        ElementiDnevihZadataka returnValue = new ElementiDnevihZadataka();
        if ((int)spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == (int)TipKarte.Novcic)
        {
            returnValue.tipKarte = (int)TipKarte.Novcic;
            returnValue.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojNovcica;
        }
        else if(spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Dijmanat)
        {
            returnValue.tipKarte = (int)TipKarte.Dijmanat;
            returnValue.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojDijamanta;
        }
        else if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Item)
        {
            returnValue.tipKarte = (int)TipKarte.Item;
            returnValue.ikonicaItema = spisakNagrada[kojiDan].sveKarte[kojaKarta].itemi[0].ikonicaItemi;
        }
        else if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Hrana)
        {

            returnValue.tipKarte = (int)TipKarte.Hrana;
            returnValue.ikonicaHrana = spisakNagrada[kojiDan].sveKarte[kojaKarta].hrane.ikonicaHrana;
        }

        return returnValue;
    }

    /// <summary>
    /// Counts the cards of a day whose key, the entry's kojiDan text followed by imeKarte, is not
    /// yet in PlayerPrefs. Example: kojiDan "day5" and card "card1" give the key "day5card1".
    /// </summary>
    public int MaxBrojKarata(int kojiDan)
    {
        int ret = 0;
        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if (!PlayerPrefs.HasKey(spisakNagrada[kojiDan].kojiDan + spisakNagrada[kojiDan].sveKarte[i].imeKarte))
            {
                ret ++;
            }
        }

        return ret;
    }

    [Serializable]
    public class Nagrade
    {
        /// <summary>
        /// Used as the prefix of each card's PlayerPrefs key; two entries sharing it would also
        /// share keys for cards with the same name.
        /// </summary>
        public string kojiDan;
        public Karta[] sveKarte;
    }

    [Serializable]
    public class NagradeFinalno : ReorderableArray<Nagrade>
    {
    }


    [Serializable]
    public class kartaElement : ReorderableArray<Karta>
    {
    }
    /// <summary>
    /// Only the fields that match tipKarte are read: brojNovcica for Novcic, brojDijamanta for
    /// Dijmanat, itemi for Item and hrane for Hrana.
    /// </summary>
    [Serializable]
    public class Karta
    {
        public string imeKarte;
        [Header("-----------------------------------------")]
        public TipKarte tipKarte;
        [Header("-----------------------------------------")]
        public int brojNovcica;
        public int brojDijamanta;
        [Space(2)]
        [Header("-----------------------------------------")]
        [Space(2)]
        public Items[] itemi;
        [Space(2)]
        [Header("-----------------------------------------")]
        [Space(2)]
        public TipoviHrane hrane;
    }
    
    [Serializable]
    public class Items
    {
        public Soba kojaSoba;
        public int ikonicaItemi;
    }
    [Serializable]
    public class TipoviHrane
    {
        public TipHrane kojaHrana;
        public int redBrojHrane;
        public int kolicinaHrane;
        public int ikonicaHrana;
    }
}

/// <summary>
/// Plain result of VratiElementeDnevnihZadataka; tipKarte holds a KontrolaDnevnihNagrada.TipKarte
/// value cast to int.
/// </summary>
public class ElementiDnevihZadataka
{
    public int brojKarata;
    public int tipKarte;
    public int dobitak;
    public int ikonicaHrana;
    public int ikonicaItema;
}
