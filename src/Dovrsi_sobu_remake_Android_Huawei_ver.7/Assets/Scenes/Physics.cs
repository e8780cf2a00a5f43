/*
 * Wraps UnityEngine.Physics.Raycast. Because it sits in the global namespace, a bare
 * Physics.Raycast in this program's other files calls it. While Konstante.Chartboost or
 * Konstante.levelUpAktivan is set, every overload reports no hit, so clicks are ignored in those
 * states.
 */
using UnityEngine;

public class Physics {

	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
	{
		if (Konstante.Chartboost || Konstante.levelUpAktivan) 
		{
			Debug.Log ("blokiran klik zbog chartboost");
			// The real cast still runs to fill the out parameter, so hitInfo can hold a hit even
			// though false is returned. Callers must test the return value first.
			UnityEngine.Physics.Raycast(ray, out hitInfo, maxDistance);
			return false;
		}
		return UnityEngine.Physics.Raycast(ray, out hitInfo, maxDistance);
	}
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{

		if (Konstante.Chartboost || Konstante.levelUpAktivan) 
		{
			Debug.Log ("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(ray, out hitInfo);
			return false;
		}
		return UnityEngine.Physics.Raycast(ray, out hitInfo);
	}
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
	{
		if (Konstante.Chartboost || Konstante.levelUpAktivan) 
		{
			Debug.Log ("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(origin, direction, out hitInfo);
			return false;
		}
		return UnityEngine.Physics.Raycast(origin, direction, out hitInfo);
	}
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
	{
		if (Konstante.Chartboost || Konstante.levelUpAktivan) 
		{
			Debug.Log ("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
			return false;
		}
		return UnityEngine.Physics.Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
	}
}
