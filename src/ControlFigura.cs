/*
 * Per-piece data: its current slot and its place in a swap.
 */
using UnityEngine;
public class ControlFigura : MonoBehaviour {

    public int myPos;
    public int numberselected;
	
}
