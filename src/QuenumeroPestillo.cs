/*
 * Stores a latch's number, its scene start position and its target position.
 */
using UnityEngine;

public class QuenumeroPestillo : MonoBehaviour {

	public int myNumber;
	public Vector3 startPos;
	public Vector3 puesto;

	void Start () {
		startPos = gameObject.transform.position;

	}

}
