/*
 * Screen fader built on a full-screen GUITexture. On scene start it fades from its color to clear
 * and then disables itself. When fadedNow is set, for example by OpenDoorController, it fades to
 * black and loads sceneToChange.
 */
using UnityEngine;

public class Transition : MonoBehaviour 
{    
    public string sceneToChange;
    public float fadeSpeed = 1.5f;      
    public bool sceneStarting = true;
	public bool fadedNow = true;
	public bool faded;



    void Awake ()
    {
		// The extra 30 pixels in each dimension make the texture overhang the screen edges.
		GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width +30, Screen.height+30);
    }


    void Update()
    {
       
        if (sceneStarting)
            StartScene();

		if (fadedNow)
			EndScene();
	}

    void FadeToClear ()
    {
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack ()
    {
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.black, fadeSpeed * Time.deltaTime);
    }

	void StartScene ()
    {
	    FadeToClear ();
		

        if(GetComponent<GUITexture>().color.a <= .15f)
		{
			GetComponent<GUITexture>().color = Color.clear;
			GetComponent<GUITexture>().enabled = false;
		    sceneStarting = false;
			

		}
        // A fadedNow set during the fade-in is cleared here, so a scene change can only start
        // after the screen is clear.
        if(sceneStarting == true)
		{
			fadedNow = false;
			faded = false;
		}
       
    }
	public void EndScene ()
    {
		GetComponent<GUITexture>().enabled = true;
        FadeToBlack ();
        // The load starts at 0.75 alpha, before the screen is fully black.
        if(GetComponent<GUITexture>().color.a >= .75f)
		{

			Application.LoadLevel (sceneToChange);
		}
	}
}
