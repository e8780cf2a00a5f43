/*
 * Shows one reward card's face: either a coin or diamond icon with its amount in dobitak, or a
 * single food or item icon with the amount hidden.
 */
using UnityEngine;


public class PodesiKartu : MonoBehaviour {

    public GameObject novcicIco;
    public GameObject dijamantIco;
    public GameObject[] ikoniceHrane;
    public GameObject[] ikoniceItemi;
    public TextMesh dobitak;

    public void PodesiNovcicIliDijamant(bool novcic)
    {
        if (novcic)
        {
            novcicIco.SetActive(true);
            dijamantIco.SetActive(false);
        }
        else
        {
            novcicIco.SetActive(false);
            dijamantIco.SetActive(true);
        }
    }
    public void PodesiDobitak(int arg)
    {
        dobitak.gameObject.SetActive(true);
        dobitak.text = arg.ToString();
    }
    public void PodesiIkonicuHrane(int arg)
    {
        dobitak.gameObject.SetActive(false);
        for (int i = 0; i < ikoniceHrane.Length; i++)
        {
            ikoniceHrane[i].SetActive(false);
        }
        // arg must be a valid index into ikoniceHrane; all icons are hidden first, so exactly one
        // stays visible.
        ikoniceHrane[arg].SetActive(true);
    }

    public void PodesiIkonicuItem(int arg)
    {
        dobitak.gameObject.SetActive(false);
        for (int i = 0; i < ikoniceItemi.Length; i++)
        {
            // Slots may be empty, so null entries are skipped, and a null at arg leaves no item
            // icon shown.
            if (ikoniceItemi[i] != null)
            {
                ikoniceItemi[i].SetActive(false);
            }
        }
        if (ikoniceItemi[arg] != null)
        {
            ikoniceItemi[arg].SetActive(true);
        }
    }
}
