/*
 * Ends an intro. ChangeScene, which needs Start to have found the fader and game controller, sets
 * and saves historia, then fades to the scene set in the inspector.
 */
using UnityEngine;

public class Intro3 : MonoBehaviour {

	public string scene;

	private Transition tr;
	private GameController gc;
	// Use this for initialization
	void Start () {
		if(tr == null){
			tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}

		if(gc == null){
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}
	
	public void ChangeScene(){
		gc.historia = true;
		gc.SaveGameStatus();
		tr.sceneToChange = scene;
		tr.fadedNow = true;
	}


}
