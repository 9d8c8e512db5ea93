/*
 * Records that a guide has been seen and closes it. Close sets the GameController flag that
 * matches keyname, saves the game state, and calls GuiaController.CloseGuide.
 */
using UnityEngine;
using System.Collections;



public class CloseGuide : MonoBehaviour 
{
	#region Private Variables
	private GameController gc;
	#endregion

	#region Public Variables
	public string keyname;
	#endregion
	#region Unity Functions
	void Start()
	{
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
	}

	//marks the guide named by keyname as seen, saves and closes it.
	void Close()
	{
		// A keyname that matches none of these still saves and closes, but sets no flag.
		if(keyname == "Guide1")
		{
			gc.Guide1 = true;
		}

		else if(keyname == "Guide2")
		{
			gc.Guide2 = true;
		}
			
		else if(keyname == "Guide3")
		{
			gc.Guide3 = true;
		}
			
		else if(keyname == "Guide4")
		{
			// Guides 4 and 5 also clear ShakeNow. They save once before the flag is set, and the
			// shared save below writes again with the flag included.
			gc.ShakeNow = false;
			gc.SaveGameStatus();
			gc.Guide4 = true;
		}
			
		else if(keyname == "Guide5")
		{
			gc.ShakeNow = false;
			gc.SaveGameStatus();
			gc.Guide5 = true;
		}

		else if(keyname == "Guide6")
		{
			gc.Guide6 = true;
		}
		else if(keyname == "Guide7")
		{
			gc.Guide7 = true;
		}
		else if(keyname == "Guide8")
		{
			gc.Guide8 = true;
		}
		else if(keyname == "Guide9")
		{
			gc.Guide9 = true;
		}
		
		gc.SaveGameStatus ();
		GuiaController.CloseGuide ();
	}
	#endregion

	#region Coroutine
				/// <summary>
				/// Waits one second and then loads finalparteuno directly, without going through
				/// the fader.
				/// </summary>
				IEnumerator Change()
		{
				yield return new WaitForSeconds (1f);
				Application.LoadLevel ("finalparteuno");
		}
}
#endregion
