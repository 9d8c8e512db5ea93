/*
 * Runs an eight-piece sliding puzzle. A press swaps a piece with the blank when they are one cell
 * apart, and Update tests every frame whether each piece sits in its target cell. Full success
 * sets MiniJuego, saves, and shows the door and the strap. After that, Start shows the solved
 * sprites, presses are ignored and CogerMedallon can move the strap into the inventory once.
 */
using UnityEngine;
using DG.Tweening;

public class controlpuzle : MonoBehaviour {
    public bool resuelto;
    public tk2dSprite espacio;
    /// <summary>
    /// Cleared while a piece tween runs and set again by CanMove, so only one slide is in progress
    /// at a time.
    /// </summary>
    public bool move = true;
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject p5;
    public GameObject p6;
    public GameObject p7;
    public GameObject p8;
    public bool s1;
    public bool s2;
    public bool s3;
    public bool s4;
    public bool s5;
    public bool s6;
    public bool s7;
    public bool s8;
    private GameController gc;
    public tk2dSprite correa;
    public tk2dSprite puerta;
    private InventoryController iv;
    // Use this for initialization
    void Start() {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        iv = InventoryController._instance;
        Alphas();
		PuzleSolucionado ();
	}

    void ControlPuzle(tk2dUIItem source){
		if (move && !gc.MiniJuego){
            float  distance = Vector3.Distance(espacio.transform.position, source.transform.position);
            Vector3 first = espacio.transform.position;
            Vector3 second = source.transform.position;
            // Target cells are about 270 units apart (x near -474, -203 and 64; y near -245, 30
            // and 300). This band therefore accepts only side-by-side neighbours: a diagonal is
            // about 385 away and two cells about 540.
            if (distance > 250 && distance < 280){
                move = false;
                source.transform.DOMove(first, 0.2f).OnComplete(CanMove);
                // The blank jumps at once while the piece tweens over 0.2 seconds, so the blank
                // already holds its new position when the next press is measured.
                espacio.transform.position = second;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    void Update(){
        CheckSolution();
    }

    private void CheckSolution() {
        // Each piece must sit inside a small box around its cell, such as x between -478 and -470
        // and y between 28 and 32 for p1.
        if (p1.transform.position.x > -478 && p1.transform.position.x < -470 && p1.transform.position.y > 28 && p1.transform.position.y < 32)
            s1 = true;
        else s1 = false;
        if (p2.transform.position.x > 63 && p2.transform.position.x < 66 && p2.transform.position.y > 28 && p2.transform.position.y < 32)
            s2 = true;
        else s2 = false;
        if (p3.transform.position.x > -478 && p3.transform.position.x < -470 && p3.transform.position.y > 295 && p3.transform.position.y < 305)
            s3 = true;
        else s3 = false;
        if (p4.transform.position.x > -207 && p4.transform.position.x < -200 && p4.transform.position.y > 28 && p4.transform.position.y < 32)
            s4 = true;
        else s4 = false;
        if (p5.transform.position.x > -207 && p5.transform.position.x < -200 && p5.transform.position.y > 295 && p5.transform.position.y < 305)
            s5 = true;
        else s5 = false;
        if (p6.transform.position.x > -478 && p6.transform.position.x < -470 && p6.transform.position.y > -250 && p6.transform.position.y < -240)
            s6 = true;
        else s6 = false;
        if (p7.transform.position.x > 63 && p7.transform.position.x < 66 && p7.transform.position.y > 295 && p7.transform.position.y < 305)
            s7 = true;
        else s7 = false;
        if (p8.transform.position.x > -207 && p8.transform.position.x < -200 && p8.transform.position.y > -250 && p8.transform.position.y < -240)
            s8 = true;
        else s8 = false;

        // The MiniJuego check lets the solve branch run only once, although Update calls this
        // every frame.
        if (s1 && s2 && s3 && s4 && s5 && s6 && s7 && s8 && !gc.MiniJuego){
			puerta.GetComponent<AudioSource>().Play ();
			gc.MiniJuego= true;
            Alphas();
            gc.SaveGameStatus();
        }
    }
    void CanMove(){
        move = true;
    }
	public void CogerMedallon(){
        // The strap can be taken only after the puzzle is solved and before Correa is set. Hiding
        // it and setting the flag match what Alphas shows on reload.
        if (!gc.Correa && gc.MiniJuego){
            iv.AddItems(correa.gameObject);
            correa.GetComponent<AudioSource>().Play();
            correa.color = Color.clear;
            gc.Correa = true;
            gc.SaveGameStatus();
        }
    }
	public void Alphas(){
		if (gc.MiniJuego){
			puerta.color = Color.white;
			if(!gc.Correa){
				correa.color = Color.white;
			}else{
				correa.color = Color.clear;
			}
		}else{
			correa.color = Color.clear;
			puerta.color = Color.clear;
		}
	}
	private void PuzleSolucionado(){
		// Sprites are tied to piece objects at Start. The solved state shows pieza_N on pN, while
		// the unsolved one shows a shuffled mapping in which only p8 keeps pieza_8.
		if(gc.MiniJuego){
			p1.GetComponent<tk2dSprite> ().SetSprite ("pieza_1");
			p2.GetComponent<tk2dSprite> ().SetSprite ("pieza_2");
			p3.GetComponent<tk2dSprite> ().SetSprite ("pieza_3");
			p4.GetComponent<tk2dSprite> ().SetSprite ("pieza_4");
			p5.GetComponent<tk2dSprite> ().SetSprite ("pieza_5");
			p6.GetComponent<tk2dSprite> ().SetSprite ("pieza_6");
			p7.GetComponent<tk2dSprite> ().SetSprite ("pieza_7");
			p8.GetComponent<tk2dSprite> ().SetSprite ("pieza_8");
		}else{
			p1.GetComponent<tk2dSprite> ().SetSprite ("pieza_4");
			p2.GetComponent<tk2dSprite> ().SetSprite ("pieza_6");
			p3.GetComponent<tk2dSprite> ().SetSprite ("pieza_1");
			p4.GetComponent<tk2dSprite> ().SetSprite ("pieza_5");
			p5.GetComponent<tk2dSprite> ().SetSprite ("pieza_2");
			p6.GetComponent<tk2dSprite> ().SetSprite ("pieza_7");
			p7.GetComponent<tk2dSprite> ().SetSprite ("pieza_3");
			p8.GetComponent<tk2dSprite> ().SetSprite ("pieza_8");
		}
	}
}
