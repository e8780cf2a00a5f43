/*
 * Shows the empty-plate marker unless the plate's first child is active. The check runs in a
 * coroutine after a 0.05 second wait, so changes made just before the call are taken into account.
 */
#region

using System.Collections;
using UnityEngine;

#endregion

public class ProveraHranaNaTanjiru : MonoBehaviour
{
    public Transform tanjir;
    public GameObject prazno;

    public void ProveriTanjire()
    {
        StartCoroutine("Proveri");
    }

    private IEnumerator Proveri()
    {
        yield return new WaitForSeconds(0.05f);
        // Only child 0 is checked, and a plate with no children counts as empty.
        if (tanjir.childCount > 0)
        {
            if (tanjir.GetChild(0).gameObject.activeInHierarchy)
            {
                prazno.SetActive(false);
            }
            else
            {
                prazno.SetActive(true);
            }
        }
        else
        {
            prazno.SetActive(true);
        }
    }
}
