/*
 * Runs a coin-and-box puzzle over objects tagged monedas and Boxes. MoveToBox tweens the selected
 * loose coin onto the clicked box and stores the box name as its key. When the tween ends,
 * resetSelected marks the coin boxed, refreshes correctness and calls CheckSolution. Six boxed
 * coins with none wrong open the door, save PuzleOjos and enable the espada collider. Count tracks
 * boxed coins, and canMove blocks input during tweens.
 */
using UnityEngine;
using DG.Tweening;

public class PuzleOjos : MonoBehaviour {

	public int Count;
	public bool canMove;
	public GameObject puerta;
	public tk2dSprite m1;
	public tk2dSprite m2;
	public tk2dSprite background;
	public tk2dSprite espada;

	private GameController gc;
	private InventoryController iv;
	private TextController hintController;

	public GameObject[] monedas = new GameObject[0];
	public GameObject[] boxes = new GameObject[0];
		
	void Start () {

		if(hintController == null)
		{
			hintController= GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		iv = InventoryController._instance;
		if (gc == null) {        
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
		monedas = GameObject.FindGameObjectsWithTag ("monedas");
		boxes = GameObject.FindGameObjectsWithTag ("Boxes");
		
		Alphas ();
	}

	/// <summary>
	/// Selecting a coin first clears the selection on every other loose coin, so at most one loose
	/// coin stays selected, and a second click deselects it; clicking a boxed coin returns it.
	/// </summary>
	void MovePiece(tk2dUIItem source)
	{
		if (!gc.PuzleOjos && !canMove) 
		{
			foreach(GameObject m in monedas)
			{
				if(m.GetComponent<Monedas>().selected == true && m.GetComponent<Monedas>().InBox == false && m != source.gameObject)
				{
					m.GetComponent<Monedas>().selected = false;
					m.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.clear;
				}
			}
			source.GetComponent<Monedas>().selected =!source.GetComponent<Monedas>().selected;

			if(source.GetComponent<Monedas>().InBox == true )
			{
				// Returning a coin clears its key and lowers Count at once; the tween's completion
				// calls Move, which plays the sound and clears canMove.
				source.transform.DOMove(new Vector3(source.GetComponent<Monedas>().StartPos.x,source.GetComponent<Monedas>().StartPos.y,-2), 0.5f).OnComplete (() => Move ());
				source.GetComponent<Monedas>().InBox = false;
				source.GetComponent<Monedas>().key = string.Empty;
				source.GetComponent<tk2dSprite>().SortingOrder = 5;
				Count -=1;
			}
			if(source.GetComponent<Monedas>().selected == true )
			{
				source.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.white;
			}else
			{
			source.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.clear;
			}
		}

	}
	void MoveToBox(tk2dUIItem source)
	{
		if (!gc.PuzleOjos && !canMove) {
			foreach (GameObject m in monedas) {
				// canMove stays set until resetSelected runs at the end of the half-second tween,
				// so clicks during the move are ignored.
				if (m.GetComponent<Monedas>().selected == true && m.GetComponent<Monedas>().InBox == false) {
					canMove = true;

					m.transform.DOMove (new Vector3 (source.transform.position.x, source.transform.position.y, -2), 0.5f).OnComplete (() => resetSelected ());
					m.GetComponent<Monedas>().key = source.name;
					Count +=1;
				}
			}
		}

	}
	void resetSelected()
	{
		foreach(GameObject m in monedas)
		{
			if(m.GetComponent<Monedas>().selected == true)
			{
				// The selected coin is now boxed, so its highlight child is hidden; its selected
				// flag stays true until it is clicked again.
				m.GetComponent<Monedas>().InBox = true;
				if(m.GetComponent<Monedas>().InBox == true )
				{
					m.transform.GetChild(0).GetComponent<tk2dSprite>().color = Color.clear;
					
				}
			}
			m.GetComponent<Monedas>().CheckIsCorrect();
		}
		foreach(GameObject m in monedas)
		{
			if(m.GetComponent<Monedas>().InBox == true )
			{
				// Boxed coins get sorting order 3, while MovePiece gives returned coins 5.
				m.GetComponent<tk2dSprite>().SortingOrder = 3;
			}
			m.GetComponent<Monedas>().CheckIsCorrect();
		}
		GetComponent<AudioSource> ().Play ();
		Move ();
		CheckSolution ();

	}
	
	void Move(){
		GetComponent<AudioSource> ().Play ();
		canMove = false;
	}
	
	void CheckSolution(){
		// For example, with six coins boxed and one holding a wrong key, the loop returns early
		// and no flag is saved.
		if (Count == 6) {
			foreach(GameObject m in monedas) 
			{
				if(m.GetComponent<Monedas>().InBox == true && m.GetComponent<Monedas>().correcta == false)
				{
					Debug.Log ("INCORREEEEECTOOOOOOO");


					return;

				}else 
				{
					if(m.GetComponent<Monedas>().correcta == true)
					{
						// Parenting correct coins to puerta makes them ride along with the door's
						// upward tween.
						m.transform.parent = puerta.transform;
					}	
				}
			}
			puerta.transform.DOMoveY (658, 2).OnComplete (() => Alphas ());
			gc.PuzleOjos = true;
			puerta.GetComponent<AudioSource>().Play();
			gc.SaveGameStatus ();
			espada.GetComponent<BoxCollider2D>().enabled = true;
			Debug.Log ("CORREEEEECTOOOOOOO");
			return;
		}
	}
	void Alphas(){
		if (gc.PuzleOjos) {
			foreach(GameObject m in monedas) 
			{
				// On a solved load, every coin except moneda3 and moneda4 is hidden and puerta is
				// placed at its raised position without a tween.
				if(m.name != "moneda4" && m.name != "moneda3" )
				{
					m.GetComponent<tk2dSprite>().color = Color.clear;
				}
			}
			puerta.transform.position = new Vector3 (0,658,0);
			espada.GetComponent<BoxCollider2D>().enabled = true;
		}else 
		{
			espada.GetComponent<BoxCollider2D>().enabled = false;
		}
		if(gc.Espada){

			espada.color = Color.clear;
		}else
		{
			espada.color = Color.white;
		}


			
	}
	void CogerPatacabra(){
		// The sword can be taken only after PuzleOjos is set and only while Espada is unset, so it
		// is collected once.
		if (!gc.Espada && gc.PuzleOjos) {
			
			iv.AddItems(espada.gameObject);
			espada.GetComponent<AudioSource>().Play();
			espada.color = Color.clear;
			gc.Espada = true;
			gc.SaveGameStatus();
		}
	}
}
