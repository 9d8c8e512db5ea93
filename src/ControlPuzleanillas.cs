/*
 * Runs a ring puzzle with three rotating pieces that becomes playable only after a ring piece from
 * the inventory is placed. Until then, clicks go to PonerAnilla, which consumes the item and sets
 * PiezaPuzleUsada. After that, each click turns one piece 20 degrees with a DOTween rotation and
 * advances its position counter. When the three counters match the solution, PuzleAnillas is saved
 * and the scene fades to "interiortemplopequeno".
 */
using UnityEngine;
using System.Collections;
using I2.Loc;
using DG.Tweening;

    public class ControlPuzleanillas : MonoBehaviour
    {
        private GameController gc;
        public GameObject pieza1;
        public GameObject pieza2;
        public GameObject pieza3;
        /// <summary>
        /// Position counters in steps of 20 degrees. Each step is taken modulo 18 (18 × 20 = 360),
        /// so a counter advanced from 0 to 17 stays in that range. Only ControlPuzle changes them.
        /// </summary>
        public int p1;
        public int p2;
        public int p3;
        InventoryController iv;
        private TextController hintController;
        /// <summary>
        /// Shared by all three pieces. It is cleared when a rotation starts and set again by move
        /// when the tween completes, so no click is accepted while any piece is turning.
        /// </summary>
        private bool canMove = true;
        Transition transition;

        void Start()
        {
            if (gc == null)
            {
                gc = GameObject.Find("GameController").GetComponent<GameController>();
            }
            if (transition == null)
            {
                transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
            }
            if (hintController == null)
            {
                hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
            }
            iv = InventoryController._instance;
            Alphas();
        }
        void ControlPuzle(tk2dUIItem source)
        {
            if (gc.PiezaPuzleUsada)
            {
                if (canMove && !gc.PuzleAnillas)
                {
                    GetComponent<AudioSource>().Play();
                    canMove = false;
                    // The target angle is the current z angle plus 20, so the piece turns one step
                    // from wherever it is now.
                    float a = source.transform.rotation.eulerAngles.z + 20;
                    source.transform.DORotate(new Vector3(0, 0, a), 0.4f).SetEase(Ease.Linear).OnComplete(move);
                    if (source.name == "Pieza1")
                    {
                        // The counter wraps: at 17 the next click gives (17 + 1) % 18 = 0, the
                        // starting position after a full turn.
                        p1 = (p1 + 1) % 18;
                    }
                    else if (source.name == "Pieza2")
                    {
                        p2 = (p2 + 1) % 18;
                    }
                    else if (source.name == "Pieza3")
                    {
                        p3 = (p3 + 1) % 18;
                    }
                    // The check starts at click time, not when the turn ends, using the counter
                    // already advanced above. A source with any other name still rotates but
                    // changes no counter.
                    StartCoroutine(checkSolution());
                }
            }
            else
            {
                PonerAnilla();
            }
        }
        void move()
        {
            canMove = true;
        }
        IEnumerator checkSolution()
        {
            // The solution positions are 14, 15 and 16, which is 280, 300 and 320 degrees of
            // turning from the start for the three pieces.
            if (p1 == 14 && p2 == 15 && p3 == 16)
            {
                gc.PuzleAnillas = true;
                gc.SaveGameStatus();
                yield return new WaitForSeconds(1f);
                transition.sceneToChange = "interiortemplopequeno";
                transition.fadedNow = true;
            }
        }
        void PonerAnilla()
        {
            // Uses the same three-way item check as the other inventory puzzles. The ring item is
            // placed; another highlighted item is refused with a random hint; with nothing
            // highlighted, the "faltaanilla" hint is shown.
            if (iv.items[iv.CurrentSelected].name == "pieza_puzle_tumba_inventario" && iv.activateHighLight && !gc.PiezaPuzleUsada)
            {
                iv.itemsEncontrados--;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.GetComponent<Renderer>().enabled = false;
                gc.PiezaPuzleUsada = true;
                Alphas();
                gc.SaveGameStatus();
                iv.SaveInventory();
                pieza3.GetComponent<AudioSource>().Play();
            }
            else if (iv.items[iv.CurrentSelected].name != "pieza_puzle_tumba_inventario" && iv.activateHighLight && !gc.PiezaPuzleUsada)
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
            else if (!gc.PiezaPuzleUsada)
            {
                hintController.ShowHints(LocalizationManager.GetTermTranslation("faltaanilla"));
            }
        }
        void Alphas()
        {
            // pieza3 stays hidden until the inventory item has been placed.
            if (gc.PiezaPuzleUsada)
            {

                pieza3.GetComponent<tk2dSprite>().color = Color.white;
            }
            else
            {
                pieza3.GetComponent<tk2dSprite>().color = Color.clear;
            }
        }
    }
