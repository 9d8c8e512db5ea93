/*
 * Shows a hint on the scroll background and hides both TimeToClose seconds after the first call of
 * a run.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using I2.Loc;

public class TextController : MonoBehaviour 
{ 
	public TextMeshPro hints;
	public float  TimeToClose;
	private SpriteRenderer backgroundHint;
	public bool inUse;

    void Start()
    {
       
        backgroundHint = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<SpriteRenderer>();
    }

	public void ShowHints(string pista)
	{
        hints.text = pista;
        // A call while a hint is visible only swaps the text. The timer is not restarted, so the
        // hint still closes on the original schedule.
        if (!inUse)
        {
            backgroundHint.enabled = true;
            StopCoroutine(Close());
            StartCoroutine(Close());
        }
        inUse = true;
    }

	IEnumerator Close()
	{
		yield return new WaitForSeconds(TimeToClose);		
		backgroundHint.enabled = false;	
		hints.text = string.Empty;
		inUse = false;
    }
}
