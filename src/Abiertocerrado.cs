using UnityEngine;

/// <summary>
/// A coffin latch: whether it is open and which one it is. Controlataud toggles abierto and
/// checks each latch's state by quiensoy.
/// </summary>
public class Abiertocerrado : MonoBehaviour {

	public bool abierto;
	public int quiensoy;
}
