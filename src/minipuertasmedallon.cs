/*
 * Shows two doors from saved progress and gates entry: this sprite and puerta appear once
 * Medallon1Usado is set, and puerta2 once PuzleDibujo is set. Entrar moves to interiorjugarreta
 * only when PuzleDibujo is set and otherwise shows the puertajuga hint.
 */
using UnityEngine;

public class minipuertasmedallon : MonoBehaviour {
	private GameController gc;
	private Transition transition;
	private TextController hintController;
	public tk2dSprite puerta;
    public tk2dSprite puerta2;

	void Awake(){
		if(gc == null)
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		if(transition == null)
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		if(hintController == null)
			hintController =  GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
	}
	// Use this for initialization
	void Start () {
		Alphas ();
	}
		void Alphas(){
			if (gc.Medallon1Usado) {
                GetComponent<tk2dSprite>().color = Color.white;
                puerta.color = Color.white;
			}else{
                GetComponent<tk2dSprite>().color = Color.clear;
                puerta.color = Color.clear;
            }
            // The two doors follow different flags, so puerta2 can be visible while the first door
            // stays hidden, or the reverse.
            if (gc.PuzleDibujo)
            {
                puerta2.color = Color.white;
            }
            else
            {
                puerta2.color = Color.clear;
            }
    }

	void Entrar (){
		if (gc.PuzleDibujo) {
			transition.sceneToChange = "interiorjugarreta";
			transition.fadedNow = true;		
		} else {
			hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("puertajuga"));
		}
	}
}
