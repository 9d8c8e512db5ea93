/*
 * Runs a padlocked chest that opens when the player uses one specific inventory key on it. Once it
 * is open, the chest's contents appear and two items inside can be collected. Awake caches the
 * game state, inventory, hint text and fader. Start and each change of the lock call Alphas, which
 * redraws the padlock, door, clue and both items from the flags saved in GameController.
 * AbrirCofre consumes the key, and each Coger method moves one item into the inventory once the
 * chest is open.
 */
using UnityEngine;
using I2.Loc;

    public class ControlCofree : MonoBehaviour
    {
        private TextController hintController;
        private GameController gc;
        InventoryController iv;
        Transition transition;
        public tk2dSprite puerta;
        public tk2dSprite pista;
        public tk2dSprite puntalanza;
        public tk2dSprite piezadibujo;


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
        void AbrirCofre()
        {
            // The selected item is read before activateHighLight is checked, so CurrentSelected
            // must index an existing item whenever this runs. There are three cases: the key is
            // highlighted, another item is highlighted, or nothing is highlighted. None of them
            // applies once Llavecofreusada is set.
            if (iv.items[iv.CurrentSelected].name == "llave_interior_cabana_inventario" && iv.activateHighLight && !gc.Llavecofreusada)
            {
                // Using the key removes it from the inventory. The found count drops, the entry is
                // deleted and the selection is set to the new count. Then both the game flags and
                // the inventory are saved, so the key stays gone after a reload.
                iv.itemsEncontrados--;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.GetComponent<Renderer>().enabled = false;
                gc.Llavecofreusada = true;
                Alphas();
                gc.SaveGameStatus();
                iv.SaveInventory();
                GetComponent<AudioSource>().Play();

            }
            else if (iv.items[iv.CurrentSelected].name != "llave_interior_cabana_inventario" && iv.activateHighLight && !gc.Llavecofreusada)
            {
                // Random.Range with int bounds excludes the upper bound, so h is 0, 1 or 2 and
                // exactly one of the three refusal hints is shown.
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
                // Clears the highlight and hides its glow. Later clicks fall into the no-highlight
                // case until an item is highlighted again.
                iv.activateHighLight = false;
                iv.Resplandor.GetComponent<Renderer>().enabled = false;


            }
            else if (!gc.Llavecofreusada)
            {
                hintController.ShowHints(LocalizationManager.GetTermTranslation("abrircofre"));
            }

        }
        void Alphas()
        {
            // With the chest open, an item that was already taken stays transparent. With the
            // chest closed, everything inside is hidden whatever the pickup flags say.
            if (gc.Llavecofreusada)
            {

                GetComponent<tk2dSprite>().SetSprite("candado_abierto");
                pista.color = Color.white;
                puerta.color = Color.white;
                if (gc.PuntaLanza)
                {
                    puntalanza.color = Color.clear;
                }
                else
                {
                    puntalanza.color = Color.white;
                }
                if (gc.PiezaDibujo)
                {
                    piezadibujo.color = Color.clear;
                }
                else
                {
                    piezadibujo.color = Color.white;
                }
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("candado_cerrado");
                pista.color = Color.clear;
                puerta.color = Color.clear;
                puntalanza.color = Color.clear;
                piezadibujo.color = Color.clear;

            }
        }
        void CogerPuntalanza()
        {
            // The chest must be open, so an item behind the closed lid cannot be collected. The
            // flag stops the same item from being collected twice.
            if (!gc.PuntaLanza && gc.Llavecofreusada)
            {
                iv.AddItems(puntalanza.gameObject);
                puntalanza.GetComponent<AudioSource>().Play();
                puntalanza.color = Color.clear;
                gc.PuntaLanza = true;
                gc.SaveGameStatus();
            }
        }
        void CogerPiezaDibujo()
        {
            // Works the same way as CogerPuntalanza, using the drawing piece and its own flag.
            if (!gc.PiezaDibujo && gc.Llavecofreusada)
            {
                iv.AddItems(piezadibujo.gameObject);
                piezadibujo.GetComponent<AudioSource>().Play();
                piezadibujo.color = Color.clear;
                gc.PiezaDibujo = true;
                gc.SaveGameStatus();
            }
        }
    }
