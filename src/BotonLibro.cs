/*
 * Spawns the libro prefab at the world origin, but only while GameController.ShakeNow is false.
 */
using UnityEngine;

public class BotonLibro : MonoBehaviour
{
	public GameObject libro;

    void VerPistas()
    {
		GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
		if (!gc.ShakeNow)
		{
			Instantiate(libro, Vector3.zero, Quaternion.identity);
		}
    }

}
