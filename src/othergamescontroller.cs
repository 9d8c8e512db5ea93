/*
 * Menu handlers. Volver returns to the Menu scene, and each other method opens one fixed app store
 * page through Application.OpenURL, which hands the address to the system's default handler. All
 * of them are private and nothing in this class calls them, so they run only when invoked by name.
 */
using UnityEngine;

public class othergamescontroller : MonoBehaviour {

	void Volver ()
	{
		Application.LoadLevel ("Menu");
	}
	void BlocksQuiz ()
	{
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.blockquiz&hl=es";
		Application.OpenURL (url);
	}
	void LostTown ()
	{
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.losttown&hl=es";
		Application.OpenURL (url);
	}
	void Chronos ()
	{
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.chronosmission&hl=es";
		Application.OpenURL (url);
	}
	void DreamBox ()
	{
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.dreambox&hl=es";
		Application.OpenURL (url);
	}
	void Button ()
	{
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.buttons&hl=es";
		Application.OpenURL (url);	
	}
	void SkullIsland ()
	{
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.skullisland&hl=es";
		Application.OpenURL (url);
		
	}
}
