/*
 * Runs a memory pairs game over the objects tagged "pieces", each of which has a MemoryPieces
 * component with open (abierta) and matched (resuelta) flags. Control reveals a tapped piece and
 * records its name. Control2 then judges the turn once two names are stored, and two pieces match
 * when their GameObject names are equal. Ten matches slide two panels apart, save PuzleMemory and
 * enable the puzzle piece's collider so that CogerPieza can add it to the inventory. Alphas
 * restores the solved layout from the saved flags.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Memorymanager : MonoBehaviour {
	/// <summary>
	/// Number of pieces revealed in the current turn, from 0 to 2.
	/// </summary>
	public int selection;
	/// <summary>
	/// Matched pairs so far. A value of 10 ends the game and blocks further taps.
	/// </summary>
	public int solved;
	/// <summary>
	/// True while a mismatched pair is on show. Control ignores taps while it is true.
	/// </summary>
	public bool canTouch;
	
	public GameObject[] pieces = new GameObject[0];

	private GameController gc;
	public GameObject superior;
	public GameObject inferior;
	public AnimationCurve curve;
	public tk2dSprite piezaPuzle;
	private InventoryController iv;
	/// <summary>
	/// Names of the two revealed pieces. Control fills slot 0 when it equals string.Empty and
	/// otherwise fills slot 1. Control2 resets both slots after each judged pair.
	/// </summary>
	public string[] seleccionadas = new string[2];


	void Start(){
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
		pieces = GameObject.FindGameObjectsWithTag ("pieces");
		iv = InventoryController._instance;
		Alphas ();
	}


	/// <summary>
	/// Available from the Inspector context menu; it plays the opening tweens without touching any
	/// game state.
	/// </summary>
	[ContextMenu("Abrir")]
	void Test(){
		superior.transform.DOMoveY (852, 2).SetEase (Ease.OutBounce);
		inferior.transform.DOMoveY (-895, 2).SetEase (Ease.OutBounce);
	}

	void Control(tk2dUIItem source){
		// A tap counts only when input is not blocked, the game is unfinished and the piece is
		// neither matched nor already open.
		if (!canTouch && solved != 10 && !source.GetComponent<MemoryPieces>().resuelta && !source.GetComponent<MemoryPieces>().abierta) {
			source.GetComponent<MemoryPieces>().abierta = true;
			if (seleccionadas [0] == string.Empty) {
				seleccionadas [0] = source.name;
			} else {
				seleccionadas [1] = source.name;
			}
			source.transform.GetComponent<tk2dSprite> ().color = Color.white;
			selection ++;
			// Started on every tap. After the first tap selection is 1, so Control2 does nothing.
			StartCoroutine (Control2 ());
		}
	}

	IEnumerator Control2(){
		// Marks every open piece as matched. Pieces from earlier pairs are already matched, so
		// only the new pair changes.
		if (selection == 2 && seleccionadas[0]==seleccionadas[1]) {
			foreach (GameObject pc in pieces){
				if (pc.GetComponent<MemoryPieces>().abierta){
					pc.GetComponent<MemoryPieces>().resuelta = true;
				}
			}
			seleccionadas [0] = string.Empty;
			seleccionadas [1] = string.Empty;
			selection = 0;
			solved ++;
			// The tenth match (solved going from 9 to 10) opens the panels and saves PuzleMemory.
			if (solved == 10) {
				superior.transform.DOMoveY (852, 2).SetEase (Ease.OutBounce).OnComplete(OpenComplete);
				inferior.transform.DOMoveY (-895, 2).SetEase (Ease.OutBounce);
				gc.PuzleMemory = true;
				gc.SaveGameStatus ();
				piezaPuzle.GetComponent<CircleCollider2D> ().enabled = true;
			}
		} else if(selection == 2 && seleccionadas[0]!=seleccionadas[1]) {
			canTouch = true;
			yield return new WaitForSeconds (0.7f);
			foreach (GameObject pc in pieces){
				if (pc.GetComponent<MemoryPieces>().abierta &&  !pc.GetComponent<MemoryPieces>().resuelta){
					pc.GetComponent<MemoryPieces>().abierta = false;
					pc.transform.GetComponent<tk2dSprite> ().color = Color.clear;
				}
			}
			canTouch = false;
			seleccionadas [0] = string.Empty;
			seleccionadas [1] = string.Empty;
			selection = 0;
		}
	}

	void OpenComplete(){
		piezaPuzle.GetComponent<CircleCollider2D> ().enabled = true;
	}

	/// <summary>
	/// With PuzleMemory saved, solved is set to 10 so taps are refused, and the panels are placed
	/// at the positions their tweens end on.
	/// </summary>
	void Alphas(){
		if (gc.PuzleMemory) {
			solved = 10;
			superior.transform.position = new Vector3 (0, 852, 0);
			inferior.transform.position = new Vector3 (0, -895, 0);
			piezaPuzle.GetComponent<CircleCollider2D> ().enabled = true;
			foreach (GameObject pc in pieces){
				pc.transform.GetComponent<tk2dSprite> ().color = Color.white;
			}
		} else {
			foreach (GameObject pc in pieces){
				pc.transform.GetComponent<tk2dSprite> ().color = Color.clear;
			}
		}
		// The piece stays hidden once it has been collected.
		if (gc.PiezaPuzle) {
			piezaPuzle.color = Color.clear;
		} else {
			piezaPuzle.color = Color.white;
		}
	}

	void CogerPieza(){
		// The piece can be collected only after the puzzle is solved, and only once.
		if (!gc.PiezaPuzle && gc.PuzleMemory) {
			iv.AddItems(piezaPuzle.gameObject);
			piezaPuzle.GetComponent<AudioSource> ().Play ();
			piezaPuzle.color = Color.clear;
			gc.PiezaPuzle = true;
			gc.SaveGameStatus ();
		}
	}
}
