/*
 * Positions a room bubble when it is enabled, and drives room pulsing on a KontrolaBubbles
 * component found two levels up the hierarchy. The room comes from the static Konstante.kojaSoba
 * (0 to 3), each with its own PodesavanjaBubbles table indexed by model number; any other value
 * falls back to the Dnevna table. The object's name selects extra behaviour: KuhinjaBubble asks
 * for pulse 1 and KupatiloAvatar for pulse 2, except in the room whose table matches that name.
 * Disabling either one ends the pulsing.
 */
using UnityEngine;

public class pozicijaBubles : MonoBehaviour
{
    public PodesavanjaBubbles podesavanjaDnevna;
    public PodesavanjaBubbles podesavanjaKuhinja;
    public PodesavanjaBubbles podesavanjaKupatilo;
    public PodesavanjaBubbles podesavanjaSpavaca;

    void OnEnable()
    {
        // Saved sizes 4 to 6 fold onto 1 to 3 and then shift to zero-based, e.g. 5 becomes 2 then
        // 1; the default 1 gives index 0.
        int modelNumb = PlayerPrefs.GetInt("velicinaModela", 1);

        if (modelNumb > 3)
        {
            modelNumb = modelNumb - 3;
        }
        modelNumb--;

        if(name == "KupatiloAvatar")
        {
            // vreme on the UgasiGameObjekatNaVreme component is 8 in room 3 and 5 in any other
            // room.
            if(Konstante.kojaSoba == 3)
            {
                gameObject.GetComponent<UgasiGameObjekatNaVreme>().vreme = 8;
            }
            else
            {
                gameObject.GetComponent<UgasiGameObjekatNaVreme>().vreme = 5;
            }
        }

        if (Konstante.kojaSoba == 0)
        {
            transform.localPosition = podesavanjaDnevna.GetPosition(modelNumb);

            if(this.name == "KuhinjaBubble")
            {
                transform.parent.parent.GetComponent<KontrolaBubbles>().PulsirajSobu(1);
            }
            else if(this.name == "KupatiloAvatar")
            {
                transform.parent.parent.GetComponent<KontrolaBubbles>().PulsirajSobu(2);
            }
        }
        else if(Konstante.kojaSoba == 1)
        {
            transform.localPosition = podesavanjaKuhinja.GetPosition(modelNumb);

            if (this.name == "KupatiloAvatar")
            {
                transform.parent.parent.GetComponent<KontrolaBubbles>().PulsirajSobu(2);
            }
        }
        else if (Konstante.kojaSoba == 2)
        {
            transform.localPosition = podesavanjaKupatilo.GetPosition(modelNumb);

            if (this.name == "KuhinjaBubble")
            {
                transform.parent.parent.GetComponent<KontrolaBubbles>().PulsirajSobu(1);
            }
        }
        else if (Konstante.kojaSoba == 3)
        {
            transform.localPosition = podesavanjaSpavaca.GetPosition(modelNumb);

            if (this.name == "KuhinjaBubble")
            {
                transform.parent.parent.GetComponent<KontrolaBubbles>().PulsirajSobu(1);
            }
            else if (this.name == "KupatiloAvatar")
            {
                transform.parent.parent.GetComponent<KontrolaBubbles>().PulsirajSobu(2);
            }
        }
        else
        {
            Debug.Log("Greska...nije u sobe a pali se");
            transform.localPosition = podesavanjaDnevna.GetPosition(modelNumb);
        }
    }

    private void OnDisable()
    {
        if (this.name == "KuhinjaBubble")
        {
            transform.parent.parent.GetComponent<KontrolaBubbles>().ZavrshiPulsiranje();
        }
        else if (this.name == "KupatiloAvatar")
        {
            transform.parent.parent.GetComponent<KontrolaBubbles>().ZavrshiPulsiranje();
        }
    }
}
