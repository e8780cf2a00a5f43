/*
 * Flies a star from where it was enabled to the object named zvezdaTarget along a cubic Bezier
 * curve, spinning it, then calls StigaoEfekat on the parent's ChargeControll and destroys itself.
 */
using UnityEngine;

public class ZvezdicaLevelEfekat : MonoBehaviour {

	bool move = false;
	float BezierTime;
	Transform targetTrans;
	Vector3 startPosition;
	Vector3 c1 = new Vector3(97.94992f, 1.841097f, 0.0f);
	
	Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;
        
        Vector3 p = uuu * p0;
        p += 3 * uu * t * p1;
        p += 3 * u * tt * p2;
        p += ttt * p3;
        return p;
    }
	
	void OnEnable()
	{
		startPosition = this.transform.position;
		targetTrans = GameObject.Find("zvezdaTarget").transform;
		move = true;		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(move)
		{
			// Time runs at double speed, so at 60 fps BezierTime passes 1 after about 30 frames,
			// roughly half a second.
			BezierTime +=  Time.deltaTime * 2.0f;
			if(BezierTime >= 1.0f)
			{
				transform.parent.GetComponent<ChargeControll>().StigaoEfekat();
				move = false;
				Destroy(this.gameObject);
				return;
			}
			
			// Both middle control points are c1, bending the path toward it; the target position
			// is read each frame, so a moving target is followed.
			Vector3 curPojt = CalculateCubicBezierPoint(BezierTime, startPosition, c1, c1, targetTrans.position);
			this.transform.position = curPojt;
			this.transform.Rotate(0,0,-30.0f);
			
			if(Vector3.Distance(this.transform.position , targetTrans.position) < 0.01f)
			{
				transform.parent.GetComponent<ChargeControll>().StigaoEfekat();
				move = false;
				Destroy(this.gameObject);
			}
		}
	}
}
