/*
 * Guards the door to the final room. A click moves to the habfinal scene once FullElement is set
 * and otherwise shows the "puertafinal" text, and the door's own sprite is drawn only while
 * FullElement is false.
 */
using UnityEngine;


public class Controldentrofinal : MonoBehaviour {
    private GameController gc;
    private Transition transition;
    private InventoryController iv;
    private TextController hintController;
     void Start()
    {

       
        // References are looked up in Start, so Alphas below can read gc at once.
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();

        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();

        if (hintController== null)
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        iv = InventoryController._instance;
        Alphas();
    }
    /// <summary>
    /// FullElement is read at click time, so the exit responds as soon as the flag is set, even
    /// before Alphas redraws.
    /// </summary>
    void CambiardeEscena()
    {
        if (gc.FullElement == true)
        {
            transition.sceneToChange = "habfinal";
            transition.fadedNow = true;
        }
        else
        {
            hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("puertafinal"));
        }
        
    }

    void Alphas()
    {
        if(gc.FullElement == true)
        {
            GetComponent<tk2dSprite>().color = Color.clear;
        }
        else
        {
            GetComponent<tk2dSprite>().color = Color.white;
        }
    }
}
