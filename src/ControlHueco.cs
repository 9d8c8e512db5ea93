/*
 * Marks one puzzle slot: whether it holds a piece, and that piece's name.
 */
using UnityEngine;
using DG.Tweening;

public class ControlHueco : MonoBehaviour {

	public bool havepiece;
	public string namePiece;
}
