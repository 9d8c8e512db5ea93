/*
 * Drives a clue book. On each enable it loads one sprite per name in gc.nombrePistas into
 * hintSprite. It restores the page from the PlayerPrefs key current, or jumps to
 * gc.pistasEncontradas when PistaReciente is set, and dims the arrows at the ends. Update shows
 * hintSprite[CurrentSelected] every frame. SelectObject and atrasPista step the page and save it
 * back to current.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerHints : MonoBehaviour {

	public List<Sprite> hintSprite = new List<Sprite>();

	public int pistasEncontradas;
	public int CurrentSelected;

	private static ManagerHints bookController;


	public SpriteRenderer CurrentItem;

	public tk2dSprite botonDerecha;
	public tk2dSprite botoizquierda;

	private GameController gc;


	void OnEnable(){

		if(gc == null){
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}

		pistasEncontradas = gc.nombrePistas.Count;

		// With fewer than two clue names both arrows drop to half alpha. AlphaButtons below
		// recomputes them from gc.pistasEncontradas.
		if(pistasEncontradas == 1 || pistasEncontradas == 0){
			botonDerecha.color = new Color(1,1,1,0.5f);
			botoizquierda.color = new Color(1,1,1,0.5f);
		}

		LoadBook();
		if(PlayerPrefs.HasKey("current")){
			CurrentSelected = PlayerPrefs.GetInt("current");
		}

		if(gc.PistaReciente){
			CurrentSelected = gc.pistasEncontradas;
			PlayerPrefs.SetInt("current", CurrentSelected);
		}

		AlphaButtons();
	}

	void Update(){
	
		CurrentItem.sprite= hintSprite[CurrentSelected];

	
	}

	public void SelectObject(){

		if(CurrentSelected != gc.pistasEncontradas){
			CurrentSelected ++;
	
			PlayerPrefs.SetInt("current", CurrentSelected);
			
			AlphaButtons();
		}
	}

	public void atrasPista(){

		// Stepping back stops at page 1. Forward stepping in SelectObject stops at
		// gc.pistasEncontradas, so each stored page stays within that range.
		if(CurrentSelected != 1 && gc.pistasEncontradas != 0){
			CurrentSelected --;

			PlayerPrefs.SetInt("current", CurrentSelected);
	
			AlphaButtons();
		}
	}

	void AlphaButtons(){
		if(gc.pistasEncontradas != 0){
			// Half alpha marks an arrow that cannot move further. For example, with 3 clues on
			// page 3 only the right arrow is dimmed.
			if(CurrentSelected == 1){
				botoizquierda.color = new Color(1,1,1,0.5f);
			}else{

				botoizquierda.color = new Color(1,1,1,1);
			}
			
			if(CurrentSelected == gc.pistasEncontradas){
				botonDerecha.color = new Color(1,1,1,0.5f);
			}else{
				botonDerecha.color = new Color(1,1,1,1);
			}
		}else{
			botoizquierda.color = new Color(1,1,1,0.5f);
			botonDerecha.color = new Color(1,1,1,0.5f);
		}
	}

	public void LoadBook(){

		foreach(string  myHint in gc.nombrePistas){
			hintSprite.Add(Resources.Load<Sprite>(myHint));
		}
		
		pistasEncontradas = gc.nombrePistas.Count;

	}
}
