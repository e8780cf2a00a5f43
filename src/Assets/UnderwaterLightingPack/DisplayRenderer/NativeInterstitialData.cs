/*
 * Asset holding the text, image paths and availability flags of one native interstitial ad.
 * NativeInterstitialController reads its texts.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "NativeInterstitialData")]
public class NativeInterstitialData : ScriptableObject
{
    public bool imaNativeAdInterstitial;
    public bool imaVelikuSlikuNativeIntersititial;

    public string putanjaDoLogoaInterstitial = "/NativeAdImage/logointerstitial.png";
    public string putanjaDoBigImageInterstitial = "/NativeAdImage/bigImageinterstitial.png";

    public string adtitleFaceInterstitial = string.Empty;
    public string adDescriptionInterstitial = string.Empty;
    public string adCalltoActionFaceInterstitial = "Install now";
    public string adAdChoiceUrlInterstitial = string.Empty;

    /// <summary>
    /// True only when both the ad flag and the big-image flag are set.
    /// </summary>
    public bool SpremnaReklamaSaSlikom()
    {
        if (imaNativeAdInterstitial && imaVelikuSlikuNativeIntersititial)
            return true;
        return false;
    }
}
