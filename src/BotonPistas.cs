/*
 * Loads the "pistas" scene when GameController.ShakeNow is false.
 */
using UnityEngine;

public class BotonPistas : MonoBehaviour 
{
	void VerPistas()
	{
		GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
		if (!gc.ShakeNow)
		{
			Application.LoadLevel("pistas");
		}
	}
}
