/*
 * CambiarEscena fades to the scene named in the scene field through the shared Transition. It does
 * nothing while GameController.SystemDark is set.
 */
using UnityEngine;

public class NoCaminoDerecha : MonoBehaviour {
	GameController gc;
	Transition transition;
	public string scene;
	// Use this for initialization
	void Start () {
		gc = GameObject.Find("GameController").GetComponent<GameController>();
		
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
	}
	
	void CambiarEscena()
	{
		if(!gc.SystemDark){
			transition.sceneToChange = scene;
			transition.fadedNow = true;
		}
	}
}
