/*
 * Shows its sprite once the memory puzzle is saved as solved. When iraPuzle runs in the dark
 * state, it fades to the "SubCartel" scene.
 */
using UnityEngine;

public class minipuzleresuelto : MonoBehaviour {
	private GameController gc;
	private Transition transition;

	void Awake(){
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
		if (transition == null) {
			transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
	}

	void Start () {
		Alphas ();
	}

	void iraPuzle(){
		// Does nothing until SystemDark is set.
		if (gc.SystemDark) {
			transition.sceneToChange = "SubCartel";
			transition.fadedNow = true;
		}
	}

	void Alphas(){
		if (gc.PuzleMemory) {
			GetComponent<tk2dSprite> ().color = Color.white;
		} else {
			GetComponent<tk2dSprite> ().color = Color.clear;
		}
	}
}
