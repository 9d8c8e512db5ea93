/*
 * Runs a three-face puzzle. Each Cara method advances one counter through 0..3, shows the matching
 * sprite and checks for the values 0, 3 and 2. Solving sets PuzleCaras and saves, then after one
 * second fades to InteriorTemploIZQ; once the flag is set, presses change nothing.
 */
using UnityEngine;
using System.Collections;

public class puzleCaras : MonoBehaviour {
	public int cara1;
	public int cara2;
	public int cara3;
	public tk2dSprite c1;
    public tk2dSprite c2;
    public tk2dSprite c3;

	private GameController gc;
	private Transition transition;
	void Awake(){
		if(gc == null)
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		if(transition == null)
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
	}

	void Cara1(){
		if (!gc.PuzleCaras){
			// The modulo wraps the count, so from 3 one press gives (3 + 1) % 4 = 0 and the cara_1
			// sprite.
			cara1 = (cara1 + 1)% 4;
			if(cara1 == 0)
				c1.SetSprite ("cara_1");
			else if(cara1 == 1)
				c1.SetSprite ("cara_2");
			else if(cara1 == 2)
				c1.SetSprite ("cara_3");
			else if(cara1 == 3)
				c1.SetSprite ("cara_4");
			CheckSolution ();
		}
	}
    void Cara2()
    {
        if (!gc.PuzleCaras)
        {
            cara2 = (cara2 + 1) % 4;
            if (cara2 == 0)
                c2.SetSprite("cara_1_2");
            else if (cara2 == 1)
                c2.SetSprite("cara_2_2");
            else if (cara2 == 2)
                c2.SetSprite("cara_3_2");
            else if (cara2 == 3)
                c2.SetSprite("cara_4_2");
            CheckSolution();
        }
    }
    void Cara3()
    {
        if (!gc.PuzleCaras)
        {
            cara3 = (cara3 + 1) % 4;
            if (cara3 == 0)
                c3.SetSprite("cara_1_3");
            else if (cara3 == 1)
                c3.SetSprite("cara_2_3");
            else if (cara3 == 2)
                c3.SetSprite("cara_3_3");
            else if (cara3 == 3)
                c3.SetSprite("cara_4_3");
            CheckSolution();
        }
    }

    void CheckSolution(){
		// The flag check keeps a second solve from starting another save and scene change.
		if (cara1 == 0 && cara2 == 3 && cara3 == 2 && !gc.PuzleCaras){
			gc.PuzleCaras = true;
            gc.SaveGameStatus();
			StartCoroutine(esperar());
		}
	}

	IEnumerator esperar(){
		// The scene change starts one second after the solve, with the solved faces still on
		// screen.
		yield return new WaitForSeconds (1);
		transition.sceneToChange = "InteriorTemploIZQ";
		transition.fadedNow = true;
	}
}
