/*
 * Runs a rotation puzzle over objects tagged pieces. On an unsolved load each piece gets a random
 * quarter-turn. Each click turns the matching piece another -90 degrees, and Resuelto succeeds
 * when every tracked angle is 0. Success saves PuzleCuadro and slides izq and dcha apart. Only
 * after that slide ends, or on a solved load, can CogerMar take mar and save PiezaMar.
 */
using UnityEngine;
using DG.Tweening;

public class Puzzle1Logic2 : MonoBehaviour {
		
	public int[] piecesrot;		
	public GameObject[] pieces;
	private GameController gc;
	private TextController hintController;
	public GameObject izq;
	public GameObject dcha;
	public tk2dSprite mar;
	private InventoryController iv;
	bool puedo;
	
	void Awake()
	{
		if (gc == null)
		{        
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		if(hintController == null)
		{
			hintController= GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}

		iv = InventoryController._instance;
	}
	
	void Start () {
		
		pieces = GameObject.FindGameObjectsWithTag("pieces");
		// piecesrot runs parallel to pieces by index and holds each piece's angle as 0, -90, -180
		// or -270.
		piecesrot = new int[pieces.Length];

		Alphas();
		StartPuzle ();
	
	}
	void StartPuzle(){
		if (!gc.PuzleCuadro){
			
			for (int i = 0; i < pieces.Length; i++){
				// Random.Range(0,4) yields 0 to 3, which map to -90, -180, -270 or 0 degrees.
				int rot =	Random.Range(0,4);
				if(rot == 0){
					piecesrot[i] = -90;
					pieces[i].GetComponent<Transform>().localEulerAngles =new Vector3(0,0,piecesrot[i]);
					
				}else if(rot == 1){
					piecesrot[i] = -180;
					pieces[i].GetComponent<Transform>().localEulerAngles =new Vector3(0,0,piecesrot[i]);
					
				}else if(rot == 2){	
					piecesrot[i] = -270;
					pieces[i].GetComponent<Transform>().localEulerAngles =new Vector3(0,0,piecesrot[i]);
					
				}else if(rot == 3){
					piecesrot[i] = 0;
					pieces[i].GetComponent<Transform>().localEulerAngles =new Vector3(0,0,piecesrot[i]);
					
				}
			}
		}
	}
	void ControlPieza(tk2dUIItem source)
	{
		if (!gc.PuzleCuadro){
			source.GetComponent<AudioSource>().Play();	
			for(int i = 0; i<pieces.Length; i++ ){
			if(pieces[i].name == source.name){
				// C# % keeps the dividend's sign, so angles step 0, -90, -180, -270, and then -360
				// % 360 gives 0; Resuelto accepts only an exact 0.
				piecesrot[i] = (piecesrot[i] -90) % 360;
				pieces[i].GetComponent<Transform>().localEulerAngles =new Vector3(0,0,piecesrot[i]);				
				}
			}
			Resuelto();
		}
	}
	public bool Resuelto()
	{	
		for (int i = 0; i< piecesrot.Length; i++) {
			
			if (piecesrot [i] != 0) {
				
				return false;
			}
		}
		gc.PuzleCuadro = true;
		Abrir ();
		gc.SaveGameStatus();
		return true ;
	}
	
	void CogerMar()
	{
		if (!gc.PiezaMar && gc.PuzleCuadro && puedo) {
			
			iv.AddItems(mar.gameObject);
			mar.GetComponent<AudioSource>().Play();
			mar.color = Color.clear;
			gc.PiezaMar = true;
			gc.SaveGameStatus();
			
		}
	}
	
	void Abrir()
	{
		izq.transform.DOMoveX (-190, 1).SetEase(Ease.Linear);
		dcha.transform.DOMoveX (190, 1).SetEase(Ease.Linear).OnComplete (() => puedocoger());
	}
	void puedocoger(){
		
		puedo = true;
	}
	
	void Alphas(){

		if (gc.PuzleCuadro) {

			puedo = true;
			izq.transform.position = new Vector3(-190,0,0);
			dcha.transform.position = new Vector3(190,0,0);
		}	
		if (gc.PiezaMar) {
			mar.color = Color.clear;

		} else {
			mar.color = Color.white;
		}
		
	}
}
