/*
 * Controls a temple gate that opens once a belt item from the inventory is fitted. PonerCorrea
 * consumes the belt, shows it and starts AbrirPorton. AbrirPorton slides the gate up over 10.5
 * seconds while Update spins two bearing sprites. The opened state is kept both in
 * GameController.CorreaUsada and in the PlayerPrefs key "interpolate". Start reads the key and
 * snaps the gate open, and EntratTemplo lets the player in only when both are set.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;

    public class controltemplopequeno : MonoBehaviour
    {
        private TextController hintController;
        private GameController gc;
        InventoryController iv;
        Transition transition;
        public GameObject puerta;
        public GameObject rodamientoP;
        public GameObject rodamientoG;
        private bool rodar;
        /// <summary>
        /// Set to 1 once the belt has been fitted, otherwise 0. It is read from and written to the
        /// PlayerPrefs key "interpolate".
        /// </summary>
        private int interpolateComplete;

        void Awake()
        {
            iv = InventoryController._instance;
            if (gc == null)
            {
                gc = GameObject.Find("GameController").GetComponent<GameController>();
            }
            if (hintController == null)
            {
                hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
            }
            if (transition == null)
            {
                transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
            }
        }
        void Start()
        {
            // Read before alphapuerta, which places the gate from this value. AlphasCorrea also
            // sets it to 1 whenever CorreaUsada is already saved.
            if (PlayerPrefs.HasKey("interpolate"))
            {
                interpolateComplete = PlayerPrefs.GetInt("interpolate");
            }
            AlphasCorrea();
            alphapuerta();
        }
        void Update()
        {
            if (rodar)
            {
                // Both bearings turn 60 degrees per second toward negative z, scaled by
                // Time.deltaTime so the speed does not depend on frame rate.
                rodamientoG.transform.Rotate(new Vector3(0, 0, -60) * Time.deltaTime);
                rodamientoP.transform.Rotate(new Vector3(0, 0, -60) * Time.deltaTime);
            }
        }
        void PonerCorrea()
        {
            if (iv.items[iv.CurrentSelected].name == "Correa_polea_inventario" && iv.activateHighLight && !gc.CorreaUsada)
            {
                iv.itemsEncontrados--;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.GetComponent<Renderer>().enabled = false;
                gc.CorreaUsada = true;
                // AlphasCorrea runs first and sets interpolateComplete to 1. As a result,
                // EntratTemplo accepts entry as soon as the belt is fitted, even while the gate is
                // still rising.
                AlphasCorrea();
                AbrirPorton();
                gc.SaveGameStatus();
                iv.SaveInventory();
            }
            else if (iv.items[iv.CurrentSelected].name != "Correa_polea_inventario" && iv.activateHighLight && !gc.CorreaUsada)
            {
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
            else if (!gc.CorreaUsada)
            {
                hintController.ShowHints(LocalizationManager.GetTermTranslation("faltagoma"));
            }

        }
        [ContextMenu("AbrirPorton")]
        void AbrirPorton()
        {
            rodar = true;
            GetComponent<AudioSource>().Play();
            // Moves the gate's local Y to 470 at constant speed, and Norotate stops the bearings
            // when the tween ends. The ContextMenu attribute lets this run from the component's
            // menu in the Unity editor.
            puerta.transform.DOLocalMoveY(470, 10.5f).SetEase(Ease.Linear).OnComplete(Norotate);
        }
        void Norotate()
        {
            rodar = false;
        }
        [ContextMenu("Borrar Prefs")]
        void Borrarprefs()
        {
            // Removing the key makes the next Start leave interpolateComplete at 0. If CorreaUsada
            // is set, though, AlphasCorrea writes the key back.
            PlayerPrefs.DeleteKey("interpolate");
        }
        void AlphasCorrea()
        {
            if (gc.CorreaUsada)
            {
                GetComponent<tk2dSprite>().color = Color.white;
                interpolateComplete = 1;
                PlayerPrefs.SetInt("interpolate", interpolateComplete);
            }
            else
            {
                GetComponent<tk2dSprite>().color = Color.clear;
            }
        }
        void alphapuerta()
        {
            if (interpolateComplete == 1)
            {
                // Puts the gate straight at Y 470 with no tween, bearing spin or sound.
                puerta.transform.position = new Vector3(-3.934647f, 470f, 0);
            }
        }
        void EntratTemplo()
        {
            // Entry needs both the saved belt flag and the PlayerPrefs value. Otherwise the
            // "puertatemplopequeno" hint is shown.
            if (gc.CorreaUsada && interpolateComplete == 1)
            {
                transition.sceneToChange = "interiortemplopequeno";
                transition.fadedNow = true;
            }
            else
            {
				hintController.ShowHints(LocalizationManager.GetTermTranslation("puertatemplopequeno"));
			}
		}
    }
