/*
 * Shows a collectible that can be picked up only while the scene's dark state is on and the fire
 * piece has not been taken yet. Awake looks up the shared game state and the inventory. Start sets
 * the sprite's visibility from the saved flags. Piezafuego moves the object into the inventory and
 * records the pickup.
 */
using UnityEngine;

    public class Cogerelemento : MonoBehaviour
    {
        private TextController hintController;
        private GameController gc;
        InventoryController iv;
        Transition transition;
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
        /// <summary>
        /// The sprite is visible (white) only when SystemDark is true and PiezaFuego is false.
        /// Every other combination makes it fully transparent.
        /// </summary>
        void Alphas()
        {
            if (!gc.SystemDark)
            {
                GetComponent<tk2dSprite>().color = Color.clear;
            }
            else if (gc.PiezaFuego)
            {
                GetComponent<tk2dSprite>().color = Color.clear;
            }
            else
            {
                GetComponent<tk2dSprite>().color = Color.white;
            }
        }
        void Piezafuego()
        {
            // This is the same condition as the visible case in Alphas, so a hidden sprite cannot
            // be picked up. Setting PiezaFuego also blocks a second pickup.
            if (!gc.PiezaFuego && gc.SystemDark)
            {
                // The item is added to the inventory, which AddItems saves, before the flag is
                // saved.
                iv.AddItems(gameObject);
                GetComponent<AudioSource>().Play();
                GetComponent<tk2dSprite>().color = Color.clear;
                gc.PiezaFuego = true;
                gc.SaveGameStatus();
            }
        }
    }
