/*
 * An Animator state behaviour that records the time the state is entered. Once the time spent in
 * the state reaches the state's length minus 0.01 s, it asks the `KontrolaAnimacija_PranjeZuba`
 * object, found by name in Awake, to play idle. `animFinished` limits this to once per entry, so a
 * 2 s state fires once at about 1.99 s.
 */
using UnityEngine;

public class SkriptaZaStanjaScenaPranjaZuba : StateMachineBehaviour {

	KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;
	float entryTime;
	float exitTime;
	float durrationOfAnim;
	bool animFinished;

	private void Awake()
	{
		if (GameObject.Find ("KontrolaAnimacija_PranjeZuba") != null) {

			kontrolaAnimacija_PranjeZuba = GameObject.Find("KontrolaAnimacija_PranjeZuba").GetComponent<KontrolaAnimacija_PranjeZuba> ();
		}


	}




	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animFinished = false;
		entryTime = Time.time;
	}
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{

		exitTime = Time.time;

		durrationOfAnim = stateInfo.length;

		float timeSpentInState = exitTime - entryTime;

		if ((timeSpentInState >=  durrationOfAnim - 0.01f ) && !animFinished) {
			kontrolaAnimacija_PranjeZuba.PustiIdle ();

			animFinished = true;

		}
	}

	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}
}
