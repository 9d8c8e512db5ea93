using UnityEngine;

/// <summary>
/// Only holds an open flag and an index; the shown code never reads them.
/// </summary>
public class Abiertocerrado : MonoBehaviour {

	public bool abierto;
	public int quiensoy;
}
