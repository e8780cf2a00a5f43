using UnityEngine;

//skripta za test da li fizika menja vrednost blendshape-a kad se override animacijom
public class TestSrediBlend : MonoBehaviour 
{
	private SkinnedMeshRenderer skinMesh;
	

	//Use this for initialization
	void Start () 
	{
		skinMesh = this.GetComponent<SkinnedMeshRenderer>();	
	}
	
	/// <summary>
	/// The same clamp runs in FixedUpdate, Update and LateUpdate, so weight 1 is pulled back below
	/// 100 at each stage of the frame.
	/// </summary>
	void LateUpdate () 
	{
		if(skinMesh.GetBlendShapeWeight(1)>100f)
		{
			skinMesh.SetBlendShapeWeight(1,99.9f);
			
		}
		
	}
	
	void Update () 
	{
		if(skinMesh.GetBlendShapeWeight(1)>100f)
		{
			skinMesh.SetBlendShapeWeight(1,99.9f);
			
		}
		
	}
	
	void FixedUpdate () 
	{
		if(skinMesh.GetBlendShapeWeight(1)>100f)
		{
			skinMesh.SetBlendShapeWeight(1,99.9f);
			
		}
		
	}
	
}
