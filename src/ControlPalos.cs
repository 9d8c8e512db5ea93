/*
 * Runs a four-stick puzzle. Each click on a stick named Palo1 to Palo4 steps its counter through 0
 * to 3 and back and moves the stick to the matching height, then CheckSolution compares all four
 * counters with the target 0, 2, 1, 2. On a match it sets PuzleTubos, saves, and after one second
 * fades to Habtemplo2izq. Once PuzleTubos is set, clicks are ignored and Start's Alphas places the
 * sticks straight into the solved layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControlPalos : MonoBehaviour {
    private GameController gc; 
    /// <summary>
    /// Current step of each stick, 0 to 3. The values must start inside that range for the bounce
    /// logic and the position table to line up.
    /// </summary>
    public int p1, p2, p3, p4;
    public GameObject palo1, palo2, palo3, palo4;
    /// <summary>
    /// Direction of each stick's next step: true moves the counter up, false moves it down.
    /// </summary>
    public bool positive1 = true, positive2 = true, positive3 = true, positive4 = true;
    private Transition transition;

    void Start()
    {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();

        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();

        Alphas();
    }

    /// <summary>
    /// The four blocks differ only in the stick and its x coordinate (-463, -157.1, 135.9, 412). In
    /// every block the y for steps 0 to 3 is 25, -152, -338 and -553.
    /// </summary>
    void ControlPuzle(tk2dUIItem source)
    {
        if (gc.PuzleTubos == false)
        {
            GetComponent<AudioSource>().Play();
            // selecion de cada imagen cambiar o volver al estado inicial
            if (source.name == "Palo1")
            {
                // Ping-pong stepping: from 0, clicks give 1, 2, 3, where the direction flips, then
                // 2, 1, 0, where it flips back, so six clicks return a stick to the top.
                if (positive1 == true)
                {
                    p1++;
                }
                else
                {
                    p1--;
                }
                // The flip is checked after the step, so reaching an end reverses the next click
                // rather than this one.
                if (p1 == 0)
                {
                    positive1 = true;
                }
                else if (p1 == 3)
                {
                    positive1 = false;
                }
                if (p1 == 0)
                {
                    palo1.transform.position = new Vector3 (-463, 25, 0);
                }
                else if (p1 == 1)
                {
                    palo1.transform.position = new Vector3(-463, -152, 0);
                }
                else if (p1 == 2)
                {
                    palo1.transform.position = new Vector3(-463, -338, 0);
                }
                else if (p1 == 3)
                {
                    palo1.transform.position = new Vector3(-463, -553, 0);
                }

            }
            if (source.name == "Palo2")
            {
                if (positive2 == true)
                {
                    p2++;
                }
                else
                {
                    p2--;
                }
                if (p2 == 0)
                {
                    positive2 = true;
                }
                else if (p2 == 3)
                {
                    positive2 = false;
                }
                if (p2 == 0)
                {
                    palo2.transform.position = new Vector3(-157.1f, 25, 0);
                }
                else if (p2 == 1)
                {
                    palo2.transform.position = new Vector3(-157.1f, -152, 0);
                }
                else if (p2 == 2)
                {
                    palo2.transform.position = new Vector3(-157.1f, -338, 0);
                }
                else if (p2 == 3)
                {
                    palo2.transform.position = new Vector3(-157.1f, -553, 0);
                }
            }
            if (source.name == "Palo3")
            {
                if (positive3 == true)
                {
                    p3++;
                }
                else
                {
                    p3--;
                }
                if (p3 == 0)
                {
                    positive3 = true;
                }
                else if (p3 == 3)
                {
                    positive3 = false;
                }
                if (p3 == 0)
                {
                    palo3.transform.position = new Vector3(135.9f, 25, 0);
                }
                else if (p3 == 1)
                {
                    palo3.transform.position = new Vector3(135.9f, -152, 0);
                }
                else if (p3 == 2)
                {
                    palo3.transform.position = new Vector3(135.9f, -338, 0);
                }
                else if (p3 == 3)
                {
                    palo3.transform.position = new Vector3(135.9f, -553, 0);
                }
            }
            if (source.name == "Palo4")
            {
                if (positive4 == true)
                {
                    p4++;
                }
                else
                {
                    p4--;
                }
                if (p4 == 0)
                {
                    positive4 = true;
                }
                else if (p4 == 3)
                {
                    positive4 = false;
                }
                if (p4 == 0)
                {
                    palo4.transform.position = new Vector3(412, 25, 0);
                }
                else if (p4 == 1)
                {
                    palo4.transform.position = new Vector3(412, -152, 0);
                }
                else if (p4 == 2)
                {
                    palo4.transform.position = new Vector3(412, -338, 0);
                }
                else if (p4 == 3)
                {
                    palo4.transform.position = new Vector3(412, -553, 0);
                }
            }
            // Runs after every click while unsolved, including clicks on objects whose name
            // matches no stick.
            CheckSolution();
        }
    }
     /// <summary>
     /// Fires only on the exact set 0, 2, 1, 2. PuzleTubos is set and saved before the one-second
     /// delay, and since ControlPuzle checks that flag, later clicks cannot start a second
     /// coroutine.
     /// </summary>
     void CheckSolution() {
        if (p1 == 0 && p2 == 2 && p3 == 1 && p4 == 2) {
			gc.PuzleTubos = true;
			gc.SaveGameStatus();
             StartCoroutine( esperar ()) ;
        }
	
	}
	 /// <summary>
	 /// Delays the scene request by one second of scaled game time.
	 /// </summary>
	 IEnumerator esperar()
	{
		yield return new WaitForSeconds(1f);
		transition.sceneToChange = "Habtemplo2izq";
		transition.fadedNow = true;
	}
	/// <summary>
	/// Acts only when solved, placing the sticks at steps 0, 2, 1, 2 to match the solution; the
	/// counters themselves are not changed.
	/// </summary>
	void Alphas()
	{
		if(gc.PuzleTubos == true)
		{
            palo1.transform.position = new Vector3(-463, 25, 0);
            palo2.transform.position = new Vector3(-157.1f, -338, 0);
            palo3.transform.position = new Vector3(135.9f, -152, 0);
            palo4.transform.position = new Vector3(412, -338, 0);
		}
	}
}
