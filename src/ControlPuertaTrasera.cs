/*
 * Controls a lever and a temple door. Using the lever item once installs the lever, and later taps
 * toggle the door open and shut. The PalancaUsada and PuertaJugarreta flags live in GameController
 * and are saved on every change. Alphas rebuilds the lever sprite and the door position from these
 * flags at Start. Entrar leaves for the interior scene only while the door is open.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class ControlPuertaTrasera : MonoBehaviour {
private TextController hintController;
private GameController gc;
private InventoryController iv;
private Transition transition;
public tk2dSprite palancaGrafico;
public tk2dSprite puertatemplo;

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

void Start () {
	Alphas ();
}

void PonerMedallon()
{
	if (iv.items[iv.CurrentSelected].name == "palanca_entrada_templo_inventario" && iv.activateHighLight && gc.PalancaUsada == false) {
			iv.itemsEncontrados--;
			iv.items.RemoveAt(iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.PalancaUsada = true;
			Alphas ();
			gc.SaveGameStatus();
			iv.SaveInventory();
			GetComponent<AudioSource>().Play();	
		}
		else if (iv.items[iv.CurrentSelected].name != "palanca_entrada_templo_inventario" && iv.activateHighLight && gc.PalancaUsada == false)  {
			// Integer Random.Range(0,3) gives 0, 1 or 2, which picks one of three hints.
			int x = Random.Range(0,3);
			if (x == 0){
				hintController.ShowHints(LocalizationManager.GetTermTranslation ("rnd1"));
			}
			else if(x == 1)
			{
				hintController.ShowHints(LocalizationManager.GetTermTranslation ("rn2"));
			}
			else if(x == 2)
			{
				hintController.ShowHints(LocalizationManager.GetTermTranslation ("rnd3"));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		}
		else if (gc.PalancaUsada == false)  {
			hintController.ShowHints(LocalizationManager.GetTermTranslation ("faltapalanca"));
		}
		else if (gc.PalancaUsada == true)
		{
			// Each tap flips the flag and saves it before the tween starts, so the stored state is
			// already the target even while the door is still moving.
			gc.PuertaJugarreta = !gc.PuertaJugarreta;
			GetComponent<AudioSource>().Play();	
			gc.SaveGameStatus();
			if(gc.PuertaJugarreta)
			{
				palancaGrafico.SetSprite("palanca_abierta");
				abrir();
			}
			else
			{
				palancaGrafico.SetSprite("palanca_cerrada");
				Cerrar();
			}
		}
	
}

void abrir(){
	// Tweens the door up to Y 492.9 over 2 seconds without snapping; Alphas uses the same Y for an
	// open door.
	puertatemplo.transform.DOMoveY(492.9f,2,false);
}

void Cerrar(){
	puertatemplo.transform.DOMoveY(63.5f,2,false);
}

void Alphas()
{
	if (gc.PalancaUsada) 
	{
		palancaGrafico.color = Color.white;
	}
	else {
		palancaGrafico.color = Color.clear;
	}

	if (gc.PuertaJugarreta) {
		// Snaps the door straight to the tween end points, so a loaded scene shows the door at
		// rest with no animation.
		puertatemplo.transform.position = new Vector3(35.5f,492.9f,0);
	} else {
		puertatemplo.transform.position = new Vector3(35.5f,63.5f,0);
	}
	
	if(gc.PuertaJugarreta)
			{
				palancaGrafico.SetSprite("palanca_abierta");
			}
			else
			{
				palancaGrafico.SetSprite("palanca_cerrada");
			}
}

void Entrar()
{
	if(gc.PuertaJugarreta)
	{
		transition.sceneToChange = "interiorjugarreta";
		transition.fadedNow = true;
	}
}
}
