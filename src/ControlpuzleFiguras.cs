/*
 * Runs a swap puzzle over every object tagged "figuras". The first click marks a piece, and the
 * second swaps the two pieces with DOTween moves and exchanges their ControlFigura slot numbers.
 * When the moves finish, Ahora clears the highlights and checks whether each FiguraN sits in slot
 * N. Solving sets PuzleFiguras, shows the door, and makes the key collectable through CogerLlave.
 */
using UnityEngine;
using DG.Tweening;

public class ControlpuzleFiguras : MonoBehaviour
{
    private TextController hintController;
    private GameController gc;
    private InventoryController iv;
    private Transition transition;
    /// <summary>
    /// Filled in Start from the "figuras" tag, which replaces the inspector value.
    /// </summary>
    public GameObject[] figuras = new GameObject[0];
    /// <summary>
    /// Click counter for the current swap: 0 when idle, 1 after the first pick, reset to 0 once the
    /// swap starts.
    /// </summary>
    public int selectedpieces;
    public Vector3 figura1, figura2;
    /// <summary>
    /// Used with SetSpeedBased, so it is units per second, not a duration: a 200-unit swap at the
    /// default 20 takes 10 seconds.
    /// </summary>
    public float speed = 20;
    /// <summary>
    /// True from the second pick until the tween with the OnComplete callback ends; clicks are
    /// ignored meanwhile.
    /// </summary>
    public bool moveNow;
    public int pos1, pos2;
    public tk2dSprite puerta, llave;
    void Awake()
    {
        iv = InventoryController._instance;
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if (hintController == null)
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
    }
    void Start()
    {
        figuras = GameObject.FindGameObjectsWithTag ("figuras");
        Alphas();
    }
    void ControlFiguras(tk2dUIItem source)
    {
        if (gc.PuzleFiguras == false && moveNow == false)
        {
                selectedpieces++;
            if (selectedpieces == 1)
            {
                pos1 = source.GetComponent<ControlFigura>().myPos;
                figura1 = source.transform.position;
                source.GetComponent<ControlFigura>().numberselected = selectedpieces;
                source.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.white;
            }
            else if (selectedpieces == 2)
            {
                moveNow= true;
                pos2 = source.GetComponent<ControlFigura>().myPos;
                figura2 = source.transform.position;
                source.GetComponent<ControlFigura>().numberselected = selectedpieces;
                source.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.white;
                // Each piece's numberselected tells which side of the swap it is on. Piece 1 moves
                // to figura2 and takes pos2, piece 2 moves to figura1 and takes pos1, and then
                // every piece is reset to 0. Clicking the same piece twice makes it piece 2 only,
                // so it tweens to its own spot and the swap changes nothing but still ends with
                // Ahora.
                foreach (GameObject mifigura in figuras)
                {
                    if (mifigura.GetComponent<ControlFigura>().numberselected == 1)
                    {
                        mifigura.transform.DOMove(figura2, speed).SetSpeedBased(true);
                        mifigura.GetComponent<ControlFigura>().numberselected = 0;
                        mifigura.GetComponent<ControlFigura>().myPos = pos2;

                    }
                    if (mifigura.GetComponent<ControlFigura>().numberselected == 2)
                    {
                        // Only this tween calls Ahora, so the check runs once per swap.
                        mifigura.transform.DOMove(figura1, speed).SetSpeedBased(true).OnComplete(Ahora);
                        mifigura.GetComponent<ControlFigura>().numberselected = 0;
                        mifigura.GetComponent<ControlFigura>().myPos = pos1;
                    }

                    mifigura.GetComponent<ControlFigura>().numberselected = 0;


                }
                selectedpieces = 0;
                }
        }
    }

    void Ahora()
    {
        moveNow = false;
        foreach (GameObject mifigura in figuras)
        {
            mifigura.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.clear;
        }

        CheckSolution();
    }

    /// <summary>
    /// The key is hidden by colour only, so the LlaveFiguras flag is what prevents a second pickup.
    /// </summary>
    void CogerLlave()
    {
        if (gc.LlaveFiguras == false&& gc.PuzleFiguras == true)
        {
            iv.AddItems(llave.gameObject);
            llave.GetComponent<AudioSource>().Play();
            llave.color = Color.clear;
            gc.LlaveFiguras = true;
            gc.SaveGameStatus();
        }
    }
    void Alphas()
    {
        if (gc.PuzleFiguras == false)
        {
            puerta.color = Color.clear;
            llave.color = Color.clear;
        }
        else 
        {
            puerta.color = Color.white;
            if (gc.LlaveFiguras == true)
            {
                llave.color = Color.clear;
            }
            else
            {
                llave.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Pieces whose names are not Figura1 to Figura6 are ignored. Any FiguraN whose myPos differs
    /// from N returns early without changing state; for example, Figura3 in slot 5 stops the check.
    /// </summary>
    void CheckSolution()
    {
        foreach (GameObject mifigura in figuras)
        {
            if(mifigura.name == "Figura1")
            if (mifigura.GetComponent<ControlFigura>().myPos != 1)
            {
                    return;
            }
            if (mifigura.name == "Figura2")
                if (mifigura.GetComponent<ControlFigura>().myPos != 2)
                {
                    return;
                }
            if (mifigura.name == "Figura3")
                if (mifigura.GetComponent<ControlFigura>().myPos != 3)
                {
                    return;
                }
            if (mifigura.name == "Figura4")
                if (mifigura.GetComponent<ControlFigura>().myPos != 4)
                {
                    return;
                }
            if (mifigura.name == "Figura5")
                if (mifigura.GetComponent<ControlFigura>().myPos != 5)
                {
                    return;
                }
            if (mifigura.name == "Figura6")
                if (mifigura.GetComponent<ControlFigura>().myPos != 6)
                {
                    return;
                }
            
        }
        // Reached only when no named piece is out of place; Alphas then reveals the door and the
        // key.
        GetComponent<AudioSource>().Play();
        gc.PuzleFiguras = true;
        gc.SaveGameStatus();
        Alphas();
        
        return;
    }

}
