/*
 * Gates the item on this object behind the circle puzzle, whose result
 * GameController.PuzleCirculos holds. Until it is solved, Alphas hides both this sprite and
 * puertamuro, and IraPuzle fades to SubPuzleCirculos through the shared Transition. After it is
 * solved, puertamuro shows and the item stays visible until picked up.
 */
using UnityEngine;

public class CogerPalanca : MonoBehaviour {
	InventoryController iv;
	GameController gc;
	
	TextController hintController;
	
	public tk2dSprite puertamuro;
	
	Transition transition;
	
	// Use this for initialization
	void Start () {
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
		if(hintController == null)
		{
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		
		iv = InventoryController._instance;
		
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		Alphas();
	}
	
	void CogerPalanca2()
	{
		// Both checks are needed: before the puzzle the item is invisible, and after pickup it
		// must not be added again.
		if(!gc.Palanca && gc.PuzleCirculos){
			iv.AddItems(gameObject);
			GetComponent<AudioSource>().Play();
			GetComponent<tk2dSprite>().color = Color.clear;
			gc.Palanca = true;
			gc.SaveGameStatus();
		}
	}
	
	void IraPuzle()
	{
		if(!gc.PuzleCirculos)
		{
			transition.sceneToChange = "SubPuzleCirculos";
			transition.fadedNow = true;
		}
	}
	
	void Alphas()
	{
		if(gc.PuzleCirculos)
		{
			puertamuro.color = Color.white;
			
			if(gc.Palanca)
			{
				GetComponent<tk2dSprite>().color = Color.clear;
			}else
			{
				GetComponent<tk2dSprite>().color = Color.white;
			}
		}else
		{
			GetComponent<tk2dSprite>().color = Color.clear;
			puertamuro.color = Color.clear;
		}
	}
}
