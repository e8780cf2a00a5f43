/*
 * Drives the pet avatar's Animator from a table of animation entries and adds idle routines,
 * delayed sounds, special effects, speech bubbles, listening mode and mission reports. Every
 * request goes through PustiAnimacijuBre, which starts the PustiAnimaciju coroutine. That
 * coroutine cancels the outgoing entry's pending sound and effects, then calls PustiPravuAnimaciju
 * to write the new entry's number and schedule its sound and effects. When an animation length is
 * reported through VratiUIdlePoPotrebi, the Cekaj coroutine waits that long and calls PustiIdle,
 * which picks the next idle step from per-need counters, so the idle loop keeps going until an
 * interaction stops Cekaj. Coroutines are started and stopped by string name, so renaming an
 * IEnumerator means changing every string that names it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaAnimacija : MonoBehaviour
{
    /// <summary>
    /// One row of the animation table. Its position in niz_animacija is the index that
    /// PustiAnimacijuBre and the other methods pass around. brojka_animacije is the value actually
    /// written to the Animator parameter, so the two numbers can differ.
    /// </summary>
    [System.Serializable]
    public class Animacija
    {
        public string ime_animacije;
        public int brojka_animacije;
        public bool zaustaviSveZvuke;
        /// <summary>
        /// When true, a request for the entry that is already current makes PustiAnimaciju first
        /// write a neutral value (1000 to 1003, chosen by the umoranJe, pishkiMuSe and smorenJe
        /// flags) and wait, so the same state is entered again. When false, the same value is
        /// simply written again.
        /// </summary>
        public bool istaAnimacijaVisePuta = true;
        /// <summary>
        /// ima_zvuk gates the delayed sound: broj_zvuka is passed to KontrolaZvuka.PustiZvuk after
        /// kashnjenje_zvuka seconds, and only if trideSve is still active in the hierarchy at that
        /// moment.
        /// </summary>
        public bool ima_zvuk;
        public int broj_zvuka;
        public float kashnjenje_zvuka;
        public bool upaliDelove;
        /// <summary>
        /// Copied into Konstante.zabranaKlika each time this entry starts. Click handlers that
        /// check the flag stay ignored until Cekaj clears it or an entry with false starts.
        /// </summary>
        public bool blokirajKlik = true;
        /// <summary>
        /// Read by VratiUIdlePoPotrebi. When false, a reported length does not start Cekaj, so the
        /// avatar stays in this entry until some other call changes it.
        /// </summary>
        public bool vraca_se_u_idle = true;
        /// <summary>
        /// Shown by PustiSpecEfekatZaAnim after vremeKasnjenjaEfekta seconds and hidden by
        /// OtkaziSpecEfekte or OtkaziSpecEfekteZaAnim. All three act only when element 0 is
        /// assigned, and they skip null elements after it.
        /// </summary>
        public GameObject[] specEfekti;
        public float vremeKasnjenjaEfekta;
    }

    /// <summary>
    /// Indexed by the int that every Pusti call passes. PustiPravuAnimaciju and every lookup of the
    /// current entry read it directly, so each index used must exist in the array.
    /// </summary>
    public Animacija[] niz_animacija;

    /// <summary>
    /// Shown for the length of the fortune cookie animation by PosleFortuneCookieAnim, through
    /// PaliGasiDelove.
    /// </summary>
    public GameObject[] deloviZaFortune;

    /// <summary>
    /// Candle flames that UpaliSvecice lights all together and then puts out one at a time.
    /// </summary>
    public GameObject[] vatreSvecice;

    public Animator avatarAnimator;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public KontrolaZvuka pustiZvuk;

    /// <summary>
    /// Last length passed to VratiUIdlePoPotrebi, or to VratiSamoDuzinuAnimacije outside dress-up.
    /// JedeKrace, ZavrsioPranje and PosleFortuneCookieAnim use it as the wait before their
    /// follow-up step.
    /// </summary>
    float duzina_animacije;

    /// <summary>
    /// Name of the Animator int parameter that selects the avatar state. The plate Animator is
    /// driven with the same name, written as a literal in PustiIdle and PodigaoHranu.
    /// </summary>
    string imePromenljiveAnimatora = "BrojAnimacije";

    /// <summary>
    /// Per-need step counters read by PustiIdle. Each branch moves only its own counter, so
    /// repeated idle calls walk through a fixed sequence and wrap to 0. ResetujIdleBrojace clears
    /// these counters, except the brushing one.
    /// </summary>
    int brojIdleStandardan;

    int brojIdlePiski;

    int brojIdleGladan;

    int brojIdleUmoran;

    int brojIdlePrljav;

    int brojIdlePrljaviZubi;

    /// <summary>
    /// Brushing idle step. ResetujIdleBrojace does not touch it; only PustiIdle and
    /// ResetujZubiBrojac do, so it survives the resets that other interactions make.
    /// </summary>
    int brojIdlePranjeZuba;

    int brojIdleSmoren;

    /// <summary>
    /// Counts UpaliSlusanje calls, so listening is offered on every third call unless the caller
    /// forces it.
    /// </summary>
    int brojIdleSlusanje;

    /// <summary>
    /// Index of the entry last started through PustiAnimaciju; it starts at 0. OtkaziSpecEfekte
    /// reads it, and so does PustiSpecEfekatZaAnim when its delay ends, so it names whatever entry
    /// is current at that moment.
    /// </summary>
    int trenutnaAnimacija;

    /// <summary>
    /// Counts the bubble choices that reach the ad or app branch. The native-ad bubble is skipped
    /// when this count modulo 4 equals 1: counts 0, 2 and 3 may show it, while 1, 5 and 9 go
    /// straight to the app check.
    /// </summary>
    int brojacZaNativeAd = 0;

    /// <summary>
    /// Stays -1 until PustiPravuAnimaciju has run once.
    /// </summary>
    int zadnjaPustenaAnim = -1;

    /// <summary>
    /// Blocks UpaliSlusanje while true. ZaustaviCekanje and BlokirajSlusanjeZbogZvuka set it. It is
    /// cleared at the end of PustiIdle, or 0.2 seconds after ZaustaviCekanje.
    /// </summary>
    bool blokirajSlusanje;

    /// <summary>
    /// Separate Animator for the plates. It is set to 1 only in the kitchen step of the hungry
    /// sequence, and back to 0 at the start of every PustiIdle and in PodigaoHranu.
    /// </summary>
    public Animator lupanjeTanjiri;

    /// <summary>
    /// Only a temporary copy inside VratiUIdlePoPotrebi; it is set back to false right after use.
    /// </summary>
    bool vracaSeUIdle = false;

    /// <summary>
    /// Delay handed from PustiPravuAnimaciju to PustiZvukSaKashnjenjem through a field, because
    /// that coroutine is started by name with only the sound number as its argument.
    /// </summary>
    float kashnjenje = 0f;

    /// <summary>
    /// Active while the avatar listens. In this class UpaliSlusanje switches it on; every PustiIdle
    /// call, UgasiSlushanje and the touch handlers switch it off.
    /// </summary>
    public GameObject objekatZaSlushanje;

    /// <summary>
    /// Must be active in the hierarchy for delayed entry sounds to play and for listening to start.
    /// </summary>
    public GameObject trideSve;

    /// <summary>
    /// Room roots whose active state changes the idle sequences. In the bathroom most bubble steps
    /// are skipped, in the kitchen the hungry step plays the plate animation instead, and in the
    /// bedroom the tired bubble is skipped.
    /// </summary>
    public GameObject kupanjeSoba;
    public GameObject kuhinjaSoba;
    public GameObject spavacaSoba;

    bool oblizivanje = false;

    /// <summary>
    /// brojUdaracaGlava counts head taps until 15 seconds pass after the last one. glava alternates
    /// the two fall entries. glava2 alternates the two light head reactions and is shared by
    /// PustiPadanje and SamoUdaracUGlavu.
    /// </summary>
    int brojUdaracaGlava = 0, glava = 0, glava2 = 0;

    /// <summary>
    /// Time.time when petting began. PrekinuoMazenje and ZavrshioMazenjePosle8sek subtract it from
    /// the current time to check the 5 and 10 second missions.
    /// </summary>
    float vremeMazenje = 0;
    /// <summary>
    /// Cycles 0 to 3 through the four petting loop sounds, one step per PoceoMazenje call.
    /// </summary>
    int trenutniZvukMazenja = 0;

    /// <summary>
    /// Used in this class only by the SlepiMis sequence, which hides modelOskar while slepiMis and
    /// efekatMis play.
    /// </summary>
    public GameObject slepiMis, efekatMis, modelOskar;

    public BalonPinjata pinjata;

    /// <summary>
    /// When true, the next plain standard or brushing idle step skips listening once and clears the
    /// flag. It starts true and PreskociJednoSlushanje sets it again.
    /// </summary>
    bool prviPutNemojDaSlusas = true;

    private void Awake()
    {
    }

    /// <summary>
    /// Clears the static click lock at start, so a value left over from before this object loaded
    /// does not keep every click handler disabled.
    /// </summary>
    void Start()
    {
        Debug.Log("***** Kontrola Animacije Start ******* ");
        Konstante.zabranaKlika = false;
    }

    /// <summary>
    /// Stores the length of the animation that just started. If the current entry returns to idle,
    /// it restarts Cekaj with that length. Stopping Cekaj first keeps only one idle timer pending,
    /// so a newer report replaces an older one. Example: a 2.5 second entry with vraca_se_u_idle
    /// true reaches PustiIdle 2.5 seconds later; with the flag false, nothing is scheduled.
    /// </summary>
    public void VratiUIdlePoPotrebi(float animDuration)
    {
        Debug.Log("VratiUIdlePoPotrebi:" + trenutnaAnimacija + "   ---  " + animDuration + niz_animacija[trenutnaAnimacija].ime_animacije);
        duzina_animacije = animDuration;
        StopCoroutine("Cekaj");
        vracaSeUIdle = niz_animacija[trenutnaAnimacija].vraca_se_u_idle;
        if (vracaSeUIdle)
        {
            Debug.Log("vracaSeUIdle");
            StartCoroutine("Cekaj", animDuration);
            vracaSeUIdle = false;
        }
    }

    /// <summary>
    /// During dress-up, the reported length schedules the dress-up idle (entry 46) after that
    /// delay, replacing any pending one, and is not stored. Elsewhere the length is only stored for
    /// later waits, and no return to idle is scheduled.
    /// </summary>
    public void VratiSamoDuzinuAnimacije(float animDuration)
    {
        Debug.Log("samo duzina_animacije: " + animDuration);
        if (Konstante.dressUpSobaAktivna)
        {
            StopCoroutine("PustiIdleDressUp");
            StartCoroutine("PustiIdleDressUp", animDuration);
        }
        else
        {
            duzina_animacije = animDuration;
        }
    }

    IEnumerator PustiIdleDressUp(float time)
    {
        yield return new WaitForSeconds(time);
        PustiAnimacijuBre(46);
    }

    /// <summary>
    /// Single entry point for switching animations. A coroutine runs synchronously up to its first
    /// yield, so a request for a different entry is applied completely inside this call. Only a
    /// replay of the current entry finishes at least a frame later.
    /// </summary>
    public void PustiAnimacijuBre(int anim)
    {
        Debug.Log("Pustam animaciju  " + anim);
        StartCoroutine("PustiAnimaciju", anim);
    }

    IEnumerator PustiAnimaciju(int anim)
    {
        // Any sound still waiting for the previous entry is dropped, and KontrolaZvuka is told to
        // stop its coroutine, before the new entry starts.
        StopCoroutine("PustiZvukSaKashnjenjem");
        pustiZvuk.StopirajKorutinu();

        // Effects of the outgoing entry are hidden, except for entries 18 and 58, whose effects
        // stay on across the switch. Piski2Korutina and Piski3Korutina hide entry 18's effects
        // explicitly.
        if (trenutnaAnimacija != 18 && trenutnaAnimacija != 58)
        {
            OtkaziSpecEfekteZaAnim(trenutnaAnimacija);
        }

        // A replay of the current entry needs the parameter to change first. A neutral value
        // chosen from the state flags is written, and the coroutine waits before writing the
        // entry's number again. Entries with istaAnimacijaVisePuta false skip this step and just
        // write the same value.
        if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
        {
            if (Konstante.umoranJe)
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1001);
            }
            else if (Konstante.pishkiMuSe)
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1002);
            }
            else if (Konstante.smorenJe)
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1003);
            }
            else
            {
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 1000);
            }
            // WaitForSeconds resumes no earlier than the next frame, so the Animator gets at least
            // one update with the neutral value.
            yield return new WaitForSeconds(0.001f);
        }
        // trenutnaAnimacija is set before PustiPravuAnimaciju because the effect coroutine started
        // there reads this field when its delay ends.
        trenutnaAnimacija = anim;
        PustiPravuAnimaciju(anim);
    }

    /// <summary>
    /// Returns the index of the last entry written to the Animator, or -1 if none has been written
    /// yet.
    /// </summary>
    public int ZadnjaPustenaAnimacija()
    {
        if (zadnjaPustenaAnim != -1)
        {
            return zadnjaPustenaAnim;
        }
        return -1;
    }

    /// <summary>
    /// Applies one table entry: it copies the entry's click lock, writes its number, records it as
    /// the last played, then restarts the delayed effect and sound coroutines. Each coroutine is
    /// stopped before it restarts, so only the newest entry's effect and sound are pending. An
    /// entry without sound still cancels the previous entry's pending sound.
    /// </summary>
    void PustiPravuAnimaciju(int anim)
    {
        Konstante.zabranaKlika = niz_animacija[anim].blokirajKlik;
        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
        zadnjaPustenaAnim = anim;

        // Effects are scheduled only when slot 0 is assigned. An entry whose first slot is empty
        // gets no effects, even if later slots are filled.
        if (niz_animacija[anim].specEfekti.Length > 0 && niz_animacija[anim].specEfekti[0] != null)
        {
            StopCoroutine("PustiSpecEfekatZaAnim");
            StartCoroutine("PustiSpecEfekatZaAnim", niz_animacija[anim].vremeKasnjenjaEfekta);
        }

        StopCoroutine("PustiZvukSaKashnjenjem");

        if (niz_animacija[anim].ima_zvuk)
        {
            // The delay travels through kashnjenje because the named coroutine receives only the
            // sound number.
            kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
            StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
        }
    }

    /// <summary>
    /// Stops a pending effect start and hides the current entry's effects. It has no lower bound on
    /// the index, so entry 0's effects are hidden too.
    /// </summary>
    public void OtkaziSpecEfekte()
    {
        StopCoroutine("PustiSpecEfekatZaAnim");
        if (niz_animacija[trenutnaAnimacija].specEfekti.Length > 0 && niz_animacija[trenutnaAnimacija].specEfekti[0] != null)
        {
            for (int i = 0; i < niz_animacija[trenutnaAnimacija].specEfekti.Length; i++)
            {
                if (niz_animacija[trenutnaAnimacija].specEfekti[i] != null)
                {
                    niz_animacija[trenutnaAnimacija].specEfekti[i].SetActive(false);
                }
            }
        }
    }

    //otkazuje specificne efekte da se ne pokrecu vise svuda
    public void OtkaziSpecEfekteZaAnim(int animacijaBre)
    {
        // The pending effect start is stopped before the early returns, so it is cancelled even
        // for index 0 or for an entry without effects. Indices below 1 then return without hiding
        // anything, so this method never hides entry 0's effects.
        StopCoroutine("PustiSpecEfekatZaAnim");
        if (animacijaBre < 1) { return; }
        if (niz_animacija[animacijaBre].specEfekti.Length == 0) { return; }
        Debug.Log("OtkaziSpecEfekteZaAnim " + animacijaBre);
        if (niz_animacija[animacijaBre].specEfekti[0] != null)
        {
            for (int i = 0; i < niz_animacija[animacijaBre].specEfekti.Length; i++)
            {
                if (niz_animacija[animacijaBre].specEfekti[i] != null)
                {
                    niz_animacija[animacijaBre].specEfekti[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// After the delay, shows the effects of the entry that is current at that moment. If another
    /// entry became current during the delay and this coroutine was not stopped, that entry's
    /// effects are the ones shown.
    /// </summary>
    IEnumerator PustiSpecEfekatZaAnim(float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log("trenutnaAnimacija: "+ trenutnaAnimacija);
        if (niz_animacija[trenutnaAnimacija].specEfekti[0] != null)
        {
            for (int i = 0; i < niz_animacija[trenutnaAnimacija].specEfekti.Length; i++)
            {
                if (niz_animacija[trenutnaAnimacija].specEfekti[i] != null)
                {
                    niz_animacija[trenutnaAnimacija].specEfekti[i].SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// The idle timer. After the reported length it lifts the click lock, which the entry may have
    /// set, and asks PustiIdle for the next step. That step plays an entry whose reported length
    /// restarts this timer.
    /// </summary>
    IEnumerator Cekaj(float duzina)
    {
        yield return new WaitForSeconds(duzina);
        Konstante.zabranaKlika = false;
        PustiIdle("cekaj");
    }

    /// <summary>
    /// Puts every idle sequence back to its first step and restarts the every-third listening
    /// count. Most interaction methods here call it, so the idle routine starts fresh after them.
    /// brojIdlePranjeZuba is left unchanged.
    /// </summary>
    public void ResetujIdleBrojace()
    {
        brojIdleSlusanje = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        brojIdleSmoren = 0;
    }

    /// <summary>
    /// Turns on listening if this call is a listening turn and nothing forbids it. A turn is every
    /// third call (counts 3, 6 and 9 after a reset) or any call with svakiPutSlusa; a call from
    /// Zavrsio Sapun can never force it. Listening is refused while the avatar sleeps, while
    /// trideSve is hidden, while blokirajSlusanje is set, while the potions screen or dress-up is
    /// open, while recording blocks the camera, without microphone permission, and for callers
    /// named izslushanje, everyPlayRecord and PrekinuoMazenje.
    /// </summary>
    void UpaliSlusanje(string odakle, bool svakiPutSlusa)
    {
        if (odakle == "Zavrsio Sapun")
            svakiPutSlusa = false;
        brojIdleSlusanje++;
        if (brojIdleSlusanje % 3 == 0 || svakiPutSlusa)
        {
            if (!Konstante.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && !PotionsDijalog.prikazanEkran
                && !Konstante.dressUpSobaAktivna && odakle != "izslushanje" && odakle != "everyPlayRecord" && odakle != "PrekinuoMazenje" && !Konstante.blokirajPaljenjeKamereZbogSnimanja
                && Komunikacija.CheckMicPermision())
            {
                Debug.Log("UpaliSlusanje: " + odakle);
                objekatZaSlushanje.SetActive(true);
            }
                
        }
           
    }

    /// <summary>
    /// Ends listening and also stops the named follow-up coroutines, so a delayed reaction cannot
    /// replace the animation the caller starts next.
    /// </summary>
    public void UgasiSlushanje()
    {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
    }

    /// <summary>
    /// Blocks listening for the next PustiIdle pass, which clears the flag at its end, and restarts
    /// all idle sequences.
    /// </summary>
    public void BlokirajSlusanjeZbogZvuka()
    {
        blokirajSlusanje = true;
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Cancels the idle timer and the pending entry sound, and blocks listening for 0.2 seconds.
    /// With a non-zero arg, 0.05 seconds later it also stops the animation sounds and stops Cekaj a
    /// second time, which catches an idle timer restarted in that short gap.
    /// </summary>
    public void ZaustaviCekanje(int arg)
    {
        Debug.Log(" ********************* Zaustavi Cekanje "+arg);
        blokirajSlusanje = true;
        StopCoroutine("Cekaj");
        StopCoroutine("PustiZvukSaKashnjenjem");
        if (arg != 0)
        {
            StartCoroutine("ZaustaviAnimacijeCekanja");
        }
        StartCoroutine("OdblokirajSlusanje");
        pustiZvuk.StopirajKorutinu();
    }

    IEnumerator ZaustaviAnimacijeCekanja()
    {
        yield return new WaitForSeconds(0.05f);
        ZaustaviZvukeZaAnimacije();
        Debug.Log(" ********************* Zaustavi Cekanje Kor *************");
        StopCoroutine("Cekaj");
    }

    IEnumerator OdblokirajSlusanje()
    {
        yield return new WaitForSeconds(0.2f);
        blokirajSlusanje = false;
    }

    void ZaustaviZvukeZaAnimacije()
    {
        pustiZvuk.ZaustaviZvukeZaAnimacije();
    }

    /// <summary>
    /// Waits the delay stored in kashnjenje, then sets the field back to 0. The sound is skipped if
    /// trideSve was hidden during the wait.
    /// </summary>
    IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0f;
        if (trideSve.activeInHierarchy)
        {
            pustiZvuk.PustiZvuk(zvuk);
        }
    }

    /// <summary>
    /// Stops the named follow-up coroutines, including RekacijeNakonJela and NamignePoslePranja, so
    /// a queued reaction cannot later override a touch, a room change or a plate action. Stopping a
    /// name that is not running does nothing.
    /// </summary>
    void StopirajKorutineZaAnimacije()
    {
        StopCoroutine("RekacijeNakonJela");
        StopCoroutine("PlezUksteneOci");
        StopCoroutine("pustiZvezdice");
        StopCoroutine("Jedenje");
        StopCoroutine("PisanjeLoop");
        StopCoroutine("KadZavrsiWC");
        StopCoroutine("NamignePoslePranja");
    }


    void PaliGasiDelove(bool arg)
    {
        for (int i = 0; i < deloviZaFortune.Length; i++)
        {
            deloviZaFortune[i].SetActive(arg);
        }
    }

    public void PaliGasiDeloveLevelUp(bool arg)
    {
    }

    /// <summary>
    /// Sets the brushing idle to step 1, so the next brushing PustiIdle plays the reaction: entry
    /// 70 with dirty teeth, otherwise 73, each with a random voice sound.
    /// </summary>
    public void ResetujZubiBrojac()
    {
        brojIdlePranjeZuba = 1;
    }

    /// <summary>
    /// Chooses and plays the next idle step. Level-up is checked first. After that the first
    /// matching state wins, in this order: potions screen, brushing, toilet need, hunger, dirty
    /// teeth, tiredness, boredom, and otherwise the standard routine. Each state keeps its own
    /// counter, so consecutive calls from Cekaj form a repeating sequence. The need branches also
    /// zero brojIdleStandardan, so the standard routine restarts from its first step once the need
    /// is gone.
    /// </summary>
    public void PustiIdle(string odakle)
    {
        // The plates go back to rest on every idle call; only the hungry step in the kitchen sets
        // them to 1 again.
        lupanjeTanjiri.SetInteger("BrojAnimacije", 0);

        Debug.Log("PustiIdle zove idle iz: " + odakle);
        if (objekatZaSlushanje != null)
        {
            objekatZaSlushanje.SetActive(false);
        }

        // During level-up only entry 0 plays and the method returns early, so blokirajSlusanje is
        // not cleared on this path.
        if (Konstante.levelUpAktivan)
        {
            PustiAnimacijuBre(0);
            return;
        }
        // Room changes and plate actions stop queued reactions, so those reactions cannot replace
        // the idle chosen here. The plate caller also restarts all sequences.
        if(odakle == "promenaSobe")
        {
            StopirajKorutineZaAnimacije();
        }
        if (odakle == "pratiTanjire")
        {
            StopirajKorutineZaAnimacije();
            ResetujIdleBrojace();
        }
        // While the potions screen is shown, entry 0 plays and no counter moves.
        if (PotionsDijalog.prikazanEkran)
        {
            PustiAnimacijuBre(0);
        }
        else if (Konstante.uPranjeZubaJe)
        {
            Debug.Log("brojIdlePranjeZuba " + brojIdlePranjeZuba);
            // Brushing sequence after ResetujZubiBrojac: step 1 plays 70 or 73 and moves to 2.
            // Step 2 falls to the else, plays 69 and moves to 3. Step 3 plays 74 and wraps to 0.
            // Step 0 plays 69 again and moves to 1. Only the 69 steps may start listening.
            if (brojIdlePranjeZuba == 1)
            {
                StopCoroutine("Cekaj");
                if (Konstante.prljaviZubi)
                {
                    PustiAnimacijuBre(70);
                    // Random.Range with int bounds excludes the upper bound, so rand runs from 0
                    // to 99 and rand < 50 is an even split. The same pattern gives thirds with 33
                    // and 66 and quarters with 25, 50 and 75 throughout this class.
                    int rand = Random.Range(0, 100);
                    if (rand < 50)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(141, 0.2f);
                    }
                    else
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(142, 0.2f);
                    }
                }
                else
                {
                    PustiAnimacijuBre(73);
                    int rand = Random.Range(0, 100);
                    if (rand < 33)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(143, 0.3f);
                    }
                    else if (rand < 66)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(144, 0.3f);
                    }
                    else
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(145, 0.3f);
                    }
                }
                
                brojIdlePranjeZuba++;
            }
            else if (brojIdlePranjeZuba == 3)
            {
                brojIdlePranjeZuba = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(74);
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(69);
                brojIdlePranjeZuba++;

                // The first such step after startup or after PreskociJednoSlushanje does not
                // listen; it only clears the flag.
                if(prviPutNemojDaSlusas == true)
                {
                    prviPutNemojDaSlusas = false;
                }
                else
                {
                    Debug.LogWarning("Slusha u pranje zuba");
                    UpaliSlusanje(odakle, false);
                }                
            }
        }
        else if (Konstante.pishkiMuSe)
        {
            Debug.Log("else if(Konstante.pishkiMuSe)");
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            // Toilet sequence: step 0 plays 10 with sound 35 and moves to 1. Step 1 shows bubble 6
            // with entry 68 and moves to 2; in the bathroom it plays 10 instead and still moves to
            // 2. Step 2 plays 10 and moves to 3. Step 3 plays 11 and wraps to 0. This branch does
            // not call UpaliSlusanje.
            if (brojIdlePiski == 1 && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                kontrolaProtoka.UpaliBubble(6);
                PustiAnimacijuBre(68);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                }
                brojIdlePiski++;
            }
            else if (brojIdlePiski == 3)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(11);
                int rand = Random.Range(0, 100);
                if (rand < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(36, 0.1f);
                }
                else if (rand < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(37, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(38, 0.1f);
                }
                 
                brojIdlePiski = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(10);
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(35, 0.2f);
                brojIdlePiski++;
            }
        }
        else if (Konstante.gladanJe)
        {
            Debug.Log("else if(Konstante.gladanJe)");
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;

            // Hungry sequence: step 0 plays 3 and may listen. Step 1 shows bubble 4 with entry 68;
            // in the kitchen it plays 7 with the plates set to 1 instead; in the bathroom outside
            // the kitchen it falls to the else and plays 3 again. Every step 1 variant moves to 2.
            // Step 2 plays 5. Step 3 plays 4 and wraps to 0.
            if (brojIdleGladan == 1 && !kuhinjaSoba.activeInHierarchy && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                kontrolaProtoka.UpaliBubble(4);
                PustiAnimacijuBre(68);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                }
                brojIdleGladan++;
            }
            else if(brojIdleGladan == 1 && kuhinjaSoba.activeInHierarchy)
            {
                lupanjeTanjiri.SetInteger("BrojAnimacije", 1);
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(7);
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(150, 0.15f);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(29, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(30, 0.2f);
                }
                brojIdleGladan++;
            }
            else if (brojIdleGladan == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(5);
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(176, 0.4f);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(27, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(28, 0.2f);
                }
                // In the scene with build index 2, step 2 wraps straight to 0, so entry 4 is not
                // reached there. Elsewhere the sequence moves on to step 3.
                if (SceneManager.GetActiveScene().buildIndex != 2)
                {
                    brojIdleGladan++;
                }
                else
                {
                    brojIdleGladan = 0;
                }
             
            }
            else if (brojIdleGladan == 3)
            {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(4);
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(149, 0.3f);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(25, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(26, 0.1f);
                }

            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(3);
                brojIdleGladan++;
                UpaliSlusanje(odakle, false);
            }
        }
        else if (Konstante.prljaviZubi)
        {
            Debug.Log("else if(Konstante.prljaviZubi)");
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            // Dirty-teeth sequence: step 0 plays 0 and may listen. Step 1 shows bubble 2 with
            // entry 68 outside the bathroom; in the bathroom it falls to the else and plays 0
            // again. Step 2 plays 12. Step 3 plays 13 and wraps to 0.
            if (brojIdlePrljaviZubi == 1 && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                kontrolaProtoka.UpaliBubble(2);
                PustiAnimacijuBre(68);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                }
                brojIdlePrljaviZubi++;
            }
            else if (brojIdlePrljaviZubi == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(12);
                int rand = Random.Range(0, 100);
                if (rand < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(39, 0.3f);
                }
                else if (rand < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(40, 0.3f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(41, 0.3f);
                }
                brojIdlePrljaviZubi++;
            }
            else if (brojIdlePrljaviZubi == 3)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(13);
                int rand = Random.Range(0, 100);
                if (rand < 33)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(21, 0.3f);
                }
                else if (rand < 66)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(22, 0.3f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(23, 0.3f);
                }
                
                brojIdlePrljaviZubi = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdlePrljaviZubi++;
                UpaliSlusanje(odakle, false);
            }
        }
        else if (Konstante.umoranJe)
        {
            Debug.Log("else if(Konstante.umoranJe)");
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            // Tired sequence: step 0 plays 8 and may listen. Step 1 shows bubble 5 with entry 68,
            // but in the bedroom or bathroom it plays 8 again instead. Step 2 plays 9 and wraps to
            // 0. This sequence has no step 3.
            if (brojIdleUmoran == 1 && !spavacaSoba.activeInHierarchy && !kupanjeSoba.activeInHierarchy)
            {
                if (!spavacaSoba.activeInHierarchy && !kupanjeSoba.activeInHierarchy)
                {
                    StopCoroutine("Cekaj");
                    kontrolaProtoka.UpaliBubble(5);
                    PustiAnimacijuBre(68);
                    int rand = Random.Range(0, 100);
                    if (rand < 50)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                    }
                    else
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                    }
                    brojIdleUmoran++;
                }
            }
            else if(brojIdleUmoran == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(9);
                int rand = Random.Range(0, 100);
                if (rand < 25)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(31, 0.1f);
                }
                else if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(32, 0.1f);
                }
                else if (rand < 75)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(33, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(34, 0.1f);
                }
                brojIdleUmoran = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(8);
                brojIdleUmoran++;
                UpaliSlusanje(odakle, false);
            }
        }
        else if (Konstante.smorenJe)
        {
            Debug.Log("else if(Konstante.smorenJe)");
            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");
            // Boredom sequence, moved by assignment rather than increment. 0 plays 6 and goes to
            // 1. 1 shows a bubble with entry 68 and goes to 2. 2 plays 77 and goes to 3. 3 plays 0
            // with a listening chance and goes to 4; 4 does the same and goes to 0. At step 1 in
            // the bathroom no branch matches, so the final else plays 0 and the counter stays at 1
            // until the bathroom is left.
            if (brojIdleSmoren == 1 && !kupanjeSoba.activeInHierarchy)
            {
                // For rand 0 to 29 the bubble is bubble 0. For 30 to 99 it is the native-ad bubble
                // when the ad flag is set, the count test passes and no BlokirajReklame key
                // exists; otherwise it is the bubble chosen from ProveriBubbleZaEksterneIgre. If
                // the ad path is taken but the Komunikacija object is missing or its interstitial
                // object is active, no bubble is shown, and brojacZaNativeAd still advances.
                int rand = Random.Range(0, 100);
                if (rand < 30)
                {
                    kontrolaProtoka.UpaliBubble(0);
                }
                else
                {
                    if (Komunikacija.instance.unifiedNativeAdFullyLoadedBubble && brojacZaNativeAd % 4 != 1 && PlayerPrefs.HasKey("BlokirajReklame") == false)
                    {
                        if(GameObject.Find("Komunikacija") != null)
                        {
                            if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().nativeInterstitialObject.activeInHierarchy)
                            {
                                kontrolaProtoka.UpaliBubble(11);
                            }
                        }                            
                    }
                    else
                    {
                        // The four keys map to bubbles 7, 8, 9 and 10, in the order
                        // ProveriBubbleZaEksterneIgre checks them; nema or any other value gives
                        // bubble 0.
                        string provera = ProveriBubbleZaEksterneIgre();
                        if(provera == "emma")
                        {
                            kontrolaProtoka.UpaliBubble(7);
                        }
                        else if (provera == "dog1")
                        {
                            kontrolaProtoka.UpaliBubble(8);
                        }
                        else if (provera == "dog2")
                        {
                            kontrolaProtoka.UpaliBubble(9);
                        }
                        else if (provera == "ladydog")
                        {
                            kontrolaProtoka.UpaliBubble(10);
                        }
                        else
                        {
                            kontrolaProtoka.UpaliBubble(0);
                        }                            
                    }
                    
                    brojacZaNativeAd++;
                }
                PustiAnimacijuBre(68);
                int rand2 = Random.Range(0, 100);
                if (rand2 < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                }
                brojIdleSmoren = 2;
            }
            else if (brojIdleSmoren == 0)
            {
                brojIdleSmoren = 1;
                PustiAnimacijuBre(6);
                int rand = Random.Range(0, 100);
                if (rand < 25)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(111, 0.1f);
                }
                else if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(112, 0.26f);
                }
                else if (rand < 75)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(113, 0.26f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(114, 0.1f);
                }
            }
            else if (brojIdleSmoren == 2)
            {
                brojIdleSmoren = 3;
                PustiAnimacijuBre(77);
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(151, 0.2f);

            }
            else if (brojIdleSmoren == 3)
            {
                brojIdleSmoren = 4;
                PustiAnimacijuBre(0);
                UpaliSlusanje(odakle, false);
            }
            else if (brojIdleSmoren == 4)
            {
                brojIdleSmoren = 0;
                PustiAnimacijuBre(0);
                UpaliSlusanje(odakle, false);
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
            }
        }
        else
        {
            objekatZaSlushanje.SetActive(false);
            // Standard routine, counting calls: steps 0, 1 and 3 play 0 and try listening each
            // time. Step 2 plays 1 or 2 at random. Step 4 plays 68 with a bubble and wraps to 0.
            // In the bathroom, steps 2 and 4 become plain steps. A plain step at 4 moves the
            // counter to 5 and beyond, after which only plain steps play until the counters are
            // reset.
            if (brojIdleStandardan == 2 && !kupanjeSoba.activeInHierarchy)
            {
                StopCoroutine("Cekaj");
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    PustiAnimacijuBre(1);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(47, 0.2f);
                }
                else
                {
                    PustiAnimacijuBre(2);
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(150, 0.35f);
                    int rand2 = Random.Range(0, 100);
                    if (rand2 < 50)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(48, 1.3f);
                    }
                    else
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(49, 1.3f);
                    }
                }
                brojIdleStandardan++;
            }
            else if (brojIdleStandardan == 4 && !kupanjeSoba.activeInHierarchy)
            {

                StopCoroutine("Cekaj");
                // Without the dirty flag, 20 percent of calls show bubble 0 and the rest use the
                // same ad or app bubble choice as the boredom sequence; both paths play entry 68
                // with a random voice sound. With the dirty flag, bubble 3 is shown.
                if (!Konstante.prljavJe)
                {
                    Debug.Log("ovde ide Cross bubble ili slicno");
                    int rand = Random.Range(0, 100);
                    if (rand < 20)
                    {
                        PustiAnimacijuBre(68);
                        int rand2 = Random.Range(0, 100);
                        if (rand2 < 50)
                        {
                            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                        }
                        else
                        {
                            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                        }
                        kontrolaProtoka.UpaliBubble(0);
                    }
                    else
                    {
                        PustiAnimacijuBre(68);
                        int rand2 = Random.Range(0, 100);
                        if (rand2 < 50)
                        {
                            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                        }
                        else
                        {
                            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                        }

                        if (Komunikacija.instance.unifiedNativeAdFullyLoadedBubble && brojacZaNativeAd % 4 != 1 && PlayerPrefs.HasKey("BlokirajReklame") == false)
                        {
                            if (GameObject.Find("Komunikacija") != null)
                            {
                                if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().nativeInterstitialObject.activeInHierarchy)
                                {
                                    kontrolaProtoka.UpaliBubble(11);
                                }
                            }                            
                        }
                        else
                        {
                            string provera = ProveriBubbleZaEksterneIgre();
                            if (provera == "emma")
                            {
                                kontrolaProtoka.UpaliBubble(7);
                            }
                            else if (provera == "dog1")
                            {
                                kontrolaProtoka.UpaliBubble(8);
                            }
                            else if (provera == "dog2")
                            {
                                kontrolaProtoka.UpaliBubble(9);
                            }
                            else if (provera == "ladydog")
                            {
                                kontrolaProtoka.UpaliBubble(10);
                            }
                            else
                            {
                                kontrolaProtoka.UpaliBubble(0);
                            }
                           
                        }
                        brojacZaNativeAd++;
                    }
                }
                else if (!kupanjeSoba.activeInHierarchy)
                {
                    kontrolaProtoka.UpaliBubble(3);
                    PustiAnimacijuBre(68);
                    int rand2 = Random.Range(0, 100);
                    if (rand2 < 50)
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(139, 0.2f);
                    }
                    else
                    {
                        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 0.2f);
                    }
                }
                // The counter wraps to 0 whichever bubble path ran.
                brojIdleStandardan = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdleStandardan++;
                // Listening here passes svakiPutSlusa as true, so every plain standard step may
                // listen, apart from the one skipped through prviPutNemojDaSlusas.
                if (prviPutNemojDaSlusas == true)
                {
                    Debug.Log("prviPutNemojDaSlusas");
                    prviPutNemojDaSlusas = false;
                }
                else
                {
                    Debug.Log("UpaliSlusanje zadnji else");
                    UpaliSlusanje(odakle, true);
                }
            }
        }
        // Clearing the block here limits BlokirajSlusanjeZbogZvuka to a single idle pass.
        blokirajSlusanje = false;
    }

    /// <summary>
    /// Returns the key of the first of four application identifiers that
    /// Komunikacija.IsAppInstalled reports as not installed, checked in a fixed order. It returns
    /// nema when all four are installed. When no GameObject named Komunikacija exists, it returns
    /// the same key as for the first identifier.
    /// </summary>
    private string ProveriBubbleZaEksterneIgre()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mycatemma.virtualpet"))
            {
                return "emma";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mashathedog.myvirtualpet"))
            {
                return "dog1";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.galnelin.mytalkingdog2"))
            {
                return "dog2";
            }
            else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mytalkingladydog.virtualpet"))
            {
                return "ladydog";
            }
            else
            {
                return "nema";
            }
        }
        return "emma";
    }

    /// <summary>
    /// Makes the next plain standard or brushing idle step skip listening.
    /// </summary>
    public void PreskociJednoSlushanje()
    {
        prviPutNemojDaSlusas = true;
    }

    /// <summary>
    /// Prepares level-up audio only. It blocks listening for the next idle pass, drops the idle
    /// timer and the sequences, and queues one of three random voice sounds at 0.1 seconds plus
    /// sound 140 at 1.6 seconds. No animation entry is started here.
    /// </summary>
    public void LevelUpAnimacija()
    {
        BlokirajSlusanjeZbogZvuka();
        StopCoroutine("Cekaj");
        ResetujIdleBrojace();
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(122, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(123, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(124, 0.1f);
        }
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(140, 1.6f);
    }

    /// <summary>
    /// Writes a raw Animator value without using the table, so trenutnaAnimacija,
    /// zadnjaPustenaAnim, the click lock, sounds and effects stay as they were.
    /// </summary>
    public void PustiAnimZaPracenjePrstom(int arg)
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, arg);
    }

    /// <summary>
    /// The head-follow blend parameters are fed directly with each value passed in, here and in
    /// PratiPrstUsp.
    /// </summary>
    public void PratiPrstVod(float arg)
    {
        avatarAnimator.SetFloat("PozicijaGlaveVodoravno", arg);
    }

    public void PratiPrstUsp(float arg)
    {
        avatarAnimator.SetFloat("PozicijaGlaveUspravno", arg);
    }

    /// <summary>
    /// Food was lifted: the plates stop and all sounds stop, while the avatar's current entry is
    /// left unchanged.
    /// </summary>
    public void PodigaoHranu()
    {
        lupanjeTanjiri.SetInteger("BrojAnimacije", 0);
        pustiZvuk.ZaustaviSveZvuke();
    }

    /// <summary>
    /// Plays entry 17 and queues five sounds on a fixed timeline, from 0.6 to 7.3 seconds after the
    /// call.
    /// </summary>
    public void Piski1()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(17);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(50, 0.6f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(161, 2.3f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(155, 3f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(154, 5.5f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(162, 7.3f);
    }

    /// <summary>
    /// Plays entry 18, and Piski2Korutina plays it again at 2 seconds and at about 5.89 seconds.
    /// These replays go through the same-entry path in PustiAnimaciju. The four sounds are timed
    /// from this call.
    /// </summary>
    public void Piski2()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(18);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(51, 0.3f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(155, 2f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(152, 3.4f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(154, 4.5f);
        StartCoroutine("Piski2Korutina");
    }

    /// <summary>
    /// Plays nothing at once. Piski3Korutina plays 67 at 5.1 seconds and 66 at 8.4 seconds, then
    /// hides entry 18's effects at 13.5 seconds, all measured from this call.
    /// </summary>
    public void Piski3()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        StartCoroutine("Piski3Korutina");
    }

    IEnumerator Piski3Korutina()
    {
        yield return new WaitForSeconds(5.1f);
        PustiAnimacijuBre(67);
        int rand = Random.Range(0, 100);
        if (rand < 25)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(135, 0.1f);
        }
        else if (rand < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(136, 0.1f);
        }
        else if (rand < 75)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(137, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(138, 0.1f);
        }

        yield return new WaitForSeconds(3.3f);
        PustiAnimacijuBre(66);

        int rand2 = Random.Range(0, 100);
        if (rand2 < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(132, 0.1f);
        }
        else if (rand2 < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(133, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(134, 0.1f);
        }
        yield return new WaitForSeconds(5.1f);
        // Entry 18's effects are exempt from the cleanup in PustiAnimaciju, so they are hidden
        // explicitly here.
        OtkaziSpecEfekteZaAnim(18);
    }

    IEnumerator Piski2Korutina()
    {
        yield return new WaitForSeconds(2f);
        PustiAnimacijuBre(18);
        // This wait follows the first 2 seconds, so the second replay comes about 5.89 seconds
        // after Piski2, and the effects are hidden 2 seconds after that.
        yield return new WaitForSeconds(3.8866668f);
        PustiAnimacijuBre(18);
        yield return new WaitForSeconds(2f);
        OtkaziSpecEfekteZaAnim(18);
    }

    public void KadSeIspiski()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(19);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(153, 0.2f);
    }

    /// <summary>
    /// Ignored while the click lock is set. Otherwise it cancels queued reactions and the idle
    /// timer, then plays 33 or 34 with equal odds, each with one of two voice sounds.
    /// </summary>
    public void KlikNaStomak()
    {
        if (Konstante.zabranaKlika == false)
        {
            StopirajKorutineZaAnimacije();
            ResetujIdleBrojace();
            StopCoroutine("Cekaj");
            int rand = Random.Range(0, 100);
            if (rand < 50)
            {
                PustiAnimacijuBre(33);
                int rand2 = Random.Range(0, 100);
                if (rand2 < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(95, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(96, 0.1f);
                }

            }
            else
            {
                PustiAnimacijuBre(34);
                int rand2 = Random.Range(0, 100);
                if (rand2 < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(97, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(98, 0.1f);
                }
            }
        }

    }

    /// <summary>
    /// A single head hit without the tap counting of KlikNaGlavu. Listening and queued reactions
    /// are stopped and the counters reset even while the click lock is set; only the reaction
    /// itself checks the lock. It alternates entries 30 and 36 through glava2, the same toggle
    /// PustiPadanje uses, so both paths share one alternation.
    /// </summary>
    public void SamoUdaracUGlavu()
    {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();
        if (Konstante.zabranaKlika == false)
        {
            if (glava2 == 0)
            {
                glava2 = 1;
                PustiAnimacijuBre(30);
                int rand = Random.Range(0, 100);
                if (rand < 25)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(68, 0.1f);
                }
                else if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(69, 0.1f);
                }
                else if (rand < 75)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(70, 0.1f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(71, 0.1f);
                }
            }
            else
            {
                glava2 = 0;
                PustiAnimacijuBre(36);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(78, 0.2f);
                }
                else
                {
                    pustiZvuk.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
                }
            }

        }
    }

    /// <summary>
    /// Counts taps and defers the reaction by 0.01 seconds. Cancelling the earlier Invoke first
    /// collapses taps in that window into one reaction that sees the latest count. The count resets
    /// 15 seconds after the last accepted tap. Trace: taps 1 and 2 give alternating light
    /// reactions, tap 3 makes the avatar fall, and tap 4 wraps the count to 0 and gives a light
    /// reaction again.
    /// </summary>
    public void KlikNaGlavu()
    {
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();
        StopirajKorutineZaAnimacije();
        if (Konstante.zabranaKlika == false)
        {
            StopCoroutine("Cekaj");
            brojUdaracaGlava++;
            if (brojUdaracaGlava > 3)
            {
                brojUdaracaGlava = 0;
            }
            CancelInvoke("PustiPadanje");
            Invoke("PustiPadanje", 0.01f);
            CancelInvoke("VratiBrojUdarca");
            Invoke("VratiBrojUdarca", 15f);
        }
    }

    void PustiPadanje()
    {
        // Only a count of 3 reaches the fall, because KlikNaGlavu wraps any count above 3 back to
        // 0.
        if (brojUdaracaGlava > 2)
        {
            PadanjePesleUdaracaUGlavu();
        }
        else if (glava2 == 0)
        {
            glava2 = 1;
            PustiAnimacijuBre(30);
            int rand = Random.Range(0, 100);
            if (rand < 25)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(68, 0.1f);
            }
            else if (rand < 50)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(69, 0.1f);
            }
            else if (rand < 75)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(70, 0.1f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(71, 0.1f);
            }
        }
        else
        {
            glava2 = 0;
            PustiAnimacijuBre(36);
            int rand = Random.Range(0, 100);
            if (rand < 50)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(78, 0.2f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
            }
        }
    }

    void VratiBrojUdarca()
    {
        brojUdaracaGlava = 0;
    }

    /// <summary>
    /// Alternates between fall entries 31 and 32 through glava, each with its own random sound. It
    /// can be called directly as well as from PustiPadanje.
    /// </summary>
    public void PadanjePesleUdaracaUGlavu()
    {
        StopCoroutine("Cekaj");
        objekatZaSlushanje.SetActive(false);
        if (glava == 0)
        {
            glava++;
            PustiAnimacijuBre(31);
            int rand = Random.Range(0, 100);
            if (rand < 50)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(72, 0.2f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(73, 0.2f);
            }
        }
        else if (glava == 1)
        {
            glava = 0;
            PustiAnimacijuBre(32);
            int rand = Random.Range(0, 100);
            if (rand < 33)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(74, 0.1f);
            }
            else if (rand < 66)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(75, 0.1f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(76, 0.1f);
            }
        }
    }

    void Lajanje()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(45);
    }

    public void LevaNoga()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(35);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(77, 0.1f);
    }

    public void DesnaNoga()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(36);
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(78, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
        }
    }

    /// <summary>
    /// Both hands share the same reaction: entry 37 with sound 80, or entry 38 with one of three
    /// sounds, at even odds.
    /// </summary>
    public void LevaRuka()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            PustiAnimacijuBre(37);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(80, 0.1f);

        }
        else
        {
            PustiAnimacijuBre(38);
            int rand2 = Random.Range(0, 100);
            if (rand2 < 33)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(81, 0.1f);
            }
            else if (rand2 < 66)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(82, 0.1f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(83, 0.1f);
            }
        }
    }

    public void DesnaRuka()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            PustiAnimacijuBre(37);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(80, 0.1f);

        }
        else
        {
            PustiAnimacijuBre(38);
            int rand2 = Random.Range(0, 100);
            if (rand2 < 33)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(81, 0.1f);
            }
            else if (rand2 < 66)
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(82, 0.1f);
            }
            else
            {
                pustiZvuk.PustiZvukSaKasnjenjemFunkcija(83, 0.1f);
            }
        }
    }

    public void LevoUvo()
    {
    }

    public void DesnoUvo()
    {
    }

    /// <summary>
    /// Stops petting for a level-up. Unlike PrekinuoMazenje, it does not stop sounds, return to
    /// idle or report missions.
    /// </summary>
    public void PrekinuoMazenjeLevelUp()
    {
        StopCoroutine("Cekaj");
        UgasiSlushanje();

        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");

        ResetujIdleBrojace();
    }

    /// <summary>
    /// Ends petting and returns to idle using a caller name that UpaliSlusanje refuses, then
    /// reports missions from the elapsed time. Example: 12 seconds counts for both the 10 and the 5
    /// second mission, 7 seconds for the 5 second one only, and 3 seconds for neither. The two
    /// counting missions are reported on every call while the mission controller exists.
    /// </summary>
    public void PrekinuoMazenje()
    {
        pustiZvuk.ZaustaviSveZvuke();
        StopCoroutine("Cekaj");
        UgasiSlushanje();

        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");

        ResetujIdleBrojace();
        PustiIdle("PrekinuoMazenje");
        if (Time.time - vremeMazenje > 10f && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission6_Cuddle_with_your_pet_for_10_seconds,1);
        }
        if (Time.time - vremeMazenje > 5f && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission23_Cuddle_your_pet_for_5_seconds, 1);
        }
        if(MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission57_Pet_your_little_monster_5_times_today, 1);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission68_Cuddle_your_pet_10_times_today, 1);
        }
        
    }

    /// <summary>
    /// Starts petting: records the start time, plays 41 and starts the next of the four loop
    /// sounds. All four are stopped first, so only one loops. The index wraps after 3, so
    /// successive pettings use 84, 85, 86, 87, then 84 again.
    /// </summary>
    public void PoceoMazenje()
    {
        vremeMazenje = Time.time;
        StopirajKorutineZaAnimacije();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);

        pustiZvuk.ZaustaviJedanZvuk(84);
        pustiZvuk.ZaustaviJedanZvuk(85);
        pustiZvuk.ZaustaviJedanZvuk(86);
        pustiZvuk.ZaustaviJedanZvuk(87);

        if (trenutniZvukMazenja == 0)
        {
            pustiZvuk.PustiLoop(84);
        }
        else if (trenutniZvukMazenja == 1)
        {
            pustiZvuk.PustiLoop(85);
        }
        else if (trenutniZvukMazenja == 2)
        {
            pustiZvuk.PustiLoop(86);
        }
        else
        {
            pustiZvuk.PustiLoop(87);
        }
        trenutniZvukMazenja++;
        if (trenutniZvukMazenja == 4)
        {
            trenutniZvukMazenja = 0;
        }
    }

    void PustiMazenjeEx1()
    {
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(42);
    }

    /// <summary>
    /// Alternates the petting entries: 41 after 2.67 seconds, then 42 through PustiMazenjeEx1 3.1
    /// seconds later.
    /// </summary>
    IEnumerator MazenjeExtended1()
    {
        yield return new WaitForSeconds(2.67f);
        PustiAnimacijuBre(41);
        Invoke("PustiMazenjeEx1", 3.1f);
    }

    /// <summary>
    /// Reports missions the same way as PrekinuoMazenje. Instead of returning to idle it plays the
    /// finishing entry 43 with a random sound, and it does not stop other sounds.
    /// </summary>
    public void ZavrshioMazenjePosle8sek()
    {
        Debug.Log("ZavrshioMazenjePosle8sek");
        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        ResetujIdleBrojace();
        PustiAnimacijuBre(43);
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(89, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(90, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(91, 0.1f);
        }
        if (Time.time - vremeMazenje > 10f && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission6_Cuddle_with_your_pet_for_10_seconds, 1);
        }
        if (Time.time - vremeMazenje > 5f && MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission23_Cuddle_your_pet_for_5_seconds, 1);
        }
        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission57_Pet_your_little_monster_5_times_today, 1);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission68_Cuddle_your_pet_10_times_today, 1);
        }
    }

    /// <summary>
    /// The sequences are reset before PustiIdle, so the idle played is the first step of whichever
    /// state applies.
    /// </summary>
    public void PrekinuoHranu()
    {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiIdle("PrekinuoHranu");
    }

    /// <summary>
    /// Plays the short eating entry and schedules RekacijeNakonJela with duzina_animacije as read
    /// at this moment, which is the length stored before this call, not necessarily the length of
    /// entry 14.
    /// </summary>
    public void JedeKrace()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(14);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(42, 0.2f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(148, 0.2f);
        StartCoroutine("RekacijeNakonJela", duzina_animacije);
    }

    /// <summary>
    /// Reaction after eating: entry 16 with one of four sounds. StopirajKorutineZaAnimacije stops
    /// it, so a touch or a room change during eating cancels it.
    /// </summary>
    IEnumerator RekacijeNakonJela(float arg)
    {
        yield return new WaitForSeconds(arg);
        StopCoroutine("Cekaj");
        ResetujIdleBrojace();
        PustiAnimacijuBre(16);
        int rand = Random.Range(0, 100);
        if (rand < 25)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(43, 0.2f);
        }
        else if (rand < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(44, 0.2f);
        }
        else if (rand < 75)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(45, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(46, 0.2f);
        }
    }

    /// <summary>
    /// Soaping and, below, showering both switch listening off, stop the idle timer and reset the
    /// sequences around their loop entry.
    /// </summary>
    public void TrljaSapunom()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(20);
        ResetujIdleBrojace();
    }

    public void TusiraSe()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(21);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// After bathing, plays entry 22 with one of three voice sounds at 0.25 seconds and sound 159
    /// at 0.4 seconds, so the voice starts first.
    /// </summary>
    public void KadSeOkupa()
    {
        Debug.Log("KadSeOkupa");
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");

        int sansa = Random.Range(0, 100);
        PustiAnimacijuBre(22);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(159, 0.4f);
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(55, 0.25f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(56, 0.25f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(57, 0.25f);
        }
        ResetujIdleBrojace();
    }

    public void PrekinuoTusiranjeIliSapunjanje()
    {

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(0);
        ResetujIdleBrojace();
    }

    public void PromenaSobeSvePuno()
    {
    }

    /// <summary>
    /// Starts the bedtime sequence: entry 25 now, and the sleep loop through maziMedveda 2.8666
    /// seconds later.
    /// </summary>
    public void PripremaSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(25);
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(59, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(60, 0.2f);
        }
        StartCoroutine("maziMedveda", 2.8666f);
        ResetujIdleBrojace();
    }

    IEnumerator maziMedveda(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("Cekaj");
        SpavaLoop();
    }

    /// <summary>
    /// Enters the sleep loop with loop sounds 64 and 197 and restarts a repeating SpavanjeExtended
    /// every 10 seconds, the first one after 10. Cancelling first keeps a single schedule.
    /// SpavanjeExtended comes back here after 5 seconds, so the timer restarts each cycle: loop at
    /// 0, extended at 10, loop at 15, extended at 25.
    /// </summary>
    public void SpavaLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(26);
        ResetujIdleBrojace();
        pustiZvuk.PustiLoop(64);
        pustiZvuk.PustiLoop(197);
        CancelInvoke("SpavanjeExtended");
        InvokeRepeating("SpavanjeExtended", 10, 10);
    }

    /// <summary>
    /// Interrupted sleep: plays 27, stops the extended timer and resumes the loop after 2.66
    /// seconds through NastaviDaSpavas.
    /// </summary>
    public void PrekidSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(27);
        StartCoroutine("NastaviDaSpavas", 2.66f);
        CancelInvoke("SpavanjeExtended");
    }

    IEnumerator NastaviDaSpavas(float arg)
    {
        Debug.Log("NastaviDaSpavas1");
        yield return new WaitForSeconds(arg);
        Debug.Log("NastaviDaSpavas2");
        SpavaLoop();
    }

    /// <summary>
    /// Woke up rested: stops all sounds, the extended timer and any pending return to the loop,
    /// then plays 28 with one of three sounds.
    /// </summary>
    public void NaspavaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(28);
        ResetujIdleBrojace();
        pustiZvuk.ZaustaviSveZvuke();
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(65, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(66, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(67, 0.1f);
        }
        CancelInvoke("SpavanjeExtended");
        StopCoroutine("NastaviDaSpavas");
    }

    /// <summary>
    /// Woken early: plays entry 29 with the same three wake sounds as NaspavaoSe and stops the
    /// extended timer.
    /// </summary>
    public void NijeSeNaspavao()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(29);
        ResetujIdleBrojace();
        pustiZvuk.ZaustaviSveZvuke();
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(65, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(66, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(67, 0.1f);
        }
        CancelInvoke("SpavanjeExtended");
    }

    /// <summary>
    /// Runs from the repeating timer: stops loop sound 64, plays variant entry 53 with one of three
    /// sounds, and has NastaviDaSpavas bring back the loop after 5 seconds.
    /// </summary>
    public void SpavanjeExtended()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(53);
        ResetujIdleBrojace();
        pustiZvuk.ZaustaviJedanZvuk(64);
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(107, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(108, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(109, 0.1f);
        }
        StartCoroutine("NastaviDaSpavas", 5f);
    }

    /// <summary>
    /// Stops all three scheduled parts of the sleep cycle: the return to the loop, the delayed
    /// bedtime step and the extended timer.
    /// </summary>
    public void StopirajKoritinuKodPrekidaSpavanja()
    {
        if (this.gameObject != null)
        {
            StopCoroutine("NastaviDaSpavas");
            StopCoroutine("maziMedveda");
            CancelInvoke("SpavanjeExtended");
        }
    }

    public void KadNeZeliNestoDaRadi()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(44);
        ResetujIdleBrojace();
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(92, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(93, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(94, 0.1f);
        }
    }

    /// <summary>
    /// Plays 48 or 47 at even odds. Both start with sound 169 at 0.1 seconds, followed by 170 at 2
    /// seconds or 168 at 1 second.
    /// </summary>
    public void MenjaStajling()
    {
        StopCoroutine("Cekaj");
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            Debug.Log("pusta 48");
            PustiAnimacijuBre(48);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(169, 0.1f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(170, 2f);
        }
        else
        {
            PustiAnimacijuBre(47);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(169, 0.1f);
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(168, 1f);
        }
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Plays dress-up idle entry 46 at once and cancels the petting extension. The IEnumerator with
    /// the same name is the delayed version that VratiSamoDuzinuAnimacije schedules.
    /// </summary>
    public void PustiIdleDressUp()
    {
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(46);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Candle blowing: entry 54 with its two sounds, and UpaliSvecice, which lights the flames at
    /// 7.34 seconds and starts putting them out at 9.34 seconds.
    /// </summary>
    public void SamoDuvaSvecice()
    {
        StartCoroutine("UpaliSvecice");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(54);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(110, 0.1f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(160, 0.6f);
        PaliGasiDeloveLevelUp(true);
    }

    /// <summary>
    /// Same as SamoDuvaSvecice, and DuvaSvecicePoklon then plays entry 55 11.15 seconds after the
    /// call.
    /// </summary>
    public void DuvaSveciceIRaste()
    {
        StartCoroutine("UpaliSvecice");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(54);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(110, 0.1f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(160, 0.6f);
        PaliGasiDeloveLevelUp(true);
        StartCoroutine("DuvaSvecicePoklon");
    }

    IEnumerator DuvaSvecicePoklon()
    {
        yield return new WaitForSeconds(11.15f);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(55);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Lights all flames together, then after 2 seconds puts them out one at a time, 0.07 seconds
    /// apart. With five flames the last one goes out 0.28 seconds after the first.
    /// </summary>
    IEnumerator UpaliSvecice()
    {
        yield return new WaitForSeconds(7.34f);
        for (int i = 0; i < vatreSvecice.Length; i++)
        {
            vatreSvecice[i].SetActive(true);
        }
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < vatreSvecice.Length; i++)
        {
            vatreSvecice[i].SetActive(false);
            yield return new WaitForSeconds(0.07f);
        }
    }

    /// <summary>
    /// Plays candle entry 54 with its two sounds, without lighting flames and without any
    /// follow-up.
    /// </summary>
    public void PosleLevelUpAnim()
    {
        Debug.Log("PosleLevelUpAnim");
        StopCoroutine("Cekaj");
        int rand = Random.Range(0, 100);
        PustiAnimacijuBre(54);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(110, 0.1f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(160, 0.6f);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Stops a pending delayed dress-up idle, so it cannot replace entry 51 before that entry plays
    /// out.
    /// </summary>
    public void PromenioOutFit()
    {
        StopCoroutine("Cekaj");
        StopCoroutine("PustiIdleDressUp");
        PustiAnimacijuBre(51);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(158, 0.1f);
    }

    /// <summary>
    /// Entry 58 is one of the two entries whose effects PustiAnimaciju does not hide when the next
    /// animation starts.
    /// </summary>
    public void PromenioManikir()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(58);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(102, 0.2f);
    }

    public void PromenioDekorSobe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(50);
        ResetujIdleBrojace();
        int rand = Random.Range(0, 100);
        if (rand < 25)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(102, 0.2f);
        }
        else if (rand < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(103, 0.2f);
        }
        else if (rand < 75)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(103, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(99, 0.2f);
        }
    }

    /// <summary>
    /// Plays entry 59 with sound 169 at 0.1 seconds, a random voice sound at 2.2 seconds and sound
    /// 163 at 3.5 seconds.
    /// </summary>
    public void PopioPotionBubble()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(59);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(169, 0.1f);
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(163, 3.5f);
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(118, 2.2f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(119, 2.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(120, 2.2f);
        }
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Plays entry 61 with a random sound; FunnyPotion picks the follow-up 6.3 seconds later.
    /// </summary>
    public void PopioFunnyPotion()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        ResetujIdleBrojace();
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(118, 0.2f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(119, 0.2f);
        }

        StartCoroutine("FunnyPotion");
    }

    /// <summary>
    /// Plays the stored follow-up and advances the stored value for the next potion. Through
    /// PlayerPrefs, successive potions cycle 62, 63, 64, 65 and back to 62 across sessions,
    /// starting at 62 when no value is stored. Value 64 runs the SlepiMis sequence, which plays
    /// entry 64 itself at its end. Value 62 also bursts the pinata 6.4 seconds later.
    /// </summary>
    IEnumerator FunnyPotion()
    {
        yield return new WaitForSeconds(6.3f);
        int rand = PlayerPrefs.GetInt("FunnyRandomAnim", 62);
        if (rand == 64)
        {
            StartCoroutine("SlepiMis");
        }
        else
        {
            PustiAnimacijuBre(rand);
            if (rand == 62)
            {
                Invoke("Pinjata", 6.4f);
            }
        }
        // The wrap only catches 66, so the cycle holds for stored values from 62 to 65.
        rand++;
        if (rand == 66)
        {
            rand = 62;
        }
        PlayerPrefs.SetInt("FunnyRandomAnim", rand);
    }

    /// <summary>
    /// Timeline from the start: model hidden and effect on at 0, bat shown at 0.6 seconds, effect
    /// off at 1.4, bat hidden and effect on at 4.2, model back with entry 64 at 4.7, effect off at
    /// 5.6. The click lock set here lasts until entry 64 copies in its own blokirajKlik.
    /// </summary>
    IEnumerator SlepiMis()
    {
        Konstante.zabranaKlika = true;
        modelOskar.SetActive(false);
        efekatMis.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        slepiMis.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        efekatMis.SetActive(false);
        yield return new WaitForSeconds(2.8f);
        slepiMis.SetActive(false);
        efekatMis.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        modelOskar.SetActive(true);
        PustiAnimacijuBre(64);
        yield return new WaitForSeconds(0.9f);
        efekatMis.SetActive(false);
    }

    private void Pinjata()
    {
        pinjata.Pukni();
    }

    public void FortuneCookieAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(52);
        ResetujIdleBrojace();
        StartCoroutine("PosleFortuneCookieAnim");
    }

    /// <summary>
    /// Shows the cookie parts 0.1 seconds after entry 52 starts. They are hidden after
    /// duzina_animacije, which is read at that point, so a length reported within those 0.1 seconds
    /// is the one used. The share screen is requested just before the parts are hidden.
    /// </summary>
    IEnumerator PosleFortuneCookieAnim()
    {
        yield return new WaitForSeconds(0.1f);
        PaliGasiDelove(true);
        yield return new WaitForSeconds(duzina_animacije);
        kontrolaProtoka.UpaliShareSlikeFortuneCookie();
        PaliGasiDelove(false);
    }

    public void PustiAnimSlusanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(56);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Each time the avatar speaks, one repetition counts toward both repeat missions, then entry
    /// 57 plays.
    /// </summary>
    public void PustiAnimPricanje()
    {
        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission9_Make_your_pet_repeat_what_you_say_10_times,1);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission21_Make_your_pet_repeat_what_you_say_5_times, 1);
        }
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(57);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Restarts the dirty-teeth idle sequence; the brushing counter is left unchanged.
    /// </summary>
    public void PodesiIdlePranjeZuba()
    {
        brojIdlePrljaviZubi = 0;
    }

    public void ExtendedPranjeZuba()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(56);
    }

    public void LevoOkoPranjeZuba()
    {
        StopCoroutine("Cekaj");
        UgasiSlushanje();
        PustiAnimacijuBre(51);
        ResetujIdleBrojace();
    }

    public void DesnoOkoPranjeZuba()
    {
        StopCoroutine("Cekaj");
        UgasiSlushanje();
        PustiAnimacijuBre(52);
        ResetujIdleBrojace();
    }

    public void UstaPranjeZuba()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(53);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Plays 54 and schedules NamignePoslePranja with duzina_animacije as read now. That follow-up
    /// plays 55 with sound 199, and StopirajKorutineZaAnimacije cancels it.
    /// </summary>
    public void ZavrsioPranje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(54);
        StartCoroutine("NamignePoslePranja", duzina_animacije);
    }

    IEnumerator NamignePoslePranja(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(55);
        pustiZvuk.PustiZvuk(199);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Only stops the idle timer and resets the sequences, leaving the current animation playing.
    /// </summary>
    public void PereZube()
    {
        StopCoroutine("Cekaj");
        ResetujIdleBrojace();
    }

    public void PopioPotionTruth()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(60);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Each loop in this group stops the idle timer before switching, so a timer from the previous
    /// entry cannot cut the loop short. Whether the loop ends by itself depends on the entry's
    /// vraca_se_u_idle.
    /// </summary>
    public void FarbanjeLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        ResetujIdleBrojace();
    }

    public void SisanjeLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(62);
        ResetujIdleBrojace();
    }

    public void SapunSalonLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(63);
        ResetujIdleBrojace();
    }

    public void IspiranjeSalonLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(64);
        ResetujIdleBrojace();
    }

    public void SusenjeFenomLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(65);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Starts brushing with entry 72 after UgasiSlushanje switches listening off and stops queued
    /// reactions.
    /// </summary>
    public void PoceoPranjeZuba()
    {
        UgasiSlushanje();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(72);
        ResetujIdleBrojace();
    }

    public void OpraoZube()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(73);
        ResetujIdleBrojace();
        int rand = Random.Range(0, 100);
        if (rand < 33)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(143, 0.1f);
        }
        else if (rand < 66)
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(144, 0.1f);
        }
        else
        {
            pustiZvuk.PustiZvukSaKasnjenjemFunkcija(145, 0.1f);
        }
    }
    /// <summary>
    /// Brushing into either eye plays its own entry (75 or 76) with the shared sound 147.
    /// </summary>
    public void BrknuoUDesnoOko()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(75);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(147, 0.1f);
    }
    public void BrknuoULevoOko()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(76);
        ResetujIdleBrojace();
        pustiZvuk.PustiZvukSaKasnjenjemFunkcija(147, 0.1f);
    }
    public void PipanjeUsta()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(71);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Writes the brush offset to PozicijaCetkice shifted by 0.5: an offset of -0.2 becomes 0.3,
    /// and 0 becomes 0.5.
    /// </summary>
    public void PodesiPomeranjeUstaVodoravno(float pomeraj)
    {
        avatarAnimator.SetFloat("PozicijaCetkice", pomeraj + 0.5f);
    }

    public void PodesiPomeranjeUstaUspravno(float pomeraj)
    {

    }

    public void Namigne()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(74);
        ResetujIdleBrojace();
    }
}
