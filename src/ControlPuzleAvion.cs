/*
 * Runs a six-wheel combination puzzle laid out as two rows of three wheels. Each wheel holds an
 * index from 0 to 7 that its own pair of buttons raises or lowers. The indices are saved to ES2
 * under their field names after every press and reloaded in Start, so a partly set puzzle survives
 * leaving the scene. After each press, UpdateText redraws all six wheels and CheckSolution
 * compares them with the solution. A match sets PuzleCordenadas, saves, and fades to the
 * "interioravion" scene after a short pause.
 */
using UnityEngine;
using System.Collections;

    public class ControlPuzleAvion : MonoBehaviour
    {
        private TextController hintController;
        private GameController gc;
        InventoryController iv;
        Transition transition;
        /// <summary>
        /// Wheel indices: s1 to s3 drive sup1 to sup3, and b1 to b3 drive baj1 to baj3. The buttons
        /// keep each one between 0 and 7 inclusive.
        /// </summary>
        public int s1;
        public int s2;
        public int s3;
        public int b1;
        public int b2;
        public int b3;
        /// <summary>
        /// UpdateText picks each wheel's sprite by name from its index.
        /// </summary>
        public tk2dSprite sup1;
        public tk2dSprite sup2;
        public tk2dSprite sup3;
        public tk2dSprite baj1;
        public tk2dSprite baj2;
        public tk2dSprite baj3;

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
            // Each key is read only if it exists, so a first visit keeps the inspector values.
            // UpdateText then draws whatever was loaded.
            if (ES2.Exists ("s1")) {
				s1 = ES2.Load<int> ("s1");
			}
			if (ES2.Exists ("s2")) {
				s2 = ES2.Load<int> ("s2");
			}
			if (ES2.Exists ("s3")) {
				s3 = ES2.Load<int> ("s3");
			}
			if (ES2.Exists ("b1")) {
				b1 = ES2.Load<int> ("b1");
			}
			if (ES2.Exists ("b2")) {
				b2 = ES2.Load<int> ("b2");
			}
			if (ES2.Exists ("b3")) {
				b3 = ES2.Load<int> ("b3");
			}
            UpdateText();
        }
        /// <summary>
        /// Receives the pressed tk2dUIItem. Only its GameObject name decides which wheel moves, so
        /// renaming a button in the scene changes its mapping.
        /// </summary>
        void BotonPulsado(tk2dUIItem source)
        {
            // Once PuzleCordenadas is set, the buttons no longer change any index, but the values
            // are still saved and redrawn below.
            if (!gc.PuzleCordenadas)
            {
                // Button names map to wheels as follows. "BasicButton 3"/"10" raise/lower s1,
                // "1"/"11" s2, "2"/"9" s3, "4"/"7" b1, "BasicButton"/"6" b2, and "5"/"8" b3.
                // Raising stops at 7 and lowering stops at 0, with no wrap, so raising s1 at 7
                // leaves it at 7.
                if (source.name == "BasicButton 3")
                {
                    if (s1 != 7)
                    {
                        s1++;
                    }
                }
                if (source.name == "BasicButton 10")
                {
                    if (s1 != 0)
                    {
                        s1--;
                    }
                }
                if (source.name == "BasicButton 1")
                {
                    if (s2 != 7)
                    {
                        s2++;
                    }
                }
                if (source.name == "BasicButton 11")
                {
                    if (s2 != 0)
                    {
                        s2--;
                    }
                }
                if (source.name == "BasicButton 2")
                {
                    if (s3 != 7)
                    {
                        s3++;
                    }
                }
                if (source.name == "BasicButton 9")
                {
                    if (s3 != 0)
                    {
                        s3--;
                    }
                }
                if (source.name == "BasicButton 4")
                {
                    if (b1 != 7)
                    {
                        b1++;
                    }
                }
                if (source.name == "BasicButton 7")
                {
                    if (b1 != 0)
                    {
                        b1--;
                    }
                }
                // This matches only the exact name "BasicButton", not the numbered buttons,
                // because the comparison is whole-string equality.
                if (source.name == "BasicButton")
                {
                    if (b2 != 7)
                    {
                        b2++;
                    }
                }
                if (source.name == "BasicButton 6")
                {
                    if (b2 != 0)
                    {
                        b2--;
                    }
                }
                if (source.name == "BasicButton 5")
                {
                    if (b3 != 7)
                    {
                        b3++;
                    }
                }
                if (source.name == "BasicButton 8")
                {
                    if (b3 != 0)
                    {
                        b3--;
                    }
                }

            }

            // All six values are written on every press, even when the pressed button changed
            // nothing or matched no name.
            ES2.Save(s1, "s1");
            ES2.Save(s2, "s2");
            ES2.Save(s3, "s3");
            ES2.Save(b1, "b1");
            ES2.Save(b2, "b2");
            ES2.Save(b3, "b3");
            UpdateText();
            // Runs as a coroutine so the success branch can wait before starting the scene
            // transition without blocking this handler.
            StartCoroutine(CheckSolution());
        }
        void UpdateText()
        {
            // Maps each wheel's index to a sprite. s1, s2, b1 and b2 share the same eight sprite
            // names in the same order. An index outside 0 to 7 matches no branch and leaves the
            // previous sprite in place.
            if (s1 == 0)
            {
                sup1.SetSprite("97");
            }
            else if (s1 == 1)
            {
                sup1.SetSprite("89");
            }
            else if (s1 == 2)
            {
                sup1.SetSprite("42");
            }
            else if (s1 == 3)
            {
                sup1.SetSprite("35");
            }
            else if (s1 == 4)
            {
                sup1.SetSprite("20");
            }
            else if (s1 == 5)
            {
                sup1.SetSprite("15");
            }
            else if (s1 == 6)
            {
                sup1.SetSprite("07");
            }
            else if (s1 == 7)
            {
                sup1.SetSprite("5");
            }

            if (s2 == 0)
            {
                sup2.SetSprite("97");
            }
            else if (s2 == 1)
            {
                sup2.SetSprite("89");
            }
            else if (s2 == 2)
            {
                sup2.SetSprite("42");
            }
            else if (s2 == 3)
            {
                sup2.SetSprite("35");
            }
            else if (s2 == 4)
            {
                sup2.SetSprite("20");
            }
            else if (s2 == 5)
            {
                sup2.SetSprite("15");
            }
            else if (s2 == 6)
            {
                sup2.SetSprite("07");
            }
            else if (s2 == 7)
            {
                sup2.SetSprite("5");
            }

            // s3, and b3 below, use a second set of eight sprite names, still chosen by index 0 to
            // 7 in list order.
            if (s3 == 0)
            {
                sup3.SetSprite("08.158");
            }
            else if (s3 == 1)
            {
                sup3.SetSprite("15.880");
            }
            else if (s3 == 2)
            {
                sup3.SetSprite("22.371");
            }
            else if (s3 == 3)
            {
                sup3.SetSprite("35.268");
            }
            else if (s3 == 4)
            {
                sup3.SetSprite("35.563");
            }
            else if (s3 == 5)
            {
                sup3.SetSprite("39.615");
            }
            else if (s3 == 6)
            {
                sup3.SetSprite("86.662");
            }
            else if (s3 == 7)
            {
                sup3.SetSprite("94.237");
            }

            if (b1 == 0)
            {
                baj1.SetSprite("97");
            }
            else if (b1 == 1)
            {
                baj1.SetSprite("89");
            }
            else if (b1 == 2)
            {
                baj1.SetSprite("42");
            }
            else if (b1 == 3)
            {
                baj1.SetSprite("35");
            }
            else if (b1 == 4)
            {
                baj1.SetSprite("20");
            }
            else if (b1 == 5)
            {
                baj1.SetSprite("15");
            }
            else if (b1 == 6)
            {
                baj1.SetSprite("07");
            }
            else if (b1 == 7)
            {
                baj1.SetSprite("5");
            }

            if (b2 == 0)
            {
                baj2.SetSprite("97");
            }
            else if (b2 == 1)
            {
                baj2.SetSprite("89");
            }
            else if (b2 == 2)
            {
                baj2.SetSprite("42");
            }
            else if (b2 == 3)
            {
                baj2.SetSprite("35");
            }
            else if (b2 == 4)
            {
                baj2.SetSprite("20");
            }
            else if (b2 == 5)
            {
                baj2.SetSprite("15");
            }
            else if (b2 == 6)
            {
                baj2.SetSprite("07");
            }
            else if (b2 == 7)
            {
                baj2.SetSprite("5");
            }

            if (b3 == 0)
            {
                baj3.SetSprite("08.158");
            }
            else if (b3 == 1)
            {
                baj3.SetSprite("15.880");
            }
            else if (b3 == 2)
            {
                baj3.SetSprite("22.371");
            }
            else if (b3 == 3)
            {
                baj3.SetSprite("35.268");
            }
            else if (b3 == 4)
            {
                baj3.SetSprite("35.563");
            }
            else if (b3 == 5)
            {
                baj3.SetSprite("39.615");
            }
            else if (b3 == 6)
            {
                baj3.SetSprite("86.662");
            }
            else if (b3 == 7)
            {
                baj3.SetSprite("94.237");
            }
        }

        IEnumerator CheckSolution()
        {
            // The solution is s1=4, s2=2, s3=4, b1=1, b2=7, b3=5, and all six must match at once.
            // With any index off, the coroutine ends immediately without yielding.
            if (s1 == 4 && s2 == 2 && s3 == 4 && b1 == 1 && b2 == 7 && b3 == 5)
            {
                // The flag is set and saved before the 0.7 second wait, so the solved state is
                // already stored while the pause runs.
                gc.PuzleCordenadas = true;
                gc.SaveGameStatus();
                yield return new WaitForSeconds(0.7f);
                transition.sceneToChange = "interioravion";
                transition.fadedNow = true;
            }
        }
    }
