/*
 * On start, shows the localized "prefin" term as a guide through GuiaController.
 */
using UnityEngine;
using I2.Loc;

public class prefincontrol : MonoBehaviour 
{
	void Start()
	{
		GuiaController.ShowGuide(LocalizationManager.GetTermTranslation("prefin", false));
	}
}
