/*
 * Both methods play the one assigned AudioSource, so either event gives the same sound.
 */
using UnityEngine;

public class zvukZaNovciceFidget : MonoBehaviour
{
    public AudioSource zvuk;

    public void ZvukZaNovcic()
    {
        zvuk.Play();
    }    

    public void ZvukZaNovcicPokupljen()
    {
        zvuk.Play();
    }
}
