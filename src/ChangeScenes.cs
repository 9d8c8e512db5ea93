/*
 * Sends the player to the scene named in the public scene field through the fader. While the
 * GameController's ShakeNow flag is set, this only happens in the scene named "oscuridad".
 */
using UnityEngine;

public class ChangeScenes : MonoBehaviour
{

	#region Public Variables
	public string scene;
	#endregion

	#region Private Variables
	private Transition tr;
	private GameController gc;
	#endregion

	#region Unity Functions
			void Start() {
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
			if (tr == null) {
					tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
			}
	}
	#endregion

	#region Custom Functions

	// Change scene 
	public void ChangeScene()
	{
		if (gc.ShakeNow == false) {
						// The scene field is passed on as it is, so an empty or wrong name reaches
						// the fader unchanged.
						tr.sceneToChange = scene;
						tr.fadedNow = true;
				} else {
			if(Application.loadedLevelName == "oscuridad")
			{
				tr.sceneToChange = scene;
				tr.fadedNow = true; 
			}
				}
	}
	#endregion

}
