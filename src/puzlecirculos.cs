/*
 * Runs a puzzle of three rotating rails that carry colored pieces. Pressing a rail's button makes
 * that rail take ownership of the pieces on its ring, then rotates it a quarter turn. When the
 * tween ends, MoveNow reads the Azultest flag on each colored slot. If every slot holds a matching
 * piece, the puzzle is saved as solved and the scene fades to CaminoDerecha.
 */
using UnityEngine;
using DG.Tweening;

public class puzlecirculos : MonoBehaviour {
	
	public GameObject rail1;
	public GameObject rail2;
	public GameObject rail3;
	
	public GameObject boton1;
	public GameObject boton2;
	public GameObject boton3;
	
	/// <summary>
	/// True while a rail is turning. The three rail handlers ignore presses until MoveNow clears
	/// it.
	/// </summary>
	bool canMove;
	
	GameController gc;
	
	GameObject [] pieces = new GameObject[0];
	
	public float speedRotation = 1.2f;
	
	public GameObject [] cols = new GameObject[0];
	
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject p5;
	public GameObject p6;
	public GameObject p7;
	public GameObject p8;
	
	
	public bool azul;
	public bool rojo;
	public bool verde;
	public bool amarillo;
	
	Transition transition;
	
	// Use this for initialization
	void Start () {
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		// Pieces and slots are found by tag once at start. Objects tagged later are not included.
		pieces = GameObject.FindGameObjectsWithTag("pieces");
		
		cols = GameObject.FindGameObjectsWithTag("circulos");
	}
	
	void Rail1Control()
	{
		if(!canMove && !gc.PuzleCirculos){
			GetComponent<AudioSource>().Play();
			canMove = true;
			foreach(GameObject p in pieces)
			{
				float d = Vector3.Distance(boton1.transform.position, p.transform.position);
				// Only pieces between 300 and 307 units from the button sit on that rail's ring.
				// Making them children of the rail carries them along in the rotation. A piece
				// stays parented to a rail until another rail's ring claims it.
				if(d > 300 && d< 307)
				{
					p.transform.parent = rail1.transform;
				}
			}
			boton1.GetComponent<tk2dSprite>().color = Color.white;
			// eulerAngles comes back in 0 to 360, so from z = 0 the target is -90. RotateMode.Fast
			// then takes the short quarter-turn path. rail1 and rail3 turn this way, while rail2
			// turns by +90.
			float rot = rail1.transform.rotation.eulerAngles.z - 90;
			rail1.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(MoveNow);
		}
	}
	
	void Rail2Control()
	{
		if(!canMove && !gc.PuzleCirculos){
			GetComponent<AudioSource>().Play();
			canMove = true;
			foreach(GameObject p in pieces)
			{
				float d = Vector3.Distance(boton2.transform.position, p.transform.position);
				if(d > 300 && d< 307)
				{
					p.transform.parent = rail2.transform;
				}
			}
			boton2.GetComponent<tk2dSprite>().color = Color.white;
		float rot = rail2.transform.rotation.eulerAngles.z + 90;
		rail2.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(MoveNow);
	}
	}
	
	void Rail3Control()
	{
		if(!canMove && !gc.PuzleCirculos){
			GetComponent<AudioSource>().Play();
			canMove = true;
			foreach(GameObject p in pieces)
			{
				float d = Vector3.Distance(boton3.transform.position, p.transform.position);
				if(d > 300 && d< 307)
				{
					p.transform.parent = rail3.transform;
				}
			}
			boton3.GetComponent<tk2dSprite>().color = Color.white;
			float rot = rail3.transform.rotation.eulerAngles.z - 90;
			rail3.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(MoveNow);
		}
	}
	
	void MoveNow()
	{
		canMove = false;
		boton1.GetComponent<tk2dSprite>().color = Color.clear;
		boton2.GetComponent<tk2dSprite>().color = Color.clear;
		boton3.GetComponent<tk2dSprite>().color = Color.clear;
		
		// Stops at the first slot whose color flag is still false, so the puzzle is solved only
		// when every colored slot reports a match. Slots with other names are skipped.
		foreach(GameObject c in cols)
		{
			if(c.name == "Azul1" || c.name == "Azul2"){
				if(!c.GetComponent<Azultest>().azul){
					return;
				}
			}
			
			if(c.name == "lila1" || c.name == "lila2"){
				if(!c.GetComponent<Azultest>().lila){
					return;
				}
			}
			
			if(c.name == "amarillo1" || c.name == "amarillo2"){
				if(!c.GetComponent<Azultest>().amarillo){
					return;
				}
			}
			
			if(c.name == "verde1" || c.name == "verde2"){
				if(!c.GetComponent<Azultest>().verde){
					return;
				}
			}
		}
		
		// The flag is set before the fade and save, and it also blocks the rail handlers from
		// running again.
		gc.PuzleCirculos = true;
		
		transition.sceneToChange = "CaminoDerecha";
		transition.fadedNow = true;
		
		gc.SaveGameStatus();
	}
}
