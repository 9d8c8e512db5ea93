/*
 * Fades this object's sprite toward clear while sceneStarting is set and toward black while
 * fadedNow is set, and Update drives both stages. Once the sprite is nearly black, the collider is
 * enabled and sceneStarting is set again, so the next frames fade back to clear.
 */
using UnityEngine;

public class TestFade : MonoBehaviour {

    public float fadeSpeed = 1.5f;      
    public bool sceneStarting = true;
	public bool fadedNow = true;
	public bool faded;
	public bool ahora;

        
    void Awake ()
    {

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
        // Each frame closes a fraction of the remaining gap. Example: at 60 fps, 1.5 × 0.0167 ≈
        // 0.025 closes 2.5% per frame.
        GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack ()
    {
        GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, Color.black, fadeSpeed * Time.deltaTime);
    }

    void StartScene ()
    {

        FadeToClear ();

        // Lerp only approaches clear, so below 0.15 alpha it snaps to clear.
        if(GetComponent<SpriteRenderer>().color.a <= .15f)
        {
            GetComponent<SpriteRenderer>().color = Color.clear;
            sceneStarting = false;
        }
		// While fading in, any fade-out request is cleared, so FadeOut only takes effect once the
		// sprite is clear.
		if (sceneStarting == true)
		{
			fadedNow = false;
			faded = false;
		}

	}

	public void EndScene ()
    {
		GetComponent<SpriteRenderer>().enabled = true;

		FadeToBlack ();


        if(GetComponent<SpriteRenderer>().color.a >= .99f)
		{
			GetComponent<BoxCollider2D>().enabled = true;


			FadeIn ();

		}
	}

    void FadeIn()
    {
		
		
		sceneStarting = true;
    }

	public void FadeOut()
	{
		fadedNow = true;
	}
}
