/*
 * Shows at most one speech bubble at a time from two arrays of scene objects, and starts or stops
 * a flashing flag on room button animators. Both show methods hide every bubble in both arrays
 * before showing the one at the given index, then play interface sound 6. The regular bubble is
 * not shown while ProveriZaBubble reports a blocking screen, and the sleep bubble has no such
 * check.
 */
using UnityEngine;

public class KontrolaBubbles : MonoBehaviour {
    public GameObject[] bubbles;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kontrolaZvuka;
    public GameObject[] bubblesZaSpavacu;
    public GameObject slushanjeObjekat;
    public Animator[] dugmiciSobe;

    public void PulsirajSobu(int soba)
    {
        dugmiciSobe[soba].SetBool("treperiDugme", true);
    }

    public void ZavrshiPulsiranje()
    {
        // Clears the flag on every room button, so one call ends all flashing.
        for (int i = 0; i < dugmiciSobe.Length; i++)
        {
            dugmiciSobe[i].SetBool("treperiDugme", false);
        }
    }

    bool ProveriZaBubble()
    {
        // True only when a dialog is active and it is not the sleep dialog.
        bool sleepDialog = Konstante.dialogActive && !Konstante.sleepDialogActive;

        if (PotionsDijalog.prikazanEkran || slushanjeObjekat.activeInHierarchy || WatchVideoAwesome.prikazanVideoAwesome || sleepDialog)
            return true;
        else
            return false;
    }

    public void UpaliBubble(int arg)
    {
        UgasiSveBubbles();
        UgasiSveBubblesZaSpavacu();

        // Both arrays were already hidden above, so a blocked call leaves no bubble showing and
        // plays no sound.
        if (ProveriZaBubble())
            return;
        animacije.UgasiSlushanje();
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
        kontrolaZvuka.PustiZvukInterface(6);
        bubbles[arg].SetActive(true);
    }

    public void UgasiSveBubbles()
    {
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
    }

    public void UpaliBubbleZaSpavacu(int arg)
    {
        UgasiSveBubbles();
        UgasiSveBubblesZaSpavacu();

        // Unassigned slots are allowed here, and the sound still plays when the slot is empty.
        if (bubblesZaSpavacu[arg] != null)
        {
            bubblesZaSpavacu[arg].SetActive(true);
        }
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(6);
    }

    public void UgasiSveBubblesZaSpavacu()
    {
        Debug.Log("UgasiSveBubblesZaSpavacu");

        for (int i = 0; i < bubblesZaSpavacu.Length; i++)
        {
            if (bubblesZaSpavacu[i] != null)
            {
                bubblesZaSpavacu[i].SetActive(false);
            }
        }
    }
}
