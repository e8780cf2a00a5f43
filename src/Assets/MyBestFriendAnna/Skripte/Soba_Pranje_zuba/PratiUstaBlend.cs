/*
 * After animation runs each frame, copies the larger of blend shapes 19 and 17 on `ustaSkin` into
 * blend shape 0 of this object's own mesh. For example, weights 30 and 70 set it to 70.
 */
using UnityEngine;

public class PratiUstaBlend : MonoBehaviour {

    public SkinnedMeshRenderer ustaSkin;
	void Start () {
	}
	
    void LateUpdate () {
        float tezinaPregleda = ustaSkin.GetBlendShapeWeight(19);
        float tezinaGriza = ustaSkin.GetBlendShapeWeight(17);
        float najveci = 0;
        if (tezinaPregleda > tezinaGriza)
        {
            najveci = tezinaPregleda;
        }
        else
        {
            najveci = tezinaGriza;
        }
        GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, najveci);
	}
}
