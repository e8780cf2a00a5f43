/*
 * Hides its object vreme seconds after each enable. Konstante.aktivanBubble stays true while the
 * object is shown and is cleared on timeout or on an early disable.
 */
#region

using System.Collections;
using UnityEngine;

#endregion

public class UgasiGameObjekatNaVreme : MonoBehaviour
{
    public float vreme = 1f;

    private void OnEnable()
    {
        Konstante.aktivanBubble = true;
        StartCoroutine("Ugasi");
    }

    private IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(vreme);
        Konstante.aktivanBubble = false;
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        Konstante.aktivanBubble = false;
    }
}
