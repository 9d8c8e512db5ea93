/*
 * Runs a gate puzzle of eight buttons. Each press moves a button through the sprites boton_1 to
 * boton_8, with counters i1 to i8 holding the zero-based index. After each press CheckSolution
 * pairs the buttons as p1/p5, p2/p6, p3/p7 and p4/p8, and each of four shapes needs a fixed sprite
 * pair in one of these pairs. When all four shapes are found, the gate slides, PuzleReja is saved
 * and, once the slide ends, the earth piece can be collected. Alphas restores the open gate and
 * hides an already collected piece.
 */
using UnityEngine;
using DG.Tweening;

public class PuzleCartel : MonoBehaviour {

	private GameController gc;
	private TextController hintController;
	/// <summary>
	/// Filled in Start with the objects tagged "pieces2".
	/// </summary>
	public GameObject[] pieces = new GameObject[0];
	public GameObject reja;
	public tk2dSprite tierra;
	public tk2dSprite p1;
	public tk2dSprite p2;
	public tk2dSprite p3;
	public tk2dSprite p4;
	public tk2dSprite p5;
	public tk2dSprite p6;
	public tk2dSprite p7;
	public tk2dSprite p8;
	private InventoryController iv;
	/// <summary>
	/// Set when the gate tween completes, or at once when the solved state is loaded. CogerTierra
	/// needs it.
	/// </summary>
	private bool puedo;
	/// <summary>
	/// Each counter runs from 0 to 7, and the sprite shown is "boton_" plus the counter plus one.
	/// </summary>
	public int i1;
	public int i2;
	public int i3;
	public int i4;
	public int i5;
	public int i6;
	public int i7;
	public int i8;

	/// <summary>
	/// Recomputed from scratch on every CheckSolution call.
	/// </summary>
	public bool triangulos;
	public bool circulos;
	public bool hexagonos;
	public bool octagonos;

	void Awake(){
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
		if (hintController == null) {
			hintController =  GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController> ();
		}
		iv = InventoryController._instance;
	}

	void Start () {
		pieces = GameObject.FindGameObjectsWithTag ("pieces2");
		Alphas ();
	}
	void ControlPieza(tk2dUIItem source){
		// Presses are ignored once the gate puzzle is saved as solved.
		if (!gc.PuzleReja) {
			GetComponent<AudioSource> ().Play ();
			if (source.name == "Pieza1") {
				// The counter wraps with modulo 8. For example, i1 = 7 becomes (7 + 1) % 8 = 0,
				// which shows "boton_1".
				i1 = (i1 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i1 + 1).ToString ());
			} else if (source.name == "Pieza2") {
				i2 = (i2 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i2 + 1).ToString ());
			} else if (source.name == "Pieza3") {
				i3 = (i3 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i3 + 1).ToString ());
			} else if (source.name == "Pieza4") {
				i4 = (i4 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i4 + 1).ToString ());
			} else if (source.name == "Pieza5") {
				i5 = (i5 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i5 + 1).ToString ());
			} else if (source.name == "Pieza6") {
				i6 = (i6 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i6 + 1).ToString ());
			} else if (source.name == "Pieza7") {
				i7 = (i7 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i7 + 1).ToString ());
			} else if (source.name == "Pieza8") {
				i8 = (i8 + 1) % 8;
				source.GetComponent<tk2dSprite> ().SetSprite ("boton_" + (i8 + 1).ToString ());
			}
			CheckSolution ();
		}
	}

	void CheckSolution(){
		// && binds tighter than ||, so each line tests one button pair. Triangles need boton_5 in
		// the first button of a pair and boton_6 in the second.
		if (p1.CurrentSprite.name == "boton_5" && p5.CurrentSprite.name == "boton_6" || 
			p2.CurrentSprite.name == "boton_5" && p6.CurrentSprite.name == "boton_6" ||
			p3.CurrentSprite.name == "boton_5" && p7.CurrentSprite.name == "boton_6" ||
			p4.CurrentSprite.name == "boton_5" && p8.CurrentSprite.name == "boton_6" ){
			triangulos = true;
		} else {
			triangulos = false;
		}
		// Hexagons need boton_1 with boton_2 in the same pair.
		if (p1.CurrentSprite.name == "boton_1" && p5.CurrentSprite.name == "boton_2" || 
			p2.CurrentSprite.name == "boton_1" && p6.CurrentSprite.name == "boton_2" ||
			p3.CurrentSprite.name == "boton_1" && p7.CurrentSprite.name == "boton_2" ||
			p4.CurrentSprite.name == "boton_1" && p8.CurrentSprite.name == "boton_2" ){
			hexagonos = true;
		} else {
			hexagonos = false;
		}
		// Circles need boton_3 with boton_4 in the same pair.
		if (p1.CurrentSprite.name == "boton_3" && p5.CurrentSprite.name == "boton_4" || 
			p2.CurrentSprite.name == "boton_3" && p6.CurrentSprite.name == "boton_4" ||
			p3.CurrentSprite.name == "boton_3" && p7.CurrentSprite.name == "boton_4" ||
			p4.CurrentSprite.name == "boton_3" && p8.CurrentSprite.name == "boton_4" ){
			circulos = true;
		} else {
			circulos = false;
		}
		// Octagons need boton_7 with boton_8 in the same pair.
		if (p1.CurrentSprite.name == "boton_7" && p5.CurrentSprite.name == "boton_8" || 
			p2.CurrentSprite.name == "boton_7" && p6.CurrentSprite.name == "boton_8" ||
			p3.CurrentSprite.name == "boton_7" && p7.CurrentSprite.name == "boton_8" ||
			p4.CurrentSprite.name == "boton_7" && p8.CurrentSprite.name == "boton_8" ){
			octagonos = true;
		} else {
			octagonos = false;
		}

		// Each pair's first sprite can satisfy at most one shape. With four shapes and four pairs,
		// every pair must therefore hold a different shape.
		if (triangulos && circulos && hexagonos && octagonos) {
			Abrir ();
			gc.PuzleReja = true;
			gc.SaveGameStatus ();
		}
	}

	void CogerTierra(){
		// Collecting needs the puzzle solved, the gate fully open and the piece not yet taken.
		if (!gc.PiezaTierra && gc.PuzleReja && puedo) {
			iv.AddItems(tierra.gameObject);
			tierra.GetComponent<AudioSource> ().Play ();
			tierra.color = Color.clear;
			gc.PiezaTierra = true;
			gc.SaveGameStatus ();
		}
	}

	void Abrir(){
		// Slides the gate to x = -390 over one second, then allows collection.
		reja.transform.DOMoveX (-390, 1).SetEase (Ease.Linear).OnComplete (puedocoger);
	}

	void puedocoger(){
		puedo = true;
	}

	void Alphas(){
		// Snaps the gate to the end position of the Abrir tween so a reloaded scene shows it open.
		if (gc.PuzleReja) {
			puedo = true;
			reja.transform.position = new Vector3 (-390,80.5f,0);
		}
		if (gc.PiezaTierra) {
			tierra.color = Color.clear;
		} else {
			tierra.color = Color.white;
		}
	}

}
