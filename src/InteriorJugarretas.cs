/*
 * Handles two exits of a room, each covered by a door sprite. Salir leaves to
 * entradatraseratemploizq once PuertaJugarreta is set, Salir2 leaves to CaminoIzq once PuzleDibujo
 * is set, and Alphas hides each door sprite when its flag is set.
 */
using UnityEngine;

public class InteriorJugarretas : MonoBehaviour {
    private GameController gc;
    private Transition transition;
    public tk2dSprite puerta, puerta2;
    void Awake () {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
    }
	
	void Start () {
        Alphas();
    }

    void Salir() {
        if (gc.PuertaJugarreta == true)
        {
            transition.sceneToChange = "entradatraseratemploizq";
            transition.fadedNow = true;
        }
        else
        {
            // While the door is still shut, the click is passed to the PistaEncontrada object,
            // which is looked up by name on each click.
            GameObject.Find("PistaEncontrada").GetComponent<PistaEncontrada>().cogerPista7();
        }
    }
    /// <summary>
    /// Without PuzleDibujo the click does nothing.
    /// </summary>
    void Salir2() {

        if (gc.PuzleDibujo == true)
        {
            transition.sceneToChange = "CaminoIzq";
            transition.fadedNow = true;
        }
    }
    void Alphas()
    {
        if(gc.PuertaJugarreta == true)
        {
            puerta.color = Color.clear;
        }
        else
        {
            puerta.color = Color.white;
        }

        if (gc.PuzleDibujo == true)
        {
            puerta2.color = Color.clear;
        }
        else
        {
            puerta2.color = Color.white;
        }
    }
}
