/*
 * Plays the toilet scene. Each enable alternates, through the ZadnjaNuzda PlayerPrefs value,
 * between two timed coroutines. Each one poses the model, plays the animation and door sequence,
 * restores the model, credits energy and returns to the bathroom. Leftover scene coroutines are
 * stopped on both enable and disable, so a re-entry does not stack runs.
 */
#region

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#endregion

public class klonjaSoba : MonoBehaviour
{
    public PodesavanjeModela podModela;
    public KontrolaEnergija energije;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaAnimacija animacije;
    public Animator vrataWCAnimator;

    private void OnEnable()
    {
        StopCoroutine("Sranje");
        StopCoroutine("Sranje2Novine");

        RenderSettings.ambientLight = Color.white;

        // A stored 0, or no saved value, plays Sranje and stores 1. A stored 1 plays Sranje2Novine
        // and stores 0. Any other stored value starts neither.
        var zadnjaNuzda = PlayerPrefs.GetInt("ZadnjaNuzda", 0);

        if (zadnjaNuzda == 0)
        {
            PlayerPrefs.SetInt("ZadnjaNuzda", 1);

            StartCoroutine("Sranje");
        }
        else if (zadnjaNuzda == 1)
        {
            PlayerPrefs.SetInt("ZadnjaNuzda", 0);
            StartCoroutine("Sranje2Novine");
        }
    }

    private void OnDisable()
    {
        StopCoroutine("Pisanje");
        StopCoroutine("Sranje");
        StopCoroutine("Sranje2Novine");
    }

    private IEnumerator Pisanje()
    {
        yield return null;
    }

    /// <summary>
    /// Sets door state 2 after 1.8 seconds and returns it to 0 after another 5.8, 7.6 seconds in
    /// all.
    /// </summary>
    private IEnumerator VrataWcAnimacija()
    {
        yield return new WaitForSeconds(1.8f);
        vrataWCAnimator.SetInteger("BrojAnimacije", 2);
        yield return new WaitForSeconds(5.8f);
        vrataWCAnimator.SetInteger("BrojAnimacije", 0);
    }


    /// <summary>
    /// The newspaper variant takes 7.89 plus 3.1 seconds before crediting energy with Pishkio(true)
    /// and switching back to the bathroom.
    /// </summary>
    private IEnumerator Sranje2Novine()
    {
        Debug.Log("Sranje2Novine");
        PodesiModel(true);
        PodesiVidljivostHoklice(false);
            
        animacije.Piski2();

        StartCoroutine("VrataWcAnimacija");
        Konstante.pishkiMuSe = false;

        yield return new WaitForSeconds(7.89f);

        podModela.PodesiModelPosleNuzde();
        animacije.KadSeIspiski();

        Konstante.pishkiMuSe = false;
        yield return new WaitForSeconds(3.1f);
        energije.Pishkio(true);
        kontrolaProtoka.UpaliSobuKupatilo();
    }

    /// <summary>
    /// Takes 8 plus 3.1 seconds. The need flag is cleared up front, so the bathroom's toilet hint
    /// is off when the screen returns.
    /// </summary>
    private IEnumerator Sranje()
    {
        Debug.Log("Sranje");
        PodesiModel(false);
        PodesiVidljivostHoklice(false);
        animacije.Piski1();
        StartCoroutine("VrataWcAnimacija");
        Konstante.pishkiMuSe = false;
        yield return new WaitForSeconds(8f);
        podModela.PodesiModelPosleNuzde();
        animacije.KadSeIspiski();

        Konstante.pishkiMuSe = false;
        yield return new WaitForSeconds(3.1f);
        energije.Pishkio(false);
        kontrolaProtoka.UpaliSobuKupatilo();
    }

    private void PodesiVidljivostHoklice(bool vidljiva)
    {
    }


    /// <summary>
    /// The saved size defaults to 1. True selects the newspaper pose and false selects the other
    /// pose, both sized to the model.
    /// </summary>
    private void PodesiModel(bool malaNuzda)
    {
        Debug.Log("PodesiModel: " + malaNuzda);
        var velicinaModela = PlayerPrefs.GetInt("velicinaModela", 1);
        if (malaNuzda)
            podModela.PodesiModelNovine(velicinaModela);
        else
            podModela.PodesiModelSranje(velicinaModela);
    }
}
