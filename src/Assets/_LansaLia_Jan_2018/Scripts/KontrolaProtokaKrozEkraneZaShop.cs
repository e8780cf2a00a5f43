/*
 * Switches the shop's screens and dialogs by toggling GameObjects. The share, follow and reward
 * dialogs open over the shop, while the wheel screen replaces it.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolaProtokaKrozEkraneZaShop : MonoBehaviour
{
    public GameObject sharePonudeDijalog;
    public GameObject followPonudeDijalog;
    public GameObject rewardDijalog;
    public GameObject wheelDijalog;

    public GameObject shopEkran;

    public Text rewardText;

    void Start()
    {

    }

    /// <summary>
    /// Hides only the three offer and reward dialogs and leaves the wheel and shop screens as they
    /// are.
    /// </summary>
    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        sharePonudeDijalog.SetActive(false);
        followPonudeDijalog.SetActive(false);
        rewardDijalog.SetActive(false);
    }

    public void PodesiRewardDijalog(int vrednost)
    {
        // Prefixes the amount with a plus sign, so 50 becomes +50, then opens the reward dialog,
        // which also hides share and follow.
        rewardText.text = "+" + vrednost.ToString();
        UpaliRewardDijalog();
    }

    public void UpaliRewardDijalog()
    {
        rewardDijalog.SetActive(true);
        sharePonudeDijalog.SetActive(false);
        followPonudeDijalog.SetActive(false);
    }

    public void UpaliSharePonude()
    {
        sharePonudeDijalog.SetActive(true);
    }

    public void UpaliFollowPonude()
    {
        followPonudeDijalog.SetActive(true);
    }

    public void UpaliWheelOfFortuneEkran()
    {
        // The wheel and the shop are kept mutually exclusive here and in UpaliShop.
        wheelDijalog.SetActive(true);
        shopEkran.SetActive(false);
    }

    public void UpaliShop()
    {
        shopEkran.SetActive(true);
        wheelDijalog.SetActive(false);
    }
}
