/*
 * Runs a four-sword rotation puzzle. Each button press turns one sword 45 degrees and bumps its
 * counter, and a lock blocks presses until the turn ends. A check after each press compares the
 * counters with the solution. Solving sets PuzleTemplo2, saves and raises the door. Start
 * reapplies the solved layout on later loads, and Entrar changes scene only once the flag is set.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Controlespadas : MonoBehaviour
{


    private TextController hintController;
    private GameController gc;
    private InventoryController iv;
    private Transition transition;

    public GameObject espada1;
    public GameObject espada2;
    public GameObject espada3;
    public GameObject espada4;

    /// <summary>
    /// Step counts per sword, held in 0..7 by the modulo; these counters, not the transform angles,
    /// decide the solution.
    /// </summary>
    public int e1;
    public int e2;
    public int e3;
    public int e4;
    public GameObject puerta;

    bool gotemplo;
    /// <summary>
    /// Press lock: set when a press is accepted and cleared by reset when the 0.4 second turn tween
    /// completes.
    /// </summary>
    public bool puedo;

    private void Awake()
    {
        iv = InventoryController._instance;
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (hintController == null)
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (transition == null)
            transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
    }

	// Use this for initialization
	void Start () {
        Alphas();
    }

    void ControlPuzle(tk2dUIItem source) {
		if (!gc.PuzleTemplo2 && !puedo){
            puedo = true;
			GetComponent<AudioSource>().Play();
            if (source.name == "Boton1"){
                // The target is the current Z angle plus 45, and RotateMode.Fast takes the short
                // way, so from 315 the sword turns 45 degrees on to 360.
                float n = espada1.transform.rotation.eulerAngles.z + 45;
                espada1.transform.DORotate(new Vector3(0,0,n),0.4f,RotateMode.Fast).SetEase(Ease.Linear).OnComplete(reset);
                e1 = (e1 + 1) % 8;
            }
            if (source.name == "Boton2")
            {
                float n = espada2.transform.rotation.eulerAngles.z + 45;
                espada2.transform.DORotate(new Vector3(0, 0, n), 0.4f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(reset);
                e2 = (e2 + 1) % 8;
            }
            if (source.name == "Boton3")
            {
                float n = espada3.transform.rotation.eulerAngles.z + 45;
                espada3.transform.DORotate(new Vector3(0, 0, n), 0.4f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(reset);
                e3 = (e3 + 1) % 8;
            }
            if (source.name == "Boton4")
            {
                float n = espada4.transform.rotation.eulerAngles.z + 45;
                espada4.transform.DORotate(new Vector3(0, 0, n), 0.4f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete(reset);
                e4 = (e4 + 1) % 8;
            }
            StartCoroutine(CheckSolution());
		}
	}

    void reset()
    {
        puedo = false;
    }

    IEnumerator CheckSolution(){
        // The solution needs e1 = 7, e2 = 0, e3 = 1 and e4 = 2 at once.
        yield return new WaitForEndOfFrame();
        if(e1 == 7 && e2 == 0 && e3 == 1 && e4 == 2){
            gc.PuzleTemplo2 = true;
            gc.SaveGameStatus();
            // The door slides to Y 484 over 5 seconds, the same height Alphas uses for an already
            // solved puzzle.
            puerta.transform.DOMoveY(484, 5).OnComplete(Gotemplo);

        }
    }
    void Gotemplo()
    {
        gotemplo = true;
    }
    void Entrar(){
		if (gc.PuzleTemplo2){
			transition.sceneToChange = "Escena17";
			transition.fadedNow = true;		
		}else{
			hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("bloqueada"));
		}
	}

    void Alphas(){
		if (gc.PuzleTemplo2){
            gotemplo = true;
            puerta.transform.position = new Vector3(54.6f,484,0);
            // These angles are the solved counts times 45: 7×45 = 315, 0, 1×45 = 45 and 2×45 = 90.
            // The counters themselves are not restored.
            espada1.transform.eulerAngles = new Vector3(0,0,315);
            espada2.transform.eulerAngles = new Vector3(0,0,0);
            espada3.transform.eulerAngles = new Vector3(0,0,45);
            espada4.transform.eulerAngles = new Vector3(0,0,90);
        }
    }
}
