/*
 * Runs the chest-opening screen. On enable it grants the rewards for whichever static chest flag
 * is set, picks that chest's animator and card count, and shows the first card after 0.4 s. Each
 * card is read from the matching JednaSlicicaUKarti array, at an index given by how many cards
 * have already been shown. A mouse release starts SkloniIPrikaziNovu, which hides the current card
 * and shows the next, with mozeKlik blocking input in between. When no cards remain, the next
 * release opens the premium shop and hides both the 3D chests and this object; Escape does the
 * same when Konstante.Chartboost is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KovceziSoba : MonoBehaviour
{
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kontrolaZvuka;
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit at the last mouse press; the release branch in Update compares it
    /// with what the release hits.
    /// </summary>
    string rez2dKamera;

    public Animator kartaAnim;
    public Animator kovceg1Anim;
    public Animator kovceg2Anim;
    public Animator kovceg3Anim;
    /// <summary>
    /// Animator of the chest chosen in OnEnable; PrikaziJednuKartuKovceg plays it for every card.
    /// </summary>
    Animator stvarniKovcegAnim;
    /// <summary>
    /// False until the first card of this activation is shown; it chooses between the first-open
    /// bool and the replay trigger, and OnDisable resets it.
    /// </summary>
    bool otvorioKovceg = false;
    /// <summary>
    /// The three static chest flags are tested in the order 1, 2, 3 in both OnEnable and
    /// PrikaziSliku, and the first true one wins, so both methods pick the same chest.
    /// </summary>
    public static bool kupioKovceg1 = false;
    bool kartaPrikazana = false;
    /// <summary>
    /// Cards still to show; it is decremented after each card, and ukupanBrojKarata minus this
    /// value is the index of the next card.
    /// </summary>
    int ostaloKarata = 20;
    int ukupanBrojKarata = 20;
    public static bool kupioKovceg2 = false;
    public static bool kupioKovceg3 = false;

    /// <summary>
    /// Cleared while SkloniIPrikaziNovu swaps cards, so presses and releases in that second are
    /// ignored.
    /// </summary>
    bool mozeKlik = true;

    public TextMesh ostaloKarataText1;
    public TextMesh ostaloKarataText2;
    public TextMesh ostaloKarataText3;
    public GameObject kovceg1;
    public GameObject kovceg2;
    public GameObject kovceg3;

    public ItemsControllScript itemsControl;
    public GameObject modelHolder;
    public GameObject otherItemsHolder;
    public CoinsKontroler coinsKontroler;
    public Text imeElementa;
    public GameObject kovcezi3D;
    public Animator animatorModela;
    public Animator chestAnimator;

    /// <summary>
    /// Each array needs at least as many entries as its chest's card count (5, 13 or 40), because
    /// the card index runs from 0 up to that count minus one.
    /// </summary>
    public KovceziSoba.JednaSlicicaUKarti[] sliciceKovceg1;
    public KovceziSoba.JednaSlicicaUKarti[] sliciceKovceg2;
    public KovceziSoba.JednaSlicicaUKarti[] sliciceKovceg3;

    public DressCharacter dressCharacterSlicice;
    public Animator modelAnim;

    /// <summary>
    /// Name of the pressed button, kept so that the release clears the pressed state on the same
    /// animator.
    /// </summary>
    string pom = string.Empty;

    /// <summary>
    /// Rewards are granted every time the object is enabled while a flag is set. Chest 1 adds 1500
    /// coins and 5 to DodajKesicuStikera, chest 2 adds 2500 and 10, and chest 3 only unlocks items.
    /// </summary>
    void OnEnable() {
        if (kupioKovceg1) {
            this.itemsControl.UnlockBoughtItems(Konstante.DayType.Chest1);
            this.coinsKontroler.PovecajBrojKoina(1500);
            this.kontrolaProtoka.DodajKesicuStikera(5);
            this.stvarniKovcegAnim = kovceg1Anim;
            this.ostaloKarata = 5;
            this.ukupanBrojKarata = 5;
        } else if (kupioKovceg2) {
            this.itemsControl.UnlockBoughtItems(Konstante.DayType.Chest2);
            this.coinsKontroler.PovecajBrojKoina(2500);
            this.kontrolaProtoka.DodajKesicuStikera(10);
            this.stvarniKovcegAnim = kovceg2Anim;
            this.ostaloKarata = 13;
            this.ukupanBrojKarata = 13;
        } else if (kupioKovceg3) {
            this.itemsControl.UnlockBoughtItems(Konstante.DayType.Chest3);
            this.stvarniKovcegAnim = kovceg3Anim;
            this.ostaloKarata = 40;
            this.ukupanBrojKarata = 40;
        }

        // Invoke looks the method up by its name string, so renaming PrikaziJednuKartuKovceg needs
        // this string changed too.
        base.Invoke("PrikaziJednuKartuKovceg", 0.4f);
    }

    /// <summary>
    /// Resetting otvorioKovceg makes the next activation play the first-open animation again.
    /// </summary>
    void OnDisable() {
        this.otvorioKovceg = false;
        kontrolaZvuka.ZaustaviSveZvuke();
    }

    /// <summary>
    /// Shows only the child of otherItemsHolder at indexElem; an index outside the child range
    /// leaves every child inactive.
    /// </summary>
    void PrikaziJedanObicanElement(int indexElem) {
        for (int i = 0; i < otherItemsHolder.transform.childCount; i++) {
            if (i == indexElem) {
                otherItemsHolder.transform.GetChild(i).gameObject.SetActive(true);
            } else {
                otherItemsHolder.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Called before ostaloKarata is decremented, so for chest 1 the first card uses index 5 - 5 =
    /// 0 and the last uses 5 - 1 = 4. The model animation is set to -1 here, and ZakasniKartu gives
    /// it a random value later.
    /// </summary>
    void PrikaziSliku() {
        this.modelAnim.SetInteger("brojkaAnimacija", -1);
        animatorModela.SetTrigger("OkreciRucicu");
        int indeksTrenutneSlike = this.ukupanBrojKarata - this.ostaloKarata;
        if (kupioKovceg1) {
            Debug.Log("prikazi Kartu: " + this.sliciceKovceg1[indeksTrenutneSlike].ime);
            // A clothing card shows the model and a single element chosen by category and element
            // index; any other card shows the other-items holder at idexZaOstalo.
            if (this.sliciceKovceg1[indeksTrenutneSlike].deoOdece) {
                modelHolder.SetActive(true);
                otherItemsHolder.SetActive(false);
                this.dressCharacterSlicice.PrikaziSamoJedanElement(
                    this.sliciceKovceg1[indeksTrenutneSlike].categoryIndex, 
                    this.sliciceKovceg1[indeksTrenutneSlike].elementIndex);

                this.imeElementa.text = this.dressCharacterSlicice.GetElementName(
                    this.sliciceKovceg1[indeksTrenutneSlike].categoryIndex,
                    this.sliciceKovceg1[indeksTrenutneSlike].elementIndex);
            } else {
                modelHolder.SetActive(false);
                otherItemsHolder.SetActive(true);
                Debug.Log("prikazi patern ili slicno");

                this.PrikaziJedanObicanElement(
                    this.sliciceKovceg1[indeksTrenutneSlike].idexZaOstalo);

                // For a non-clothing card of chest 1, the label comes from elementIndex alone.
                this.imeElementa.text = this.dressCharacterSlicice.VratiImeJednogElementa(
                    this.sliciceKovceg1[indeksTrenutneSlike].elementIndex);
            }
        } else if (kupioKovceg2) {
            Debug.Log("prikazi Kartu: " + this.sliciceKovceg2[indeksTrenutneSlike].ime);
            if (this.sliciceKovceg2[indeksTrenutneSlike].deoOdece) {
                modelHolder.SetActive(true);
                otherItemsHolder.SetActive(false);
                this.dressCharacterSlicice.PrikaziSamoJedanElement(
                    this.sliciceKovceg2[indeksTrenutneSlike].categoryIndex,
                    this.sliciceKovceg2[indeksTrenutneSlike].elementIndex);

                this.imeElementa.text = this.dressCharacterSlicice.GetElementName(
                    this.sliciceKovceg2[indeksTrenutneSlike].categoryIndex,
                    this.sliciceKovceg2[indeksTrenutneSlike].elementIndex);
            } else {
                modelHolder.SetActive(false);
                otherItemsHolder.SetActive(true);
                Debug.Log("prikazi patern ili slicno");

                this.PrikaziJedanObicanElement(
                    this.sliciceKovceg2[indeksTrenutneSlike].idexZaOstalo);
            }
        } else if (kupioKovceg3) {
            Debug.Log("prikazi Kartu: " + this.sliciceKovceg3[indeksTrenutneSlike].ime);
            if (this.sliciceKovceg3[indeksTrenutneSlike].deoOdece) {
                modelHolder.SetActive(true);
                otherItemsHolder.SetActive(false);
                this.dressCharacterSlicice.PrikaziSamoJedanElement(
                    this.sliciceKovceg3[indeksTrenutneSlike].categoryIndex,
                    this.sliciceKovceg3[indeksTrenutneSlike].elementIndex);

                this.imeElementa.text = this.dressCharacterSlicice.GetElementName(
                    this.sliciceKovceg3[indeksTrenutneSlike].categoryIndex,
                    this.sliciceKovceg3[indeksTrenutneSlike].elementIndex);
            } else {
                modelHolder.SetActive(false);
                otherItemsHolder.SetActive(true);
                Debug.Log("prikazi patern ili slicno");

                this.PrikaziJedanObicanElement(
                    this.sliciceKovceg3[indeksTrenutneSlike].idexZaOstalo);
            }
        }
    }

    /// <summary>
    /// Runs 1.5 s after the card content is set. Random.Range with ints excludes its upper bound,
    /// so the model animation gets 0 to 3.
    /// </summary>
    void ZakasniKartu() {
        this.chestAnimator.SetTrigger("OpenChest");
        this.modelAnim.SetInteger("brojkaAnimacija", Random.Range(0, 4));
        kartaAnim.SetBool("show", true);
    }

    void PrikaziJednuKartuKovceg() {
        if (!this.otvorioKovceg) {
            this.otvorioKovceg = true;
            // The first card opens the chest with a bool; later cards replay it with the
            // PonovoPusti trigger.
            this.stvarniKovcegAnim.SetBool("OtvoriKovcegPrviPut", true);
        } else {
            this.stvarniKovcegAnim.SetTrigger("PonovoPusti");
        }

        PrikaziSliku();
        // The 1.5 s delay matches the delay of sound 7 below, so the card appears together with
        // that sound.
        base.Invoke("ZakasniKartu", 1.5f);
        kontrolaZvuka.PustiLoop(195);
        kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(180, 0.2f);
        kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(7, 1.5f);
        kartaPrikazana = true;
        // Once this reaches zero, the next mouse release closes the screen instead of showing
        // another card.
        ostaloKarata--;
        ostaloKarataText1.text = "" + ostaloKarata;
        ostaloKarataText2.text = "" + ostaloKarata;
        ostaloKarataText3.text = "" + ostaloKarata;
    }

    /// <summary>
    /// Hides the card, waits 0.5 s for it to leave, shows the next one, then keeps clicks blocked
    /// for another 0.5 s.
    /// </summary>
    IEnumerator SkloniIPrikaziNovu() {
        this.mozeKlik = false;
        kartaAnim.SetBool("show", false);
        yield return new WaitForSeconds(0.5f);
        PrikaziJednuKartuKovceg();
        yield return new WaitForSeconds(0.5f);
        this.mozeKlik = true;
    }

	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                kontrolaProtoka.UpaliShopZaPremium();
                this.kovcezi3D.SetActive(false);
                this.gameObject.SetActive(false);
            }
        }

        
        // Mouse input is read only while mozeKlik is true, so a press during a card swap is not
        // recorded.
        if (Input.GetMouseButtonDown(0) && this.mozeKlik) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0) && this.mozeKlik) {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            // With no cards left, a release anywhere closes the screen. Otherwise, a press that
            // was not on CloseDuggme starts the next card wherever the release lands, and a press
            // on CloseDuggme closes only if the release hits that same object.
            if (this.ostaloKarata == 0) {
                kontrolaProtoka.UpaliShopZaPremium();
                this.kovcezi3D.SetActive(false);
                this.gameObject.SetActive(false);
            } else if (rez2dKamera != "CloseDuggme") {
                base.StartCoroutine("SkloniIPrikaziNovu");
            } else if (rez2dKamera == rez2dKameraUp) {
                kontrolaProtoka.UpaliShopZaPremium();
                this.kovcezi3D.SetActive(false);
                this.gameObject.SetActive(false);
            }
            // Every release clears the pressed state of the button recorded at the press.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    void KlikNa2DObjekat(string imeObjekta) {
        if (imeObjekta == "ChestAnimDugme") {
            PrikaziJednuKartuKovceg();
        } else if(imeObjekta == "CloseDuggme") {
            kontrolaProtoka.UpaliShopZaPremium();
            this.kovcezi3D.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }       

    #region animacije
    /// <summary>
    /// With on == 0 it stores the button name and sets its dugmePritisnuto bool; any other value
    /// clears that bool on the stored button. GameObject.Find returns only active objects.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            this.pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
    #endregion

    /// <summary>
    /// Casts a ray from HudCamera through the screen point, reaching up to 30 units, and returns
    /// the name of the first collider it hits, or an empty string.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Serializable, so the per-chest card arrays can be filled in the Inspector; deoOdece defaults
    /// to true, which makes each new entry a clothing card.
    /// </summary>
    [System.Serializable]
    public class JednaSlicicaUKarti {
        public string ime;
        public int categoryIndex;
        public int elementIndex;
        public int idexZaOstalo;
        public bool deoOdece = true;
    }
}
