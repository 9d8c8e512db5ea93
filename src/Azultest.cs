/*
 * Tracks whether a correctly colored piece is inside this trigger. The object's own name picks
 * which of the four flags it drives, and only two piece names count for each color: entering sets
 * that flag and leaving clears it. puzlecirculos reads these flags after every rail turn.
 */
using UnityEngine;

public class Azultest : MonoBehaviour {
	
	public bool azul;
	public bool lila;
	public bool amarillo;
	public bool verde;
	
	
	void OnTriggerEnter (Collider other)
	{
		// Colliders with any other name leave the flag untouched, and a trigger whose name fits no
		// group never sets a flag.
		if(gameObject.name == "Azul1" || gameObject.name == "Azul2"){
			if(other.name == "p2" || other.name == "p4")
			{
				azul = true;
			}
		}
		
		if(gameObject.name == "lila1" || gameObject.name == "lila2"){
			if(other.name == "p6" || other.name == "p7")
			{
				lila = true;
			}
		}
		
		if(gameObject.name == "amarillo1" || gameObject.name == "amarillo2"){
			if(other.name == "p1" || other.name == "p8")
			{
				amarillo = true;
			}
		}
		
		if(gameObject.name == "verde1" || gameObject.name == "verde2"){
			if(other.name == "p5" || other.name == "p3")
			{
				verde = true;
			}
		}
		
		
	}
	
	/// <summary>
	/// With both matching pieces inside one trigger, the first to leave already clears the flag.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if(gameObject.name == "Azul1" || gameObject.name == "Azul2"){
			if(other.name == "p2" || other.name == "p4")
			{
				azul = false;
			}
		}
		
		if(gameObject.name == "lila1" || gameObject.name == "lila2"){
			if(other.name == "p6" || other.name == "p7")
			{
				lila = false;
			}
		}
		
		if(gameObject.name == "amarillo1" || gameObject.name == "amarillo2"){
			if(other.name == "p1" || other.name == "p8")
			{
				amarillo = false;
			}
		}
		
		if(gameObject.name == "verde1" || gameObject.name == "verde2"){
			if(other.name == "p5" || other.name == "p3")
			{
				verde = false;
			}
		}
		
	}
}
