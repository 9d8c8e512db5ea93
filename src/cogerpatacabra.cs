/*
 * Lets the player collect this object into the inventory once. The PataCabra flag in
 * GameController records the pickup and, through Alphas, keeps the sprite hidden afterwards.
 */
using UnityEngine;

    public class cogerpatacabra : MonoBehaviour
    {
        private InventoryController iv;
        private TextController hintController;
        private GameController gc;

        void Start()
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
            Alphas();
        }

        void CogerPatacabra()
        {
            // The flag check makes a second click do nothing. The flag is saved right after the
            // item is added, so both the item and the pickup are stored.
            if (!gc.PataCabra)
            {
                iv.AddItems(gameObject);
                GetComponent<AudioSource>().Play();
                GetComponent<tk2dSprite>().color = Color.clear;
                gc.PataCabra = true;
                gc.SaveGameStatus();
            }
        }
        void Alphas()
        {
            if (!gc.PataCabra)
            {
                GetComponent<tk2dSprite>().color = Color.white;
            }
            else
            {
                GetComponent<tk2dSprite>().color = Color.clear;
            }
        }
    }
