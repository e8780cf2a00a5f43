/*
 * Tracks four room meters (energijaDnevnaSoba, energijaKuhinjaSoba, energijaKupatiloSoba,
 * energijaSpavacaSoba) and two cleanliness values, and raises or lowers them over time. On exit,
 * pause or disable they are written to PlayerPrefs with a timestamp. On Awake or resume,
 * ProveriPosleVremenskePauze adjusts them by the wall-clock time passed since that timestamp.
 * While running, Tajmer fires once per second and steps each meter when its own counter reaches
 * its interval; every change ends in a ProveriEnergiju* call that sets static flags on Konstante
 * below 10 and updates tint materials. Update eases the displayed values on the DugmeSoba buttons
 * toward the real ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KontrolaEnergija : MonoBehaviour
{
    /// <summary>
    /// Only the alpha of this material's "_TintColor" is changed: it is set from
    /// trenutnaVrednostCistoce when dirty, or faded toward 0 each frame while washing.
    /// </summary>
    public Material strokaMat;

    /// <summary>
    /// Per-meter second counters, incremented by Tajmer and reset to 0 only when they reach their
    /// interval, so a partial count carries over when a mode flag switches.
    /// </summary>
    private int brojacSekundiDnevna;
    private int brojacSekundiKuhinja;
    private int brojacSekundiKupatilo;
    private int brojacSekundiSpavaca;
    private int energijaDnevnaSoba = 100;
    private int energijaKuhinjaSoba = 100;
    /// <summary>
    /// Every field initializer in this block is overwritten in Awake from PlayerPrefs, whose
    /// first-run defaults differ from the values here.
    /// </summary>
    private int energijaKupatiloSoba = 30;
    /// <summary>
    /// Float, unlike the others, because sleeping time passed while away adds fractional amounts in
    /// ProveriSpavacu.
    /// </summary>
    private float energijaSpavacaSoba = 100;
    /// <summary>
    /// False until Start runs, so OnApplicationPause ignores any pause or resume that arrives
    /// before then.
    /// </summary>
    private bool pauza;
    /// <summary>
    /// While true, SmanjiKupatiloZa1 stops lowering the bathroom values, ProveriEnergijuCistoce
    /// leaves strokaMat alone and Update fades its alpha to 0.
    /// </summary>
    private bool pranjeAktivno;
    /// <summary>
    /// Static, so it keeps its value across scene loads; set only just before Application.Quit.
    /// </summary>
    public static bool ubioIgru = false;

    public GameObject healthEfekat;
    public GameObject sizeEfekat;
    public GameObject sleepEfekat;
    public GameObject hungryEfekat;
    public GameObject adultEfekat;
    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public LevelKontroler levelKontroler;
    public SpavacaSoba spavacaSoba;
    public KontrolaNotifikacija kontrolaNotif;
    public Material strokaZubi;
    public KontrolaZvuka kontrolaZvuka;
    public GameObject muve;
    public Color pomocnaBoja;
    public KontrolaTajmeraSpavanje kontrolaTajmer;

    /// <summary>
    /// The Range attribute limits inspector values to 1..500, which keeps these divisors in the
    /// elapsed-time calculations above zero when set from the inspector.
    /// </summary>
    [Range(1, 500)] public int sekundeZaSmanjenjeDnevna = 20;
    [Range(1, 500)] public int sekundeZaPovecanjeDnevna = 20;
    [Range(1, 500)] public int sekundeZaSmanjenjeKuhinja = 20;
    [Range(1, 500)] public int sekundeZaSmanjenjeKupatilo = 20;
    [Range(1, 500)] public int sekundeZaSmanjenjeSpavaca = 20;
    /// <summary>
    /// Replaced in Awake by Konstante.vremePovecanjaSpavanja1, so the inspector value here is never
    /// used.
    /// </summary>
    [Range(1, 500)] public int sekundeZaPovecanjeSpavaca = 20;
    
    private int trenutnaVrednostCistoce = 25;
    private int trenutnaVrednostCistoceZuba = 25;
    /// <summary>
    /// Displayed values eased toward the real ones in Update; starting at -1 makes the first frame
    /// always differ from any stored value and push an update.
    /// </summary>
    private float trenutnaVrednostDnevna = -1;
    private float trenutnaVrednostKuhinja = -1;
    private float trenutnaVrednostKupatilo = -1;
    private float trenutnaVrednostSpavaca = -1;
    /// <summary>
    /// Fraction of the remaining gap closed per frame: going from 50 to 60 shows 51, then 51.9, and
    /// so on until within 0.01.
    /// </summary>
    private float brzinaLerpa = 0.1f;


    /// <summary>
    /// No clamp is applied; the value is stored, then re-checked, which also re-tints strokaZubi
    /// and writes it to PlayerPrefs.
    /// </summary>
    public void PodesiVrednostCistoceZuba(int vrednost)
    {
        trenutnaVrednostCistoceZuba = vrednost;
        ProveriEnergijuCistoceZuba();
    }

    public void PopioFunnyPotion()
    {
    }

    public void PopioPotionBaby()
    {
        if (sizeEfekat != null) sizeEfekat.SetActive(true);
    }

    public void PopioPotionAdult()
    {
        if (adultEfekat != null) adultEfekat.SetActive(true);
    }

    /// <summary>
    /// Turns off only the hungry, size and adult effects; sleepEfekat and healthEfekat are left as
    /// they are.
    /// </summary>
    public void UgasiSveEfekteKadIzadjeIzKuhinje()
    {
        if (hungryEfekat != null) hungryEfekat.SetActive(false);
        if (sizeEfekat != null) sizeEfekat.SetActive(false);
        if (adultEfekat != null) adultEfekat.SetActive(false);
    }

    /// <summary>
    /// The timestamp is stored as a string from DateTime.ToBinary because PlayerPrefs has no long
    /// type; the Proveri* methods parse it back with Convert.ToInt64 and FromBinary. Nothing is
    /// flushed to disk here, so callers follow with PlayerPrefs.Save.
    /// </summary>
    public void SacuvajEnergijeIvremeIzlaz()
    {
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        Debug.Log("sacuvao energije ");
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetFloat("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }

    /// <summary>
    /// Order matters: values and the sleep flag are written, total play time is extended,
    /// notifications are scheduled, and only then PlayerPrefs.Save runs before Application.Quit.
    /// </summary>
    public void IzlaziIzIgreSigurno()
    {
        SacuvajEnergijeIvremeIzlaz();
        Debug.Log(" *************************   Izlazim iz Igre ************************* " + Konstante.spavaAvatar +
                  Konstante.moguNotifikacije + Konstante.notifDozvojene);
        if (Konstante.spavaAvatar)
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        else
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");

        // Adds this session's Time.realtimeSinceStartup to the stored total, so totals accumulate
        // across launches.
        var ukupnoVreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0f);
        ukupnoVreme += Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVreme);
        if (kontrolaNotif != null)
            kontrolaNotif.ZakaziSveNotifikacije();
        ubioIgru = true;
        PlayerPrefs.Save();
        Application.Quit();
    }

    void OnDisable()
    {
        SacuvajEnergijeIvremeIzlaz();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// kontrolaZvuka is initialised first; then saved values are loaded, the buttons are set
    /// directly to the loaded values, and the level data is loaded before the elapsed-time pass,
    /// which can award points through DodajEnergijuDnevna.
    /// </summary>
    private void Awake()
    {
        kontrolaZvuka.InicijalizujZvuke();
        sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja1;
        Konstante.konacnoVremePovecanjaSpavanja = sekundeZaPovecanjeSpavaca;
        var enerDnevna = PlayerPrefs.GetInt("EnergijaSobaIgra", 50);
        energijaDnevnaSoba = enerDnevna;
        var enerKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja", 85);
        energijaKuhinjaSoba = enerKuhinja;
        var enerKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo", 30);
        energijaKupatiloSoba = enerKupatilo;
        var enerSpavaca = PlayerPrefs.GetFloat("EnergijaSpavacaSoba", 50);
        energijaSpavacaSoba = enerSpavaca;
        var cistoca = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 35);
        trenutnaVrednostCistoce = cistoca;
        var cistocaZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 35);
        trenutnaVrednostCistoceZuba = cistocaZuba;
        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        // The bathroom button always shows the sum of three values: energijaKupatiloSoba plus both
        // cleanliness values.
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
        levelKontroler.UcitajNaAwakeIzEnergijaKontrolera();
        ProveriPosleVremenskePauze();
    }

    private void Start()
    {
        // InvokeRepeating by name starts Tajmer one second after Start and then calls it every
        // second.
        pauza = true;
        pranjeAktivno = false;
        InvokeRepeating("Tajmer", 1, 1);
    }

    /// <summary>
    /// The entry timestamp is saved first. The meters are then adjusted for elapsed time and only
    /// after that re-checked, so flags and tints reflect the adjusted values.
    /// </summary>
    private void ProveriPosleVremenskePauze()
    {
        PlayerPrefs.SetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString());
        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriKupatilo();
        ProveriSpavacu();
        ProveriCistocu();
        ProveriCistocuZuba();
        Debug.Log("ProveriPosleVremenskePauze");
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuSpavanje();
        ProveriEnergijuCistoce();
        ProveriEnergijuCistoceZuba();
    }

    /// <summary>
    /// Each of these four checks maps one meter to one Konstante flag, true when below 10: a value
    /// of 9 sets it, 10 clears it.
    /// </summary>
    private void ProveriEnergijuDnevna()
    {
        if (energijaDnevnaSoba < 10)
            Konstante.smorenJe = true;
        else
            Konstante.smorenJe = false;
    }

    private void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba < 10)
            Konstante.gladanJe = true;
        else
            Konstante.gladanJe = false;
    }

    public void ProveriEnergijuKupatilo()
    {
        Debug.Log("ProveriEnergijuKupatilo: " + energijaKupatiloSoba);
        if (energijaKupatiloSoba < 10)
            Konstante.pishkiMuSe = true;
        else
            Konstante.pishkiMuSe = false;
    }

    private void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba < 10)
            Konstante.umoranJe = true;
        else
            Konstante.umoranJe = false;
        Debug.Log("ProveriEnergijuSpavanje: " + energijaSpavacaSoba);
        // Waking needs all three conditions: full energy, the avatar sleeping, and spavacaSoba
        // active in the hierarchy. It also clears the saved sleep flag and awards 20 points.
        if (energijaSpavacaSoba >= 100 && Konstante.spavaAvatar && spavacaSoba.gameObject.activeInHierarchy)
        {
            Debug.Log("Probudi Avatara kad je energija puna");
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            spavacaSoba.ProbudiAvataraKadJeEnergijaPuna();
            levelKontroler.PovecajPoene(20);
        }
    }

    /// <summary>
    /// Fills sleep energy and wakes the avatar directly, without ProveriEnergijuSpavanje, so no
    /// points are awarded here.
    /// </summary>
    public void TajmerJeNegativan()
    {
        energijaSpavacaSoba = 100;
        Debug.Log("TajmerJeNegativan");
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        spavacaSoba.ProbudiAvataraKadJeEnergijaPuna();
    }

    private void ProveriEnergijuCistoce()
    {
        Debug.Log("cistoca je: " + trenutnaVrednostCistoce);
        // Below 10 the muve object is shown; at 10 or above it is hidden.
        if (trenutnaVrednostCistoce < 10)
            Konstante.prljavJe = true;
        else
            Konstante.prljavJe = false;
        if (Konstante.prljavJe)
        {
            if (muve != null) muve.SetActive(true);
        }
        else if (muve != null)
        {
            muve.SetActive(false);
        }

        // Dirt alpha is 0.4 - value * 0.1: a value of 0 gives 0.4 and 2 gives 0.2. Nothing is
        // written while washing, so Update's fade is not overwritten.
        if (Konstante.prljavJe && !pranjeAktivno)
            strokaMat.SetColor("_TintColor",
                new Color(strokaMat.GetColor("_TintColor").r, strokaMat.GetColor("_TintColor").g,
                    strokaMat.GetColor("_TintColor").b, 0.4f - trenutnaVrednostCistoce * 0.1f));
        else if (!pranjeAktivno)
            strokaMat.SetColor("_TintColor", new Color(strokaMat.GetColor("_TintColor").r,
                strokaMat.GetColor("_TintColor").g, strokaMat.GetColor("_TintColor").b, 0));
    }

    private void ProveriEnergijuCistoceZuba()
    {
        if (trenutnaVrednostCistoceZuba < 10)
            Konstante.prljaviZubi = true;
        else
            Konstante.prljaviZubi = false;
        // Alpha rises as teeth cleanliness falls: 25 gives 1 - 25/35 ≈ 0.29, 0 gives 1. The value
        // is also written to PlayerPrefs right away.
        strokaZubi.SetColor("_TintColor",
            new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1 - trenutnaVrednostCistoceZuba / 35f));
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }

    /// <summary>
    /// The branches are exclusive; after a mini game or coloring session, time away is replaced by
    /// game time, and the wall-clock decay for this meter is skipped.
    /// </summary>
    private void ProveriDnevnuSobu()
    {
        if (Konstante.odigraoMiniIgricu)
        {
            // Time.time difference since the mini game started: 64 s gives RoundToInt(6.4) = 6
            // added to dnevna and taken from kuhinja, and RoundToInt(3.2) = 3 taken from sleep.
            var protekloVreme = Time.time - Konstante.vremePaljenjaMiniIgrice;
            var brojKojiSePovecava = Mathf.RoundToInt(protekloVreme / 10);
            var brojKojiSePovecavaDva = Mathf.RoundToInt(protekloVreme / 20);
            DodajEnergijuDnevna(brojKojiSePovecava);
            SmanjiEnergijuKuhinja(brojKojiSePovecava);
            SmanjiEnergijuSpavanje(brojKojiSePovecavaDva);
        }
        else if (Konstante.igraoBojankice)
        {
            // Coloring uses shorter divisors: 64 s gives RoundToInt(10.67) = 11 added to dnevna
            // and RoundToInt(5.33) = 5 taken from both kuhinja and sleep.
            var protekloVreme = Time.time - Konstante.vremePaljenjaBojankice;
            var brojKojiSePovecava = Mathf.RoundToInt(protekloVreme / 6);
            var brojKojiSePovecavaDva = Mathf.RoundToInt(protekloVreme / 12);
            DodajEnergijuDnevna(brojKojiSePovecava);
            SmanjiEnergijuKuhinja(brojKojiSePovecavaDva);
            SmanjiEnergijuSpavanje(brojKojiSePovecavaDva);
        }
        else if (Konstante.namestioDragulje)
        {
            Konstante.namestioDragulje = false;
            DodajEnergijuDnevna(100);
        }
        else
        {
            var trenutnoVreme = System.DateTime.Now;
            // With no saved timestamp the default is the current time, so elapsed time is about 0
            // and nothing is subtracted.
            var staroVreme = PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
            var staroVremeInt = System.Convert.ToInt64(staroVreme);
            var start = System.DateTime.FromBinary(staroVremeInt);
            var razlika = trenutnoVreme.Subtract(start);
            // The cast binds to TotalSeconds before the division, so whole seconds are
            // integer-divided: 1000 s with an interval of 20 removes 50, and 59.9 s removes 2.
            var energijaZaOduzeti = (int)razlika.TotalSeconds / sekundeZaSmanjenjeDnevna;
            SmanjiEnergijuDnevna(energijaZaOduzeti);
        }

        // Session flags are cleared after any branch, so a later resume falls back to wall-clock
        // decay.
        Konstante.igraoBojankice = false;
        Konstante.poceoMiniIgricu = false;
        Konstante.odigraoMiniIgricu = false;
    }

    private void ProveriKuhinju()
    {
        var trenutnoVreme = System.DateTime.Now;
        var staroVreme = PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        var staroVremeInt = System.Convert.ToInt64(staroVreme);
        var start = System.DateTime.FromBinary(staroVremeInt);
        var razlika = trenutnoVreme.Subtract(start);
        var energijaZaOduzeti = (int)razlika.TotalSeconds / sekundeZaSmanjenjeKuhinja;
        SmanjiEnergijuKuhinja(energijaZaOduzeti);
    }

    private void ProveriKupatilo()
    {
        var trenutnoVreme = System.DateTime.Now;
        var staroVreme = PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        var staroVremeInt = System.Convert.ToInt64(staroVreme);
        var start = System.DateTime.FromBinary(staroVremeInt);
        var razlika = trenutnoVreme.Subtract(start);
        var energijaZaOduzeti = (int)razlika.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuKupatilo(energijaZaOduzeti);
    }

    private void ProveriSpavacu()
    {
        var trenutnoVreme = System.DateTime.Now;
        var staroVreme = PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        var staroVremeInt = System.Convert.ToInt64(staroVreme);
        var start = System.DateTime.FromBinary(staroVremeInt);
        var razlika = trenutnoVreme.Subtract(start);
        // The sleep state saved at exit decides the direction and also restores
        // Konstante.spavaAvatar for this session.
        var ostavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");
        if (ostavljenDaSpava == "ne")
        {
            Konstante.spavaAvatar = false;
            Debug.Log("nije spavao");
            // Awake, time away drains sleep energy one point per 300 s, regardless of
            // sekundeZaSmanjenjeSpavaca: 900 s removes 3.
            var vreme = 3 * 100;
            var energijaZaOduzeti = (int)razlika.TotalSeconds / vreme;
            SmanjiEnergijuSpavanje(energijaZaOduzeti);
        }
        else
        {
            Konstante.spavaAvatar = true;
            Debug.Log("bio je spavao");
            // Asleep, float division keeps fractions: 30 s with an interval of 20 adds 1.5.
            var energijaZaUvecanje = (float)razlika.TotalSeconds / sekundeZaPovecanjeSpavaca;
            DodajEnergijuSpavanje(energijaZaUvecanje);
        }
    }

    private void ProveriCistocu()
    {
        var trenutnoVreme = System.DateTime.Now;
        var staroVreme = PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        var staroVremeInt = System.Convert.ToInt64(staroVreme);
        var start = System.DateTime.FromBinary(staroVremeInt);
        var razlika = trenutnoVreme.Subtract(start);
        // Uses the bathroom interval, then halves it: 1000 s at 20 gives 50, so 25 is removed.
        var energijaZaOduzeti = (int)razlika.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuCistoce(energijaZaOduzeti / 2);
    }

    private void ProveriCistocuZuba()
    {
        var trenutnoVreme = System.DateTime.Now;
        var staroVreme = PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        var staroVremeInt = System.Convert.ToInt64(staroVreme);
        var start = System.DateTime.FromBinary(staroVremeInt);
        var razlika = trenutnoVreme.Subtract(start);
        // Whole hours only, halved: 5.9 h gives 5, so 2 is removed; under two hours removes
        // nothing.
        var energijaZaOduzeti = (int)razlika.TotalHours;
        SmanjiEnergijuCistoceZuba(energijaZaOduzeti / 2);
    }


    public int VratiVrednostBrojacaDokSpava()
    {
        return brojacSekundiSpavaca;
    }

    /// <summary>
    /// Awake sets this interval and sekundeZaPovecanjeSpavaca to the same value, so the next Tajmer
    /// tick reaches the threshold and steps sleep energy at once.
    /// </summary>
    public void PodesiBrojacSpavaca()
    {
        brojacSekundiSpavaca = Konstante.konacnoVremePovecanjaSpavanja - 1;
    }

    
    public void ResetujBrojacZaSpavanje()
    {
        brojacSekundiSpavaca = 0;
    }
    
    /// <summary>
    /// Invoked once per second; all four counters advance every tick, but the living-room and
    /// bedroom counters are compared against an increase or decrease interval depending on the
    /// current Konstante flag.
    /// </summary>
    private void Tajmer()
    {
        brojacSekundiDnevna += 1;
        brojacSekundiKuhinja += 1;
        brojacSekundiKupatilo += 1;
        brojacSekundiSpavaca += 1;
        if (Konstante.mazisAvatara)
        {
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna)
            {
                brojacSekundiDnevna = 0;
                // Points come only while the meter is below 100, so petting at full energy earns
                // nothing.
                if (energijaDnevnaSoba < 100) levelKontroler.PovecajPoene(3);
                PovecajDnevnuZa1();
            }
        }
        else
        {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna)
            {
                brojacSekundiDnevna = 0;

                SmanjiDnevnuZa1();
            }
        }


        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;

            SmanjiKuhinjuZa1();
        }


        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;

            SmanjiKupatiloZa1();
        }

        if (Konstante.spavaAvatar)
        {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
            {
                brojacSekundiSpavaca = 0;

                PovecajSpavacuZa1();
            }
        }
        else
        {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
            {
                brojacSekundiSpavaca = 0;

                SmanjiSpavacuZa1();
            }
        }
    }


    /// <summary>
    /// Each step below is clamped to 0..100 and followed by the matching flag check.
    /// </summary>
    private void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0) energijaDnevnaSoba -= 1;
        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Despite the name, each step adds 3, capped at 100: 98 becomes 100.
    /// </summary>
    private void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba < 100) energijaDnevnaSoba += 3;
        if (energijaDnevnaSoba >= 100) energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
    }

    private void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0) energijaKuhinjaSoba -= 1;

        ProveriEnergijuKuhinja();
    }

    private void SmanjiKupatiloZa1()
    {
        // Washing freezes both energijaKupatiloSoba and trenutnaVrednostCistoce; the cleanliness
        // re-check also refreshes the muve object and tint.
        if (energijaKupatiloSoba > 0 && !pranjeAktivno) energijaKupatiloSoba -= 1;
        if (trenutnaVrednostCistoce > 0 && !pranjeAktivno) trenutnaVrednostCistoce -= 1;
        if (energijaKupatiloSoba < 0) energijaKupatiloSoba = 0;
        if (energijaKupatiloSoba >= 100) energijaKupatiloSoba = 100;

        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    private void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0) energijaSpavacaSoba -= 1;
        ProveriEnergijuSpavanje();
    }

    private void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100) energijaSpavacaSoba += 1;
        ProveriEnergijuSpavanje();
    }


    private void Update()
    {
        // Keyboard shortcuts that change meters directly. A is checked on its own, while Q, S, D
        // and F form one else-if chain, so only one of those acts per frame.
        if (Input.GetKeyUp(KeyCode.A))
        {
            Debug.Log("povecaj dnevna");
            DodajEnergijuDnevna(5);
        }

        if (Input.GetKeyUp(KeyCode.Q))
        {
            Debug.Log("smanji dnevna");
            DodajEnergijuDnevna(-5);
        }
        else if (Input.GetKeyUp(KeyCode.L))
        {
        }
        else if (Input.GetKeyUp(KeyCode.S))
        {
            DodajEnergijuKuhinja(5);
        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            Opran();
        }
        else if (Input.GetKeyUp(KeyCode.F)) DodajEnergijuSpavanje(5);

        // Moves 2% of the remaining alpha toward 0 each frame while washing.
        if (pranjeAktivno)
            strokaMat.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"),
                new Color(strokaMat.GetColor("_TintColor").r, strokaMat.GetColor("_TintColor").g,
                    strokaMat.GetColor("_TintColor").b, 0), 0.02f));

        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
        {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }

        // The smoothed bathroom value tracks the same three-value sum that Awake shows on the
        // button.
        if (Mathf.Abs(trenutnaVrednostKupatilo -
                      (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f)
        {
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo,
                (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba), brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }
    }

    /// <summary>
    /// Result is clamped to 0..100. Points come from en itself, clamped to 0..101, not from the
    /// change: adding 5 at 98 still awards 5, and a negative en such as -5 from the Q key awards
    /// none.
    /// </summary>
    public void DodajEnergijuDnevna(int en)
    {
        Debug.Log("DodajEnergijuDnevna:" + en);
        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100) energijaDnevnaSoba = 100;
        if (energijaDnevnaSoba < 0) energijaDnevnaSoba = 0;
        if (energijaDnevnaSoba <= 100) levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en)
    {
        energijaDnevnaSoba -= en;
        if (energijaDnevnaSoba < 0) energijaDnevnaSoba = 0;
        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Points are again taken from en, not from the amount actually added.
    /// </summary>
    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;
        if (energijaKuhinjaSoba > 100) energijaKuhinjaSoba = 100;
        if (energijaKuhinjaSoba <= 100) levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        ProveriEnergijuKuhinja();
    }

    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba -= en;
        if (energijaKuhinjaSoba < 0) energijaKuhinjaSoba = 0;
        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Moves energijaKupatiloSoba toward 50 in 10 or 14 integer steps at once: from 13 the gap is
    /// 37, so 10 steps of 3 end at 43 and 14 steps of 2 end at 41. No points are awarded.
    /// </summary>
    public void Pishkio(bool malaNuzda)
    {
        var izmedju = 50 - energijaKupatiloSoba;
        if (malaNuzda)
        {
            for (var i = 0; i < 10; i++)
            {
                energijaKupatiloSoba = energijaKupatiloSoba + izmedju / 10;
                ProveriEnergijuKupatilo();
            }
        }
        else
        {
            for (var i = 0; i < 14; i++)
            {
                energijaKupatiloSoba = energijaKupatiloSoba + izmedju / 14;
                ProveriEnergijuKupatilo();
            }
        }
    }

    /// <summary>
    /// Unity's StopCoroutine with a string stops only coroutines started with StartCoroutine using
    /// that same name.
    /// </summary>
    public void PrekiniNuzdu()
    {
        StopCoroutine("Nuzda");
    }

    /// <summary>
    /// Timed version of Pishkio: one step every 0.5 s (5 s small, 7 s large), then snaps to exactly
    /// 50 and awards the starting gap as points. If stopped early, partial steps stay and neither
    /// the snap nor the points happen.
    /// </summary>
    private IEnumerator Nuzda(bool mala)
    {
        var izmedju = 50 - energijaKupatiloSoba;
        if (mala)
            for (var i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba = energijaKupatiloSoba + izmedju / 10;
                ProveriEnergijuKupatilo();
            }
        else
            for (var i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba = energijaKupatiloSoba + izmedju / 14;
                ProveriEnergijuKupatilo();
            }

        energijaKupatiloSoba = 50;
        levelKontroler.PovecajPoene(izmedju);
        ProveriEnergijuKupatilo();
    }

    public void KrecePranje()
    {
        pranjeAktivno = true;
    }

    public void StaoPranje()
    {
        pranjeAktivno = false;
    }

    /// <summary>
    /// Also ends washing; points are given only if cleanliness was below 25, and the value is then
    /// reset to 25.
    /// </summary>
    public void Opran()
    {
        pranjeAktivno = false;
        if (trenutnaVrednostCistoce < 25) levelKontroler.PovecajPoene(25);
        trenutnaVrednostCistoce = 25;
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Points need teeth cleanliness below 22, a lower threshold than the reset value of 25.
    /// </summary>
    public void OpraniZubi()
    {
        if (trenutnaVrednostCistoceZuba < 22) levelKontroler.PovecajPoene(25);
        trenutnaVrednostCistoceZuba = 25;
        ProveriEnergijuCistoceZuba();
        Debug.Log("Oprani Zubi" + trenutnaVrednostCistoceZuba);
    }

    /// <summary>
    /// Also re-checks cleanliness so the muve object and tint stay in sync.
    /// </summary>
    public void SmanjiEnergijuKupatilo(int en)
    {
        energijaKupatiloSoba -= en;
        if (energijaKupatiloSoba < 0) energijaKupatiloSoba = 0;
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoce(int en)
    {
        trenutnaVrednostCistoce -= en;
        if (trenutnaVrednostCistoce < 0) trenutnaVrednostCistoce = 0;
        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoceZuba(int en)
    {
        trenutnaVrednostCistoceZuba -= en;
        if (trenutnaVrednostCistoceZuba < 0) trenutnaVrednostCistoceZuba = 0;
        ProveriEnergijuCistoceZuba();
    }


    /// <summary>
    /// Points use the truncated float: 1.5 awards 1 and 0.9 awards 0.
    /// </summary>
    public void DodajEnergijuSpavanje(float en)
    {
        energijaSpavacaSoba += en;
        if (energijaSpavacaSoba > 100) energijaSpavacaSoba = 100;
        if (energijaSpavacaSoba <= 100) levelKontroler.PovecajPoene(Mathf.Clamp((int)en, 0, 101));
        ProveriEnergijuSpavanje();
    }

    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;
        if (energijaSpavacaSoba < 0) energijaSpavacaSoba = 0;
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// The 20 points here are given only if sleep energy was below 100. The following check can
    /// wake a sleeping avatar and award another 20.
    /// </summary>
    public void PopioPotionEnergijaSpavanje()
    {
        if (sleepEfekat != null) sleepEfekat.SetActive(true);
        if (energijaSpavacaSoba < 100) levelKontroler.PovecajPoene(20);
        energijaSpavacaSoba = 100;
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Empties kitchen energy so the hunger flag turns on, and always awards 20 points.
    /// </summary>
    public void PopioPotionHungry()
    {
        energijaKuhinjaSoba = 0;
        levelKontroler.PovecajPoene(20);
        ProveriEnergijuKuhinja();
    }

    public void PopioPotionSize()
    {
        if (sizeEfekat != null) sizeEfekat.SetActive(true);
    }


    /// <summary>
    /// On pause, state is saved and flushed, then notifications are scheduled. On resume, elapsed
    /// time since that save is applied, the sleep timer is reset and old notifications are cleared.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (pauza)
        {
            if (paused)
            {
                SacuvajEnergijeIvremeIzlaz();
                if (Konstante.spavaAvatar)
                    PlayerPrefs.SetString("OstavljenDaSpava", "da");
                else
                    PlayerPrefs.SetString("OstavljenDaSpava", "ne");

                PlayerPrefs.Save();
                if (kontrolaNotif != null) kontrolaNotif.ZakaziSveNotifikacije();
            }
            else
            {
                ProveriPosleVremenskePauze();
                kontrolaTajmer.PodesiTajmerZaSpavacu();
                Konstante.poceoMiniIgricu = false;
                Konstante.odigraoMiniIgricu = false;
                Konstante.moguNotifikacije = true;
                if (kontrolaNotif != null) kontrolaNotif.ObrishiStareNotifikacije();
            }
        }
    }

    public int VratiEnergijuCistoceZuba()
    {
        return trenutnaVrednostCistoceZuba;
    }

    public int VratiEnergijuCistoce()
    {
        return trenutnaVrednostCistoce;
    }

    public int VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }

    public int VratiEnergijuKuhinja()
    {
        return energijaKuhinjaSoba;
    }

    public int VratiEnergijuKupatilo()
    {
        return energijaKupatiloSoba;
    }

    public float VratiEnergijuSpavaca()
    {
        return energijaSpavacaSoba;
    }

    /// <summary>
    /// These interval getters return the inspector values, except sekundeZaPovecanjeSpavaca, which
    /// Awake replaces.
    /// </summary>
    public int VratiSekundeSmanjenjeDnevna()
    {
        return sekundeZaSmanjenjeDnevna;
    }

    public int VratiSekundeSmanjenjeKuhinja()
    {
        return sekundeZaSmanjenjeKuhinja;
    }

    public int VratiSekundeSmanjenjeKupatilo()
    {
        return sekundeZaSmanjenjeKupatilo;
    }

    public int VratiSekundeSmanjenjeSpavaca()
    {
        return sekundeZaSmanjenjeSpavaca;
    }

    public int VratiSekundePovecanjeSpavaca()
    {
        return sekundeZaPovecanjeSpavaca;
    }
}
