/*
 * Runs a four-knob rotation puzzle followed by placing a medallion. Each tap turns one knob a
 * quarter turn with DOTween and bumps its counter modulo 4. Input stays locked until the tween
 * ends, then the counters are checked against the solution. Solving it slides the two handles
 * apart and saves PuzleDedos. Afterwards the highlighted inventory item can be used here: the
 * right medallion saves MedallonCabanaUsado and fades back to pantallacabana, and other items give
 * a random hint.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ControlPuzle : MonoBehaviour {
	GameController gc;
	
	/// <summary>
	/// Cleared when a knob starts turning and set again by MoveNow, so only one knob turns at a
	/// time.
	/// </summary>
	public bool canUse = true;
	
	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject b4;
	
	public float speedRotation = 2;
	
	/// <summary>
	/// Quarter-turn counters for knobs b1 to b4, each kept in 0 to 3.
	/// </summary>
	public int p1;
	public int p2;
	public int p3;
	public int p4;	
	
	public GameObject tiradorIZQ;
	public GameObject tiradorDCHA;
	
	InventoryController iv;
	TextController hintController;
	public tk2dSprite medalloncabana;
	
	Transition transition;
	
	// Use this for initialization
	void Start () {
		gc = GameObject.Find("GameController").GetComponent<GameController>();
		
		iv = InventoryController._instance;
		
		if(hintController == null)
		{
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
		Alphas();
	}
	
	void Control(tk2dUIItem source)
	{
		// Once PuzleDedos is saved the knobs no longer react.
		if(canUse && !gc.PuzleDedos){
		GetComponent<AudioSource>().Play();
		if(source.name == "b1")
		{
			canUse = false;
			// The counter wraps. From 3, one more tap gives (3 + 1) % 4 = 0.
			p1 = (p1+1) % 4;
			// b1 and b3 turn by -90 degrees, and b2 and b4 by +90 degrees. The counters only track
			// the number of taps, not the direction.
			float rot = b1.transform.rotation.eulerAngles.z - 90;
			b1.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.InCirc).OnComplete(MoveNow);
		}
		if(source.name == "b2")
		{
			canUse = false;
			p2 = (p2+1) % 4;
			float rot = b2.transform.rotation.eulerAngles.z + 90;
			b2.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.InCirc).OnComplete(MoveNow);
		}
		if(source.name == "b3")
		{
			canUse = false;
			p3 = (p3+1) % 4;
			float rot = b3.transform.rotation.eulerAngles.z - 90;
			b3.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.InCirc).OnComplete(MoveNow);
		}
		if(source.name == "b4")
		{
			canUse = false;
			p4 = (p4+1) % 4;
			float rot = b4.transform.rotation.eulerAngles.z + 90;
			b4.transform.DORotate(new Vector3(0, 0, rot), speedRotation, RotateMode.Fast).SetEase(Ease.InCirc).OnComplete(MoveNow);
		}
	}
	}
	
	void MoveNow()
	{
		canUse = true;
		CheckSolution();
	}
	
	void CheckSolution()
	{
		// The solution is b1 turned twice, b2 zero or four times, b3 once and b4 three times, all
		// modulo 4.
		if(p1 == 2 && p2 == 0 && p3 == 1 && p4 == 3 && !gc.PuzleDedos)
		{
			tiradorIZQ.transform.DOMoveX(-850, 1).SetEase(Ease.OutBounce);
			tiradorDCHA.transform.DOMoveX(850, 1).SetEase(Ease.OutBounce);
			gc.PuzleDedos = true;
			gc.SaveGameStatus();
		}
	}
	
	void Alphas()
	{
		// Places the handles from the saved flag, so an already solved puzzle shows open without
		// replaying the animation.
		if(gc.PuzleDedos)
		{
			tiradorIZQ.transform.position = new Vector3(-850, 49, 0);
			tiradorDCHA.transform.position = new Vector3(850, 49, 0);
		}else
		{
			tiradorIZQ.transform.position = new Vector3(-467.7f, 49, 0);
			tiradorDCHA.transform.position = new Vector3(492.1f, 49, 0);
		}
		
		if(gc.MedallonCabanaUsado){
			medalloncabana.color = Color.white;
		}else
		{
			medalloncabana.color = Color.clear;
		}
		
		
	}
	
	void PonerMedallon()
	{
		StartCoroutine(PonerMedallon2());
	}
	
	IEnumerator PonerMedallon2()
	{
		// There are three cases. The medallion is highlighted, another item is highlighted, or
		// nothing is highlighted. Each one applies only after PuzleDedos and before the medallion
		// is used.
		if(iv.items[iv.CurrentSelected].name == "medallon_cabana_inventario" && iv.activateHighLight && !gc.MedallonCabanaUsado && gc.PuzleDedos){
			// The count drops before RemoveAt, so CurrentSelected lands on the last index of the
			// shortened list, as slot 0 holds no item.
			iv.itemsEncontrados--;
			iv.items.RemoveAt(iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.MedallonCabanaUsado = true;
			medalloncabana.GetComponent<AudioSource>().Play();
			Alphas();
			gc.SaveGameStatus();
			iv.SaveInventory();
			// A one-second pause lets the placement sound play before the fade to pantallacabana.
			yield return new WaitForSeconds(1f);
			transition.sceneToChange = "pantallacabana";
			transition.fadedNow = true;
		}else
		if(iv.items[iv.CurrentSelected].name != "medallon_cabana_inventario" && iv.activateHighLight && !gc.MedallonCabanaUsado && gc.PuzleDedos)
		{
			// Random.Range with integers excludes the upper bound, so rnd is 0, 1 or 2, one per
			// hint term.
			int rnd = Random.Range(0, 3);
			if(rnd == 0) hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("rnd1"));
			if(rnd == 1) hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("rn2"));
			if(rnd == 2) hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("rnd3"));
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		}else
		if(!gc.MedallonCabanaUsado && gc.PuzleDedos)
		{
			hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("faltamedallon"));
		}
	}
}
