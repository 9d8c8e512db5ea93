/*
 * Runs the altar where a sword and an axe are placed before a mini puzzle opens. Each placement
 * handler checks the highlighted inventory item, consumes it, sets its GameController flag, saves,
 * and redraws through Alphas. Once both flags are set, FadeColor tweens the last ray and the mini
 * panel in, and when that tween completes a 1 is stored under the PlayerPrefs key "fading" so
 * later visits draw them at once. A wrong item gets one of three random hints, and IraPuzle opens
 * SubPuzleFiguras only after both placements.
 */
using UnityEngine;
using DG.Tweening;


public class ControlMini : MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private Transition transition;
    private TextController hintController;
    public tk2dSprite espada, luz1, luz2, rayo1, rayo2, rayo3, hacha, mini;
    /// <summary>
    /// Becomes 1 once the reveal tween has finished. Start loads it from PlayerPrefs, and Alphas
    /// reads it to decide whether mini and rayo3 are drawn.
    /// </summary>
    public int fadingComplete;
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
        // Loaded before Alphas because Alphas reads fadingComplete; with no stored key it keeps
        // its inspector value.
        if (PlayerPrefs.HasKey("fading"))
        {
            fadingComplete = PlayerPrefs.GetInt("fading");
        }
        Alphas();
        if(gc.Guide7 == false && gc.PuzleTubos == true)
        {
            GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide7"));
        }
    }
    /// <summary>
    /// The selected inventory slot is read in every branch, so CurrentSelected must index iv.items.
    /// The scene change needs the binoculars highlighted and the Prismaticos flag set. Any other
    /// highlighted item gets a hint and clears the highlight. No highlight, or the binoculars
    /// highlighted before the flag is set, gives the "vislumbrar" text.
    /// </summary>
    void UsarPrismaticos()
    {
        if (iv.items[iv.CurrentSelected].name == "prismaticos_inventario" && iv.activateHighLight == true && gc.Prismaticos == true)
        {
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            transition.sceneToChange = "Subprismaticosfrase";
            transition.fadedNow = true;
        }
        else if (iv.items[iv.CurrentSelected].name != "prismaticos_inventario" && iv.activateHighLight == true)
        {
            // Unity's integer Random.Range excludes the upper bound, so rnd is 0, 1 or 2 and
            // exactly one hint is shown.
            int rnd = Random.Range(0, 3);
            if (rnd == 0)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rnd1"));
            else if (rnd == 1)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rn2"));
            else if (rnd == 2)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rnd3"));
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
        }
        else
            hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("vislumbrar"));
    }

    void PonerEspada()
    {
        if (iv.items[iv.CurrentSelected].name == "espada_inventario" && iv.activateHighLight == true && gc.EspadaUsada == false)
        {
            // The item is consumed: the count drops first, the entry is removed, and the selection
            // moves to the new count. For example, a count of 3 becomes 2 and CurrentSelected
            // becomes 2.
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
           
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.EspadaUsada = true;
            // Alphas runs before FadeColor so the sword and its light appear at once. If the axe
            // is already placed, FadeColor then starts the two-second reveal.
            Alphas();
            FadeColor();
            gc.SaveGameStatus();
            iv.SaveInventory();
            GetComponent<AudioSource>().Play();
        }
        else if (iv.items[iv.CurrentSelected].name != "espada_inventario" && iv.activateHighLight == true && gc.EspadaUsada == false)
        {
            int rnd = Random.Range(0, 3);
            if (rnd == 0)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rnd1"));
            else if (rnd == 1)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rn2"));
            else if (rnd == 2)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rnd3"));
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
        }
        else if( gc.EspadaUsada == false)
            hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("faltaespada"));

    }

    /// <summary>
    /// Fires only when both items are placed, which is on whichever placement comes second. Both
    /// tweens last 2 seconds, and only the mini tween carries the completion callback.
    /// </summary>
    void FadeColor()
    {
        if (gc.HachaUsada == true && gc.EspadaUsada == true)
        {
            rayo3.DOColor(Color.white, 2);
            mini.DOColor(Color.white, 2).OnComplete(fading);
        }
    }
    void fading()
    {
        fadingComplete = 1;
        PlayerPrefs.SetInt("fading", fadingComplete);
    }

    /// <summary>
    /// Same flow as PonerEspada, keyed to the "Hacha_inventario" item and the HachaUsada flag, with
    /// the same hint keys.
    /// </summary>
    void PonerHacha()
    {
        if (iv.items[iv.CurrentSelected].name == "Hacha_inventario" && iv.activateHighLight == true && gc.HachaUsada == false)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
          
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.HachaUsada = true;
            Alphas();
            FadeColor();
            gc.SaveGameStatus();
            iv.SaveInventory();
            GetComponent<AudioSource>().Play();
        }
        else if (iv.items[iv.CurrentSelected].name != "Hacha_inventario" && iv.activateHighLight == true && gc.HachaUsada == false)
        {
            int rnd = Random.Range(0, 3);
            if (rnd == 0)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rnd1"));
            else if (rnd == 1)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rn2"));
            else if (rnd == 2)
                hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("rnd3"));
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
        }
        else if( gc.HachaUsada == false)
            hintController.ShowHints( I2.Loc.LocalizationManager.GetTermTranslation ("faltaespada"));

    }

    /// <summary>
    /// Redraws from the saved flags, so it can run at any time. The object's own sprite follows
    /// PuzleTubos, the sword and luz2 follow EspadaUsada, and the axe and luz1 follow HachaUsada.
    /// With both placed, rayo1 and rayo2 show at once, while mini and rayo3 are set white only
    /// after the fade has finished; otherwise their colours are left untouched. The mini's art is
    /// chosen by PuzleFiguras.
    /// </summary>
    void Alphas()
    {
        if (gc.PuzleTubos == true)
        {
            GetComponent<tk2dSprite>().color = Color.white;
        }
        else
        {
            GetComponent<tk2dSprite>().color = Color.clear;
        }
        if (gc.EspadaUsada == true)
        {
           
            luz2.color = Color.white;
            espada.color = Color.white;
        }
        else
        {
           
            luz2.color = Color.clear;
            espada.color = Color.clear;
        }
        if (gc.HachaUsada == true)
        {
            
            hacha.color = Color.white;
          
            luz1.color = Color.white;
        }
        else
        {
          
            hacha.color = Color.clear;
          
            luz1.color = Color.clear;
        }

        if (gc.EspadaUsada == true && gc.HachaUsada == true)
        {
            if (fadingComplete == 1)
            {
            mini.color = Color.white;
            }
            if (gc.PuzleFiguras == false)
            {
                mini.SetSprite("minipuzle_sin_resolver");
            }
            else
            {
                mini.SetSprite("minipuzle_resuelto 2");
            }
            rayo1.color = Color.white;
            rayo2.color = Color.white;
            if (fadingComplete == 1)
            {
                rayo3.color = Color.white;
            }
        }
        else
        {
            mini.color = Color.clear;
            rayo1.color = Color.clear;
            rayo2.color = Color.clear;
            rayo3.color = Color.clear;
        }
    }

    void IraPuzle()
    {
        if (gc.EspadaUsada == true && gc.HachaUsada == true)
        {
            transition.sceneToChange = "SubPuzleFiguras";
            transition.fadedNow = true;
        }
    }
}
