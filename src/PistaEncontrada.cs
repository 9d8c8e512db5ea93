/*
 * Awards story clues through eleven cogerPista methods. Each is guarded by its own pistaN flag on
 * the GameController, and some also need a progress flag. On success a method plays a sound,
 * shakes the book button, appends the clue key to nombrePistas, increments pistasEncontradas,
 * marks the flag, sets PistaReciente, saves and starts an interstitial ad. The clue text is hidden
 * in Start. On a find it takes the inspector gradient colours and is then faded out by
 * AlphaTextos.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PistaEncontrada : MonoBehaviour {
    /// <summary>
    /// These references are looked up in Start by object name, so the scene needs objects named
    /// GameController, BotonLibro and TextPista.
    /// </summary>
    GameController gc;
    GameObject botonLibro;
    tk2dTextMesh texto;
    /// <summary>
    /// Maps fade progress from 0 to 1 to the alpha removed from the text: alpha = 1 - curve(timer /
    /// time).
    /// </summary>
    public AnimationCurve acAlpha;
    /// <summary>
    /// Fade length in seconds for AlphaTextos.
    /// </summary>
    public float time = 2;
    /// <summary>
    /// Gradient colours put on the clue text when a clue is found; their alpha is overwritten by
    /// the fade every frame.
    /// </summary>
    public Color topgradient;
    public Color bottomgradient;
    void Start () {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (botonLibro == null)
            botonLibro = GameObject.Find("BotonLibro");
        if (texto == null)
            texto = GameObject.Find("TextPista").GetComponent<tk2dTextMesh>();

        // Both gradient colours start fully transparent, so the clue text is invisible until a
        // clue is found.
        texto.color = Color.clear;
        texto.color2 = Color.clear;
    }

    void cogerPista(){
		// The flag makes the award one-shot, so nombrePistas and pistasEncontradas grow only on
		// the first call. The flag is set before SaveGameStatus, so the stored state has both the
		// flag and the new count.
		if (!gc.pista1) 
		{
			GetComponent<AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_interior_avion");
			gc.pistasEncontradas++;
			gc.pista1 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
			GoogleMobileAd.StartInterstitialAd ();
		}
    }
    void cogerPista2()
    {
        if (!gc.pista2)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("Pista_caras");
            gc.pistasEncontradas++;
            gc.pista2 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    void cogerPista3()
    {
        // This clue also needs PuzleCaras; until then a call does nothing and records nothing.
        if (!gc.pista3 && gc.PuzleCaras)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("pista_dedos");
            gc.pistasEncontradas++;
            gc.pista3 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    void cogerPista4()
    {
        // This clue also needs Llavecofreusada to be set.
        if (!gc.pista4 && gc.Llavecofreusada)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("pista_puzle_anillos");
            gc.pistasEncontradas++;
            gc.pista4 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    void cogerPista5()
    {
        // This clue also needs PuntaLanzaUsada to be set.
        if (!gc.pista5 && gc.PuntaLanzaUsada)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("pista_roca_coordenadas"); 
            gc.pistasEncontradas++;
            gc.pista5 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    void cogerPista6()
    {
        if (!gc.pista6)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("pista_puzle_escena_16");
            gc.pistasEncontradas++;
            gc.pista6 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    public void cogerPista7()
    {
        // Unlike the other gates, this one needs PuertaJugarreta to be false, so the clue can't be
        // collected once that flag is set.
        if (!gc.pista7 && !gc.PuertaJugarreta)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("Libro_pista_puzle_monedas_escena20");
            gc.pistasEncontradas++;
            gc.pista7 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    public void cogerPista8()
    {
        // This clue also needs PuzleOjos to be set.
        if (!gc.pista8 && gc.PuzleOjos)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("Pista_puzle_escena_19");
            gc.pistasEncontradas++;
            gc.pista8 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    public void cogerPista9()
    {
        if (!gc.pista9)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("pista_taanilkun");
            gc.pistasEncontradas++;
            gc.pista9 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }

    public void cogerPista10()
    {
        if (!gc.pista10)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("Pista_Mascaras");
            gc.pistasEncontradas++;
            gc.pista10 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    public void cogerPista11()
    {
        if (!gc.pista11)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2, new Vector3(0, 0, 13), 15, 40);
            gc.nombrePistas.Add("pista_manos");
            gc.pistasEncontradas++;
            gc.pista11 = true;
            texto.color = topgradient;
            texto.color2 = bottomgradient;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
            GoogleMobileAd.StartInterstitialAd();
        }
    }
    /// <summary>
    /// Fades only the alpha and keeps the gradient's RGB. Example with time 2 and a linear 0-to-1
    /// curve: at timer 0.5 the ratio is 0.25 and alpha becomes 0.75.
    /// </summary>
    IEnumerator AlphaTextos(){

		float timer = 0.0f;
		float evalAlpha = 0.0f;

		// timer advances by the frame delta after each write. The last alpha written is for the
		// last timer at or below time, so the curve's end value is reached only if a frame lands
		// exactly on time.
		while (timer <= time) {
			evalAlpha = 1 - acAlpha.Evaluate (timer / time);
			Color col = texto.color;
			Color col2 = texto.color2;
			col.a = evalAlpha;
			col2.a = evalAlpha;
			texto.color = col;
			texto.color2 = col2;

			timer += Time.deltaTime;

			// Yielding null spreads the fade over frames. If a second clue is found during a fade,
			// both coroutines write the alpha every frame.
			yield return null;
		}
		}
}
