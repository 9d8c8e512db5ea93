/*
 * Sets up the scene around the solved sliding puzzle from GameController flags. This sprite shows
 * once MiniJuego is set. Once PuzleCaras is set, the face solution, blue light and fingers appear,
 * and every object tagged luces is switched off. Start shows a localized guide while Guide2 is
 * unset, and Irpuzlecaras fades to the face puzzle scene only while that puzzle is unsolved.
 */
using UnityEngine;

public class minijuegoresuelto : MonoBehaviour {
    GameController gc;
    Transition transition;

    public tk2dSprite solucioncaras;
    public GameObject luzAzul;
    public GameObject dedos;
    GameObject[] lights = new GameObject[0];
    void Awake() {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        lights = GameObject.FindGameObjectsWithTag("luces");
        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
    }
    // Use this for initialization
    void Start () {
        if (!gc.Guide2){
			GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation ("Guide2"));
        }
        Alphas();
	}
	void Irpuzlecaras(){
		if(!gc.PuzleCaras){
			transition.sceneToChange = "SubPuzleCaras";
			transition.fadedNow = true;	
		}
	}
	void Alphas(){
		if (gc.MiniJuego){
            GetComponent<tk2dSprite>().color = Color.white;
		}else{
            GetComponent<tk2dSprite>().color = Color.clear;
		}
        if (gc.PuzleCaras) {
            solucioncaras.color = Color.white;
            foreach (GameObject l in lights)
                l.SetActive(false);
            dedos.SetActive(true);
            luzAzul.SetActive(true);
        }else{
            solucioncaras.color = Color.clear;
            luzAzul.SetActive(false);
            dedos.SetActive(false);
        }
    }
}
