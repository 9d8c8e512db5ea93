/*
 * At scene start, turns on the night objects and turns off the day objects when
 * GameController.SystemDark is set, and does the reverse otherwise.
 */
using UnityEngine;

public class DarkSystem : MonoBehaviour {
	GameController gc;
	public GameObject day;
	public GameObject night;
	// Use this for initialization
	void Start () {
		gc = GameObject.Find("GameController").GetComponent<GameController>();
		
		if(gc.SystemDark){
			day.SetActive(false);
			night.SetActive(true);
		}else
		{
			day.SetActive(true);
			night.SetActive(false);
		}
	}
}
