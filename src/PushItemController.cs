/*
 * Lets a scene object be collected once. PushItem hands the object to the inventory, which matches
 * it by object name, then plays a sound, hides the sprite or mesh renderer and shows textToShow as
 * a hint.
 */
using UnityEngine;
using I2.Loc;

public class PushItemController : MonoBehaviour 
{
	bool Cogido;
    public string textToShow;
    public bool UnitySprite;							 
	TextController hintController;
	

    void Start()
    {

        if (hintController == null)
        {
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }

    }

    public void PushItem()
    {
	   // Cogido blocks repeat pickups, because the object stays in the scene with only its
	   // renderer turned off.
	   if(Cogido == false)
		{			
			InventoryController._instance.AddItems(gameObject);
			GetComponent<AudioSource>().Play();
            if (UnitySprite)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                gameObject.GetComponent<MeshRenderer>().enabled = false;
            }
			hintController.ShowHints(textToShow);
			Cogido = true;
        }
    }

    public void PlayVideo()
    {
        
    }
}
