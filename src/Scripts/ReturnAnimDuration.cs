using UnityEngine;

public class ReturnAnimDuration : StateMachineBehaviour {

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Reports the entered state's length; does nothing when no AnimationKontroler object
		// exists in the scene.
		if (GameObject.Find ("AnimationKontroler") != null) {
			GameObject.Find ("AnimationKontroler").GetComponent<KontrolaAnimacija> ().VratiSamoDuzinuAnimacije (stateInfo.length);
		}
	}

}
