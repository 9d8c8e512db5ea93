/*
 * Holds two public flags, resuelta and abierta, with no logic here.
 */
using UnityEngine;

public class MemoryPieces : MonoBehaviour {
	public bool resuelta;
	public bool abierta;

}
