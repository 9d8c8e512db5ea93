/*
 * Holds one coin's start position, the name of the box it sits in, and whether that name equals
 * MyCorrectKey.
 */
using UnityEngine;

public class Monedas : MonoBehaviour {

	public bool selected;
	public bool InBox;

	public Vector3 StartPos;
	public string key;
	public string MyCorrectKey;
	public bool correcta;

	void Start () {
		
		StartPos = transform.position;
	}

	public void CheckIsCorrect()
	{
		if (key == MyCorrectKey) {
			correcta = true;
		} else {
			correcta = false;
		}
	}
}
