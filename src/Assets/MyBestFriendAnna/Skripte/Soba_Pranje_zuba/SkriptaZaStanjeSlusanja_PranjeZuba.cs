/*
 * An Animator state behaviour that calls `UkljuciSlusanje("bilosta")` on the
 * `KontrolaAnimacija_PranjeZuba` object, found by name in Awake, roughly every 0.3 s while the
 * state is active. Nothing is called if that object was not found.
 */
using UnityEngine;

public class SkriptaZaStanjeSlusanja_PranjeZuba : StateMachineBehaviour {


	KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;
	float entryTime;
	float currentTime;
	float timeSpentInState;
	float durrationOfAnim;
	float timeToTryToListen;

	private void Awake()
	{
		if( GameObject.Find("KontrolaAnimacija_PranjeZuba")!=null){

			kontrolaAnimacija_PranjeZuba = GameObject.Find("KontrolaAnimacija_PranjeZuba").GetComponent<KontrolaAnimacija_PranjeZuba> ();
		}



	}


	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		entryTime = Time.time;
		durrationOfAnim = stateInfo.length;
		timeToTryToListen = 0.3f;
		Debug.Log ("duration of anim is " + durrationOfAnim);
	}

	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		currentTime = Time.time;
		timeSpentInState = currentTime-entryTime;

		if (timeSpentInState >= timeToTryToListen) {
			// Restarting the timer makes the call repeat at about 0.3 s, 0.6 s and so on, rounded
			// to frame times. The stored animation length is only logged.
			entryTime = Time.time;
			if (kontrolaAnimacija_PranjeZuba != null) {
				kontrolaAnimacija_PranjeZuba.UkljuciSlusanje ("bilosta"); 
			}
		}
	}
}
