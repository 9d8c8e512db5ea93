/*
 * Handles a door that opens with the inventory item whose name equals clave. After that, the door
 * leads to the scene named by scene. FuncionAbrir chooses one of four outcomes from the selected
 * item, the highlight and the PuertaAvion flag. Alphas shows the door sprite only once PuertaAvion
 * is set.
 */
using UnityEngine;
using I2.Loc;

    public class puertaAvion : MonoBehaviour
    {

        private InventoryController iv;
        private TextController hintController;
        private GameController gc;
        private Transition tr;
        public string clave;
        public string scene;

        /// <summary>
        /// audios[0] plays when the door is opened and audios[1] when it is tried while locked, so
        /// at least two clips must be assigned.
        /// </summary>
        public AudioClip[] audios = new AudioClip[0];

        void Awake()
        {
            if (hintController == null)
            {
                hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
            }
            iv = InventoryController._instance;
            if (gc == null)
            {
                gc = GameObject.Find("GameController").GetComponent<GameController>();
            }
            if (tr == null)
            {
                tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
            }
        }
        void Start()
        {
            Alphas();
        }
        public void FuncionAbrir()
        {
            Debug.Log("Tocando");
            if (iv.items[iv.CurrentSelected].name == clave && iv.activateHighLight && !gc.PuertaAvion)
            {
                // Consumes the key item and saves the door flag before redrawing the door. The
                // inventory is saved last.
                iv.itemsEncontrados--;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.GetComponent<Renderer>().enabled = false;
                gc.PuertaAvion = true;
                gc.SaveGameStatus();
                Alphas();
                GetComponent<AudioSource>().clip = audios[0];
				GetComponent<AudioSource>().Play();
                iv.SaveInventory();
            }
            else if (iv.items[iv.CurrentSelected].name != clave && iv.activateHighLight && !gc.PuertaAvion)
            {
                // A different item is highlighted: shows one of three refusal hints at random (h
                // is 0, 1 or 2) and drops the highlight.
                int h = UnityEngine.Random.Range(0, 3);
                if (h == 0)
                {
                    hintController.ShowHints(LocalizationManager.GetTermTranslation("rnd1"));
                }
                else if (h == 1)
                {
                    hintController.ShowHints(LocalizationManager.GetTermTranslation("rn2"));
                }
                else if (h == 2)
                {
                    hintController.ShowHints(LocalizationManager.GetTermTranslation("rnd3"));
                }
                iv.activateHighLight = false;
                iv.Resplandor.GetComponent<Renderer>().enabled = false;
            }
            else if (gc.PuertaAvion)
            {
                tr.sceneToChange = scene;
                tr.fadedNow = true;
            }
            else
            {
				// Locked and nothing highlighted: shows the "puertaavion" hint and plays the
				// locked sound.
				hintController.ShowHints(LocalizationManager.GetTermTranslation("puertaavion"));
                GetComponent<AudioSource>().clip = audios[1];
				GetComponent<AudioSource>().Play();
			}
        }

        public void Alphas()
        {
            if (gc.PuertaAvion)
            {
                GetComponent<tk2dSprite>().color = Color.white;
            }
            else
            {
                GetComponent<tk2dSprite>().color = Color.clear;
            }
        }
    }
