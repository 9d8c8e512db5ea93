/*
 * Shows the localized translation of key on the shared hint display whenever showText runs.
 */
using UnityEngine;
using I2.Loc;

public class ShowText : MonoBehaviour 
{
	public string key;
	TextController hintController;

	private void Awake()
	{
		if(hintController == null)
		{
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
	}

	void showText()
	{
		hintController.ShowHints(LocalizationManager.GetTermTranslation(key, false));
	}
}
