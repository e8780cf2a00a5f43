/*
 * On enable, copies the source's world position and rotation, and uses its world scale as this
 * object's local scale.
 */
using UnityEngine;

public class IskopirajPodatkeSaTransforma : MonoBehaviour {

    public Transform sourceTransform;

    void OnEnable () {
        transform.position = sourceTransform.position;
        transform.localScale = sourceTransform.lossyScale;
        transform.rotation = sourceTransform.rotation;
    }
}
