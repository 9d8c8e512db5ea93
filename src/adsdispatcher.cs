/*
 * Requests an interstitial ad every 190 seconds for as long as this component runs.
 */
using UnityEngine;
using System.Collections;

public class adsdispatcher : MonoBehaviour
{
	void Start()
	{
		StartCoroutine (dispatch());

	}
	IEnumerator dispatch()
	{
		while (true) {
			yield return new WaitForSeconds (190f);
			GoogleMobileAd.StartInterstitialAd ();
		}
	}
}
