/*
 * Reads and writes the blend shape weights of one SkinnedMeshRenderer by index, and averages
 * shapes 6 to 10.
 */
using UnityEngine;

public class MainModelController_PranjeZuba : MonoBehaviour
{
	public SkinnedMeshRenderer prljavstineZubiSkinnedMeshRendererArray;

	void podesiOci(){
	}
		
	/// <summary>
	/// Sums the weights at indices 6 to 10 and divides by 5; weights 0, 50, 100, 0, 0 give 30.
	/// </summary>
	public float GetAverageBlendShapeWeight(){
		float ret = 0f;
		for (int i = 6; i < 11; i++) {
			ret += prljavstineZubiSkinnedMeshRendererArray.GetBlendShapeWeight (i);
		}
		ret /= 5;
		return ret;
	}
	public void SetBlendShapeW(int index, float weight){
		prljavstineZubiSkinnedMeshRendererArray.SetBlendShapeWeight (index, weight);
	}

	public float GetBlendShapeW(int index ){
		return  prljavstineZubiSkinnedMeshRendererArray.GetBlendShapeWeight (index);
	}

	void OnEnable(){
	}
}
