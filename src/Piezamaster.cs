using UnityEngine;

/// <summary>
/// Holds only a name string; nothing in the game reads it.
/// </summary>
public class Piezamaster : MonoBehaviour {

	public string name;
}
