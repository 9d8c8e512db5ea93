/*
 * Runs a floor puzzle in which pieces are carried between fixed slots by a rotating circle.
 * Tapping h1 to h8 turns the circle to a set angle and points destino at the matching slot.
 * Tapping a piece lifts it from destino onto the circle, or drops it into destino. Each tween ends
 * in MoveNow, which clears the busy flag ocupado and checks whether every checked slot holds its
 * expected piece. When the puzzle is solved, the code sets flags, saves, reveals a sprite and
 * fades to another scene after two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;

public class ControlPuzleSuelo : MonoBehaviour {

private GameController gc;
private InventoryController iv;
private Transition transition;
private TextController hintController;
/// <summary>
/// Filled in Start with every object tagged huecos; MoveNow scans this array for the solution.
/// </summary>
private GameObject[] huecos =  new GameObject[0];	
public bool ocupado;
public GameObject hueco;
public GameObject circuloGiratorio;
public GameObject anciano;
public GameObject adulto;
public GameObject adolescente;
public GameObject bebe;
public GameObject nino;
public GameObject pareja;
public GameObject familia;
public tk2dSprite muerte;
/// <summary>
/// True while a piece rides the circle, so only one piece can be lifted at a time.
/// </summary>
public bool sepuedePoner;
/// <summary>
/// Used with SetSpeedBased, so it is degrees per second, not a duration: at the default of 2, a 90
/// degree turn takes 45 seconds.
/// </summary>
public float speedRotation = 2f;
public string destino = string.Empty;	




	// Use this for initialization

		void Awake()
	{
		iv = InventoryController._instance;
		if (gc == null) {	
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
	}
			if (hintController == null) {	
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
		if (transition == null) {	
			transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition>();
		}
	}

void Start()
{
	huecos = GameObject.FindGameObjectsWithTag ("huecos");
	// Hueco8 is the slot that h8 selects, and h8 turns the circle to 0 degrees.
	destino = "Hueco8";
}	
	// Update is called once per frame
	void Update () {
		// Pieces parented to the circle would turn with it; resetting their world rotation every
		// frame while a tween runs keeps them upright.
		if (ocupado) {
			anciano.transform.rotation = Quaternion.identity;
			adulto.transform.rotation = Quaternion.identity;
			adolescente.transform.rotation = Quaternion.identity;
			bebe.transform.rotation = Quaternion.identity;
			nino.transform.rotation = Quaternion.identity;
			pareja.transform.rotation = Quaternion.identity;
			familia.transform.rotation = Quaternion.identity;
		}
	}

	void ControlPuzle(tk2dUIItem source)
	{
		// Piece taps are ignored while a tween runs or after the puzzle is solved.
		if (!ocupado && gc.PuzleSuelo == false) {
			if (source.GetComponent<ControlPieza>() != null) {
            // Lifting needs a free piece and an empty circle, and the piece must sit exactly on
            // destino's position, so only the piece in the selected slot can be taken.
            if (source.GetComponent<ControlPieza>().puesto == false &&
					sepuedePoner == false &&
					GameObject.Find (destino).transform.position == source.transform.position) { // Solo si apuntas a la posicion del hueco correcto para que solo niño rote podra ponerla
				
				ocupado = true;
					sepuedePoner = true;
					source.transform.DOMove (hueco.transform.position,0.5f,false).OnComplete(MoveNow);
					source.transform.parent = circuloGiratorio.transform;
                source.GetComponent<ControlPieza>().puesto = true;
				// Toggling marks the source slot empty again, and it no longer names the piece.
				GameObject.Find (destino).GetComponent<ControlHueco>().havepiece = !GameObject.Find (destino).GetComponent<ControlHueco>().havepiece;
				GameObject.Find (destino).GetComponent<ControlHueco>().namePiece = string.Empty;
			}
            else if (source.GetComponent<ControlPieza>().puesto == true &&
					sepuedePoner == true &&
					GameObject.Find (destino).GetComponent<ControlHueco>().havepiece == false ) { // Solo se podra poner en el hueco por donde pasan con el circuloGiratorio
				
				// Dropping happens only into an empty destino; the slot then records the piece's
				// name, which MoveNow compares.
				ocupado = true;
					source.transform.DOMove(GameObject.Find (destino).transform.position,0.5f,false).OnComplete(MoveNow);
					GameObject.Find (destino).GetComponent<ControlHueco>().havepiece = !GameObject.Find (destino).GetComponent<ControlHueco>().havepiece;
					source.transform.parent = null;
                source.GetComponent<ControlPieza>().puesto = false;
					GameObject.Find (destino).GetComponent<ControlHueco>().namePiece = source.name;
				
				sepuedePoner = false;
			}
		}
		
		// Targets are absolute angles, not steps, and RotateMode.Fast takes the shorter way round;
		// for example, h3 turns to 90 degrees and sets destino to Hueco6.
		if(source.name == "h1")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,-45f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h2")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,45f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h3")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,90f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h4")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,135f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h5")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,180f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h6")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,-135f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h7")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,-90f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		
		else if(source.name == "h8")
		{
				ocupado = true;
				circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,0f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear).OnComplete(MoveNow);
				destino = wrapperString(source.name);
				GetComponent<AudioSource>().Play();
		}
		}
	}
	
	void MoveNow()
	{
		// Cleared first, so input resumes even when the puzzle is not yet solved.
		ocupado = false;
		// Any listed slot without its exact, case-sensitive piece name returns early; a slot with
		// another name, such as Hueco7, is not checked.
		foreach (GameObject hueco in huecos) {
			if(hueco.name == "Hueco1" && hueco.GetComponent<ControlHueco>().namePiece != "nino")
			{
				return;
			}
			if(hueco.name == "Hueco2" && hueco.GetComponent<ControlHueco>().namePiece != "Adolescente")
			{
				return;
			}
			if(hueco.name == "Hueco3" && hueco.GetComponent<ControlHueco>().namePiece != "Adulto")
			{
				return;
			}
			if(hueco.name == "Hueco4" && hueco.GetComponent<ControlHueco>().namePiece != "pareja")
			{
				return;
			}
			if(hueco.name == "Hueco5" && hueco.GetComponent<ControlHueco>().namePiece != "familia")
			{
				return;
			}
			if(hueco.name == "Hueco6" && hueco.GetComponent<ControlHueco>().namePiece != "Anciano")
			{
				return;
			}
			if(hueco.name == "Hueco8" && hueco.GetComponent<ControlHueco>().namePiece != "bebe")
			{
				return;
			}
		}
		// Reached only when every checked slot matches: the circle goes back to 0 degrees and the
		// solved state is saved.
		circuloGiratorio.transform.DORotate(new Vector3 (0f,0f,0f),speedRotation,RotateMode.Fast).SetSpeedBased().SetEase(Ease.Linear);
				gc.ShakeNow = true;
				gc.PuzleSuelo = true;
				muerte.DOColor (Color.white,1f);
				gc.SaveGameStatus ();
				
				StartCoroutine(CambiaEscena());
	}
	
	IEnumerator CambiaEscena()
	{
		// The delay lets the one-second fade of muerte finish before the scene fade starts.
		yield return new WaitForSeconds(2f);
		transition.sceneToChange = "Escena17";
		transition.fadedNow = true;
	}
	
/// <summary>
/// Maps each button to its slot; h2 to h7 run in reverse order against Hueco7 to Hueco2, and any
/// other name gives an empty string.
/// </summary>
public string wrapperString(string text){
	switch(text)
	{
	case "h1":
		return "Hueco1";
	case "h2":
		return "Hueco7";
	case "h3":
		return "Hueco6";
	case "h4":
		return "Hueco5";
	case "h5":
		return "Hueco4";
	case "h6":
		return "Hueco3";
	case "h7":
		return "Hueco2";
	case "h8":
		return "Hueco8";
	
	default:
		return string.Empty;
	}
}
}
