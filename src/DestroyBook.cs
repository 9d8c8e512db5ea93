/*
 * close clears the GameController's PistaReciente flag, saves the game and destroys this object.
 */
using UnityEngine;

public class DestroyBook : MonoBehaviour {
	GameController gc;
	void OnEnable () {
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}
	
	void close()
	{
		gc.PistaReciente = false;
		gc.SaveGameStatus();
		Destroy(gameObject);
	}
}
