using UnityEngine;

/// <summary>
/// Holds only a name string; the shown code never reads it.
/// </summary>
public class Piezamaster : MonoBehaviour {

	public string name;
}
