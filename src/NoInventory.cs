/*
 * Hides or shows the inventory HUD depending on which scene is active. The HUD here means the
 * background, the selected-item sprite and the glow renderers, plus the colliders of the next-item
 * button, the menu button and the glow. At start it hides all of them only in the scene named
 * Menu. After each later scene load it hides them for a fixed set of build indices and turns the
 * HUD back on for every other index. The glow renderer is never switched on here, only its
 * collider, so its visibility stays with whatever script enables it.
 */
using UnityEngine;

public class NoInventory : MonoBehaviour
{
	/// <summary>
	/// All five references must be assigned, or the first hide or show throws.
	/// </summary>
	public SpriteRenderer inventario;
	public GameObject nextItem;
	public SpriteRenderer inventarioItem;
	public SpriteRenderer resplandor;
	public GameObject Menu;

	/// <summary>
	/// This covers the scene the object starts in, because Unity does not call OnLevelWasLoaded for
	/// that first scene.
	/// </summary>
	void Start()
    {
		if (Application.loadedLevelName == "Menu")
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;

		}
	}

	/// <summary>
	/// level is the build index of the loaded scene. Indices 0, 4 to 8, 54 and 62 to 65 all get the
	/// same hiding steps. Adding a scene to the hidden set means adding its index to this chain.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if (level == 0)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;

		}

		
		else if (level == 8)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if(level == 7)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if (level == 4)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if(level == 5)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if (level == 6)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if (level == 54)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if (level == 62)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}
		else if (level == 63)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}

		else if (level == 64)
		{
			inventario.enabled =  false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}

		else if (level == 65)
		{
			inventario.enabled = false;
			nextItem.GetComponent<Collider2D>().enabled = false;
			inventarioItem.enabled = false;
			Menu.GetComponent<Collider2D>().enabled = false;
			resplandor.enabled = false;
			resplandor.GetComponent<Collider2D>().enabled = false;
		}

		else 
		{
			// Re-enables what the hiding branches turned off, except the glow renderer. Returning
			// from a hidden scene therefore restores the HUD with the glow still off.
			inventario.enabled = true;
			nextItem.GetComponent<Collider2D>().enabled = true;
			inventarioItem.enabled = true;
			Menu.GetComponent<Collider2D>().enabled = true;
			resplandor.GetComponent<Collider2D>().enabled = true;
		}
	}
}
