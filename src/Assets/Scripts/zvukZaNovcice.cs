/*
 * Requests interface sounds from the shared KontrolaZvuka instance; kojiZvuk and kojiZvukPokupljen
 * select the sound index for each method, both defaulting to 9.
 */
using UnityEngine;

public class zvukZaNovcice : MonoBehaviour
{
    public int kojiZvuk = 9;
    public int kojiZvukPokupljen = 9;

    public void ZvukZaNovcic()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvuk);
    }    

    public void ZvukZaNovcicPokupljen()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvukPokupljen);
    }
}
