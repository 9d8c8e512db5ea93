/*
 * Varies the attached light's intensity each frame between minIntensity and maxIntensity, using
 * Perlin noise sampled at a random offset chosen once in Start.
 */
using System;
using UnityEngine;


public class Flicker : MonoBehaviour {
	#region Custom Variables 
	public float minIntensity;
	public float maxIntensity;
	public float noise = 200f;
	public float speed = 2f;
	private float random;
	#endregion
	#region Unity Functions
	// Use this for initialization
	void Start () {
		random = UnityEngine.Random.Range (0f, noise);
	}
	
	// Update is called once per frame
	void Update () {
		float noise = Mathf.PerlinNoise (random, Time.time * speed);
		// The local noise shadows the field. For example, a sample of 0.5 with a range of 1 to 3
		// gives an intensity of 2.
		GetComponent<Light> ().intensity = Mathf.Lerp (minIntensity, maxIntensity, noise);
	}
	#endregion
}
