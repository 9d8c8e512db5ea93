/*
 * Cerrar loads the scene whose build index is the GameController's controlScenes value.
 */
using UnityEngine;

public class CerrarPistas : MonoBehaviour {
	GameController gc;
	void Awake () {
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}
	
	void Cerrar()
	{
		Application.LoadLevel(gc.controlScenes);
	}
}
