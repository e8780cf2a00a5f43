/*
 * Sets the Animator's brojkaAnimacija integer to -1 when VratiAnim runs.
 */
using UnityEngine;

public class VratiAnimaciju : MonoBehaviour {

    public void VratiAnim()
    {
        GetComponent<Animator>().SetInteger("brojkaAnimacija", -1);
    }
}
