/*
 * Shows the first guide message when the scene starts, until GameController's Guide1 flag is set.
 */
using UnityEngine;
using I2.Loc;

public class SacarPersonaje : MonoBehaviour {
	private GameController gc;

	void Awake(){
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
	}
	void Start () {
		if (!gc.Guide1) {
			GuiaController.ShowGuide (LocalizationManager.GetTermTranslation ("Guide1", false));
		}
	}
}
