/*
 * Handles a tap on a locked object such as a door. The object opens only when the highlighted
 * inventory item's sprite name equals Clave, and opening consumes that item. Once the object is
 * open, a further tap sets the Transition's target scene and starts its fade, which loads that
 * scene. A wrong highlighted item gives a random hint, and a tap with nothing highlighted shows
 * TextoCosasCerradas and plays the locked sound.
 */
using UnityEngine;
using I2.Loc;

[RequireComponent(typeof(AudioSource))]
public class OpenDoorController : MonoBehaviour 
{
    /// <summary>
    /// Needs at least two clips: index 0 plays on opening and index 1 on a locked tap.
    /// </summary>
    public AudioClip [] audios = new AudioClip[0];
	public string Clave ;
	private TextController HintController;
	public bool puertaAbierta;
	private InventoryController iv;
	private Transition tr;
	public string scene;
	public string TextoCosasCerradas;
    public tk2dSprite puerta;
    public bool SoyUnapuerta;
	private GameController gc;


	void Awake()
	{
		if(HintController == null)
		{
			HintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		iv = InventoryController._instance;
		if(tr == null)
		{
			tr = GameObject.FindGameObjectWithTag("Fader").GetComponent <Transition>();
		}

		if (gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}

	void Start()
	{
        LoadStatusScene();

        AlphaPuertas();
	}

	public void FuncionAbrir(tk2dUIItem source)
	{
		// Clave is compared with the sprite's asset name, not with the name of the object that was
		// picked up.
		if (iv.items[iv.CurrentSelected].name == Clave && iv.activateHighLight && !puertaAbierta)
        {
            // Removing the item shrinks the list, so the selection moves to index
            // itemsEncontrados. Example: three entries with counter 2 become two entries with
            // counter 1 and selection 1.
            iv.itemsEncontrados--;
			iv.items.RemoveAt(iv.CurrentSelected);			  
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            puertaAbierta = true;

            if (SoyUnapuerta)
            {
                AlphaPuertas();
            }

            SaveStatus(source.gameObject.name);

            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
        }
        else if (iv.items[iv.CurrentSelected].name != Clave && iv.activateHighLight && !puertaAbierta)
        {
            // The integer Random.Range excludes its upper bound, so the result is 0, 1 or 2 and
            // picks one of three messages.
            int numerito = Random.Range(0, 3);
            if(numerito == 0)
            {
                HintController.ShowHints( "Objeto erroneo prueba con otro");
            }
            else if(numerito == 1)
            {
                HintController.ShowHints("Este objeto no sirve");
            }
            else if (numerito == 2)
            {
                HintController.ShowHints("¿Quizas si tuviera otro objeto?");
            }
        }
        else if (puertaAbierta)
        {
            // Transition's Update sees fadedNow, fades the screen to black and then loads scene.
            tr.sceneToChange = scene;
            tr.fadedNow = true;
        }
        else
        {
            HintController.ShowHints(TextoCosasCerradas);

            GetComponent<AudioSource>().clip = audios[1];
            GetComponent<AudioSource>().Play();
        }
	}

    /// <summary>
    /// White shows the door sprite and clear hides it. This runs in Start and again after opening
    /// when SoyUnapuerta is set.
    /// </summary>
    public void AlphaPuertas()
    {
        if (puertaAbierta)
        {
            puerta.color = Color.white;
        }
        else
        {
            puerta.color = Color.clear;
        }
    }

    void LoadStatusScene()
    {
        if (Application.loadedLevelName == "PuertaEntradaCasa")
        {
        }

    }

    void SaveStatus(string name)
    {
        if (name == "PuertaEntradaCasa")
        {
        }
    }
}
