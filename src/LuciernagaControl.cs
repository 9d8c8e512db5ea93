/*
 * Moves the sprite upward at speed units per second every frame. After a random wait it fades the
 * sprite's alpha to zero over one second, then destroys the object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class LuciernagaControl : MonoBehaviour {

	public float speed;
	public float randomTime;

	// Use this for initialization
	void Start () {
		// Replaces any inspector value with a delay between 2 and 10 seconds.
		randomTime = Random.Range(2f,10f);

		StartCoroutine(ColorAlpha());
	}

	IEnumerator ColorAlpha(){

		yield return new WaitForSeconds(randomTime);
		
		DOTween.ToAlpha(() => GetComponent<tk2dSprite>().color, x => GetComponent<tk2dSprite>().color = x, 0, 1)
			.OnComplete(() => {
				Remove();
			});

	}

	void Update(){
		transform.Translate(Vector3.up * speed * Time.deltaTime);
	}

	void Remove(){
		Destroy(gameObject);
	}



}
