/*
 * Runs a twelve-piece toggle puzzle. Each click flips one piece's bool and swaps its sprite
 * between pressed and unpressed art, while Update checks every frame for the one winning pattern.
 * A match sets PuzleVistas, reveals the door and medallion through AlphaPuerta, and saves. After
 * that, clicks are ignored and the medallion can be taken once through CogerMedallon.
 */
using UnityEngine;

public class puzleVistaPlataforma : MonoBehaviour
{
    /// <summary>
    /// Pressed state of pieces 1 to 12, each paired with the sprite of the same number.
    /// </summary>
    public bool p1, p2, p3,p4, p5, p6, p7, p8, p9, p10, p11, p12;
    public tk2dSprite s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12;
    public tk2dSprite medallon, puerta;
    private GameController gc;
    private InventoryController iv;
         

     void Start()
    {
        iv = InventoryController._instance;
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        AlphaPuerta();
    }
    /// <summary>
    /// The check runs every frame rather than after each click, and its PuzleVistas condition stops
    /// it firing again once solved.
    /// </summary>
    void Update()
    {
        PuzleResuelto();
    }
    /// <summary>
    /// Each toggle is its own inverse, so clicking a piece twice restores it. The sound plays for
    /// any click while unsolved, even on objects not named Pieza1 to Pieza12.
    /// </summary>
    void ControlPuzle(tk2dUIItem source)
    {
        if (gc.PuzleVistas == false )
        {
            GetComponent<AudioSource>().Play();
             
            // selecion de cada imagen cambiar o volver al estado inicial
            if(source.name == "Pieza1")
            {
                p1 = !p1;
                if (p1 == true)
                    s1.SetSprite("pieza_1");
                else
                    s1.SetSprite("pieza_sin_pulsar_1");
            }
            if (source.name == "Pieza2")
            {
                p2 = !p2;
                if (p2 == true)
                    s2.SetSprite("pieza_2");
                else
                    s2.SetSprite("pieza_sin_pulsar_2");
            }
            if (source.name == "Pieza3")
            {
                p3 = !p3;
                if (p3 == true)
                    s3.SetSprite("pieza_3");
                else
                    s3.SetSprite("pieza_sin_pulsar_3");
            }
            if (source.name == "Pieza4")
            {
                p4 = !p4;
                if (p4 == true)
                    s4.SetSprite("pieza_4");
                else
                    s4.SetSprite("pieza_sin_pulsar_4");
            }
            if (source.name == "Pieza5")
            {
                p5 = !p5;
                if (p5 == true)
                    s5.SetSprite("pieza_5");
                else
                    s5.SetSprite("pieza_sin_pulsar_5");
            }
            if (source.name == "Pieza6")
            {
                p6 = !p6;
                if (p6 == true)
                    s6.SetSprite("pieza_6");
                else
                    s6.SetSprite("pieza_sin_pulsar_6");
            }
            if (source.name == "Pieza7")
            {
                p7 = !p7;
                if (p7 == true)
                    s7.SetSprite("pieza_7");
                else
                    s7.SetSprite("pieza_sin_pulsar_7");
            }
            if (source.name == "Pieza8")
            {
                p8 = !p8;
                if (p8 == true)
                    s8.SetSprite("pieza_8");
                else
                    s8.SetSprite("pieza_sin_pulsar_8");
            }
            if (source.name == "Pieza9")
            {
                p9 = !p9;
                if (p9 == true)
                    s9.SetSprite("pieza_9");
                else
                    s9.SetSprite("pieza_sin_pulsar_9");
            }
            if (source.name == "Pieza10")
            {
                p10 = !p10;
                if (p10 == true)
                    s10.SetSprite("pieza_10");
                else
                    s10.SetSprite("pieza_sin_pulsar_10");
            }
            if (source.name == "Pieza11")
            {
                p11 = !p11;
                if (p11 == true)
                    s11.SetSprite("pieza_11");
                else
                    s11.SetSprite("pieza_sin_pulsar_11");
            }
            if (source.name == "Pieza12")
            {
                p12 = !p12;
                if (p12 == true)
                    s12.SetSprite("pieza_12");
                else
                    s12.SetSprite("pieza_sin_pulsar_12");
            }
        }
    }
        //busca la solucion
         void PuzleResuelto()
        {


      // Winning pattern: pieces 4, 5, 7, 9, 10 and 12 pressed, and pieces 1, 2, 3, 6, 8 and 11
      // not. For example, pressing only 4 and 5, or all six plus piece 1, does not solve.
      if (p1 == false && p2 == false && p3 == false && p4 == true && p5 == true && p6 == false && p7 == true && p8 == false && p9 == true && p10 == true && p11 == false && p12 == true && gc.PuzleVistas == false)
        {

            // The flag is set before AlphaPuerta so that it draws the solved layout.
            gc.PuzleVistas = true;
            AlphaPuerta();
            gc.SaveGameStatus();
        }

    }
    /// <summary>
    /// Hiding the medallion only clears its colour, so the Medallon1 flag is what blocks a second
    /// pickup; before the puzzle is solved, nothing happens.
    /// </summary>
    public void CogerMedallon()
    {
        if (gc.Medallon1 == false && gc.PuzleVistas == true)
        {
            iv.AddItems(medallon.gameObject);
            medallon.GetComponent<AudioSource>().Play();
            medallon.color = Color.clear;
            gc.Medallon1 = true;
            gc.SaveGameStatus();
        }
    }
    /// <summary>
    /// Called from Start and on solving. Unsolved, it hides the door and medallion. Solved, it
    /// shows the door, forces the six winning pieces to their pressed sprites, and shows the
    /// medallion only if it has not been taken.
    /// </summary>
    void AlphaPuerta()
    {
        if (gc.PuzleVistas == false)
        {
            puerta.color = Color.clear;
            medallon.color = Color.clear;
        }
        else if (gc.PuzleVistas == true)
        {

            s4.SetSprite("pieza_4");
            s5.SetSprite("pieza_5");
            s7.SetSprite("pieza_7");
            s9.SetSprite("pieza_9");
            s10.SetSprite("pieza_10");
            s12.SetSprite("pieza_12");
            puerta.color = Color.white;
            if(gc.Medallon1 == true)
            {
                medallon.color = Color.clear;
            }
            else
            {
                medallon.color = Color.white;
            }
        }
    }
}
