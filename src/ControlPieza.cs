/*
 * Flags whether a floor-puzzle piece is currently carried on the rotating circle.
 */
using UnityEngine;
using DG.Tweening;

public class ControlPieza : MonoBehaviour {

	public bool puesto;



}
