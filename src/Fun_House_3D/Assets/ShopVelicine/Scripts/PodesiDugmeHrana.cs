/*
 * Sets up a food purchase button. One of four icons is shown according to purchase type or lock
 * state, and the price label appears only for coin and diamond prices. A locked button ignores the
 * press animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiDugmeHrana : MonoBehaviour {

    public GameObject[] icons;
    public Text cena;
    private bool lockedButton;

    public void PodesiDugme(FrizideriSvi.TipKupovineHrane tip, int coins, bool locked, int lockedLevel)
    {

        // Coins map to 0, diamonds to 1 and video to 2; any other type leaves 0.
        int index = 0;

        if (tip == FrizideriSvi.TipKupovineHrane.Novcic)
        {
            index = 0;
        }
        else if (tip == FrizideriSvi.TipKupovineHrane.Dijamanti)
        {
            index = 1;
        }
        else if (tip == FrizideriSvi.TipKupovineHrane.Video)
        {
            index = 2;
        }

        // Locking overrides the type with icon 3 and writes lockedLevel into the Text four
        // children deep under it.
        if (locked) {
            lockedButton = true;

            index = 3;
            icons[3].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = lockedLevel.ToString();
        } else {
            lockedButton = false;
        }


        for (int i = 0; i < icons.Length; i++)
        {
            if (i == index)
            {
                icons[i].SetActive(true);
            }
            else
            {
                icons[i].SetActive(false);
            }
        }

        // Video and locked buttons show no price, so the label's parent is hidden.
        if (index == 2 || index == 3)
        {
            cena.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            cena.transform.parent.gameObject.SetActive(true);

            cena.text = coins.ToString();
        }







    }







    public void AnimirajSe()
    {
        // Locked buttons skip the Animator "Klik" bool on both press and release.
        if (lockedButton)
            return;

        if (this.GetComponent<Animator>() != null)
        {
            this.GetComponent<Animator>().SetBool("Klik", true);
        }


    }

    public void OdAnimirajSe()
    {
        if (lockedButton)
            return;


        if (this.GetComponent<Animator>() != null)
        {
            this.GetComponent<Animator>().SetBool("Klik", false);
        }

    }
}
