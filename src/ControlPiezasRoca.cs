/*
 * Handles a rock with two holes that must both be struck while a spear-tip inventory item is
 * highlighted. Each hole's filled state and the running count are stored through ES2 under "h1",
 * "h2" and "huecos", apart from GameController. Alphas reloads them at start and shows the holes
 * already filled. UsarPala marks one hole per click. When the count reaches two, it consumes the
 * item and sets PuntaLanzaUsada.
 */
using UnityEngine;
using I2.Loc;

    public class ControlPiezasRoca : MonoBehaviour
    {
        private TextController hintController;
        private GameController gc;
        InventoryController iv;
        Transition transition;
        public tk2dSprite hueco1;
        public tk2dSprite hueco2;
        /// <summary>
        /// Number of filled holes, from 0 to 2. It is raised only when h1 or h2 changes from false
        /// to true.
        /// </summary>
        public int huecos;
        public bool h1;
        public bool h2;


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
            Alphas();
        }
        void UsarPala(tk2dUIItem source)
        {
            if (iv.items[iv.CurrentSelected].name == "Punta_lanza_inventario" && iv.activateHighLight && !gc.PuntaLanzaUsada)
            {
                // The clicked sprite is made visible before its name is checked; the name then
                // picks which flag to set.
                source.GetComponent<tk2dSprite>().color = Color.white;
                if (source.name == "Hueco1")
                {
                    // Guarding on the flag stops repeat clicks on the same hole from counting
                    // twice. For example, clicking Hueco1, Hueco1, then Hueco2 gives huecos 1, 1,
                    // 2.
                    if (!h1)
                    {
                        huecos++;
                        ES2.Save(huecos, "huecos");
                        GetComponent<AudioSource>().Play();
                    }
                    h1 = true;
                    ES2.Save(h1, "h1");
                }
                else if (source.name == "Hueco2")
                {
                    if (!h2)
                    {
                        huecos++;
                        ES2.Save(huecos, "huecos");
                        GetComponent<AudioSource>().Play();
                    }

                    h2 = true;
                    ES2.Save(h2, "h2");
                }


                // Reaching two holes consumes the item the same way the other puzzles do. It also
                // disables both colliders so the holes no longer take clicks.
                if (huecos == 2)
                {
                    iv.itemsEncontrados--;
                    iv.items.RemoveAt(iv.CurrentSelected);
                    iv.CurrentSelected = iv.itemsEncontrados;
                    iv.activateHighLight = false;
                    iv.Resplandor.GetComponent<Renderer>().enabled = false;
                    gc.PuntaLanzaUsada = true;
                    gc.SaveGameStatus();
                    iv.SaveInventory();
                    hueco1.GetComponent<CircleCollider2D>().enabled = false;
                    hueco2.GetComponent<CircleCollider2D>().enabled = false;
                }
            }
            else if (iv.items[iv.CurrentSelected].name != "Punta_lanza_inventario" && iv.activateHighLight && !gc.PuntaLanzaUsada)
            {
                // Wrong item highlighted: shows one of three refusal hints at random (h is 0, 1 or
                // 2) and drops the highlight.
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
            else if (!gc.PuntaLanzaUsada)
            {
                // Nothing is highlighted and the holes are not finished, so the "picar" hint is
                // shown.
                hintController.ShowHints(LocalizationManager.GetTermTranslation("picar"));
            }
        }
        void Alphas()
        {
            // Saved values replace the inspector defaults only when their keys exist. With no
            // save, h1, h2 and huecos keep their serialized values.
            if (ES2.Exists ("h1")) {
				h1 = ES2.Load<bool> ("h1");
			}
			if (ES2.Exists ("h2")) {
				h2 = ES2.Load<bool> ("h2");
			}
			if (ES2.Exists ("huecos")) {
				huecos = ES2.Load<int> ("huecos");
			}
            // A filled hole is shown and its collider disabled so it cannot be clicked again. An
            // unfilled hole is only hidden and stays clickable.
            if (h1)
            {
                hueco1.GetComponent<CircleCollider2D>().enabled = false;
                hueco1.color = Color.white;
            }
            else
            {
                hueco1.color = Color.clear;
            }
            if (h2)
            {
                hueco2.GetComponent<CircleCollider2D>().enabled = false;
                hueco2.color = Color.white;
            }
            else
            {
                hueco2.color = Color.clear;
            }
        }
    }
