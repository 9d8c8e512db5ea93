/*
 * Runs an interior object that is both a puzzle entrance and a pickup. Awake caches the shared
 * controllers, Start shows the Guide3 text while gc.Guide3 is false and sets visibility, and a
 * click opens SubPuzleAvion until PuzleCordenadas is set, then adds this object to the inventory.
 */
using UnityEngine;

public class ControlInteriorAvion : MonoBehaviour
{
    private TextController hintController;
    private GameController gc;
    private InventoryController iv;
    private Transition transition;
    public tk2dSprite puerta;
    void Awake()
    {
        iv = InventoryController._instance;
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (hintController == null)
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
    }
    void Start()
    {
        if(gc.Guide3 == false)
        {
			GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide3"));
        }
        Alphas();
    }

    /// <summary>
    /// A picked-up object is only made transparent, so it can still be clicked, and the Prismaticos
    /// flag is what stops a second pickup. With the puzzle solved and the item taken, neither
    /// branch runs.
    /// </summary>
    void CogerPatacabra()
    {
        if (gc.Prismaticos == false && gc.PuzleCordenadas == true)
        {
            iv.AddItems(gameObject);
            GetComponent<AudioSource>().Play();
            GetComponent<tk2dSprite>().color = Color.clear;
            gc.Prismaticos = true;
            gc.SaveGameStatus();

        }
        if (gc.PuzleCordenadas == false)
        {
            transition.sceneToChange = "SubPuzleAvion";
            transition.fadedNow = true;
        }
    }
    /// <summary>
    /// The door shows once PuzleCordenadas is set, and this object's sprite shows only between
    /// solving and pickup.
    /// </summary>
    void Alphas()
    {
        if ( gc.PuzleCordenadas== true)
        {
            puerta.color = Color.white;
            if (gc.Prismaticos == true)
            {
               GetComponent<tk2dSprite>().color = Color.clear;
            }
            else
            {
               GetComponent<tk2dSprite>().color = Color.white;
            }
        }
        else
        {
          GetComponent<tk2dSprite>().color = Color.clear;
            puerta.color = Color.clear;
        }
       
    }
}
