/*
 * Holds the player's collected items as a list of sprites in one object that survives scene loads.
 * It draws the selected sprite every frame and, while highlighting is on, that sprite's localized
 * name. Pickups call AddItems, which appends a sprite chosen by the picked object's name, selects
 * it and saves. Other scripts, such as the door controller, read and change items,
 * CurrentSelected, itemsEncontrados and activateHighLight directly. SelectObject cycles the
 * selection and ActivateObject toggles the glow. The list, the selection and the counter are
 * written under three keys on every add and on the way to the menu, and read back in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using I2.Loc;

public class InventoryController : MonoBehaviour 
{
    public List<Sprite> items = new List<Sprite>();// Guardamos en un array los items que recogemos del escenario
	public int CurrentSelected;// guardamos en que item estamos
	public SpriteRenderer CurrentItem;
	public SpriteRenderer Resplandor;														   
	public int itemsEncontrados;
	public bool activateHighLight;
	private TextMeshPro texts;
	private SpriteRenderer fondotexto;										   											   
	public tk2dCameraAnchor anchor;
	private GameController gc;
	private static InventoryController instance;
	private int LastCurrentSelected;


	/// <summary>
	/// Falls back to a scene search when it is read before any Awake has set instance, so an
	/// InventoryController must exist in the loaded scene.
	/// </summary>
	public static InventoryController _instance  //hacer inventory controller a singleton
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType<InventoryController>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

    /// <summary>
    /// The first instance claims the singleton and persists across loads. A later copy, such as one
    /// from a reloaded scene, destroys its own object so that only one inventory remains.
    /// </summary>
    private void Awake()
    {
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (this != instance)
		{
			Destroy(gameObject);
		}

		if (gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}

		anchor = GetComponent<tk2dCameraAnchor>();

		// Fills in the anchor camera only when it is unset, using the object tagged MainCamera.
		if (anchor.AnchorCamera == null)
		{
			anchor.AnchorCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		}

		// Loading runs last and overwrites the inspector defaults with any saved list, selection
		// and counter.
		LoadInventory();
		
	}

    
    
    void Update()
	{		 
		// The text and background are looked up lazily here, and the lookup is retried each frame
		// while they are still null.
		if (texts == null)
		{
		    texts = GameObject.Find("TextosiTem").GetComponent<TextMeshPro>();
		}

		if(fondotexto == null)
		{
			fondotexto = GameObject.FindGameObjectWithTag("fondo").GetComponent<SpriteRenderer>();
		}									
		// Both run every frame, so the shown sprite and label follow any change that other scripts
		// make directly to the public fields.
		ShowCurrentItem();
		ShowTexts();
	}
	
	
	/// <summary>
	/// This throws if CurrentSelected is outside items, so any code that shrinks the list must also
	/// reset the selection.
	/// </summary>
	void ShowCurrentItem()
	{
		// cambiar sprite del item actual
		CurrentItem.sprite = items[CurrentSelected];

	}

	/// <summary>
	/// Steps to the next slot. At the end of the list it wraps to 1 when something was found and
	/// items[1] is a live sprite, and otherwise to 0. Example: with three entries and
	/// CurrentSelected 2, it wraps to 1, so slot 0 is revisited only when nothing has been found.
	/// </summary>
	public void SelectObject()
	{
		GetComponent<AudioSource>().Play();
		if (CurrentSelected < items.Count-1)
		{
			CurrentSelected++;
		}
		else if(itemsEncontrados != 0 && items[1])
		{
			CurrentSelected = 1;
		}
		else
		{
			CurrentSelected = 0;
		}
	}
	/// <summary>
	/// The glow toggles only when at least one item has been found. ShowTexts reads the same flag
	/// to decide whether to show the label.
	/// </summary>
	public void ActivateObject ()
	{
		if (itemsEncontrados != 0)
		{
			activateHighLight = !activateHighLight;
			if (activateHighLight)
			{
				Resplandor.enabled = true;
			}
			else
			{
				Resplandor.enabled = false;
			}
		}
	}

	/// <summary>
	/// Each name test runs independently. A name with no match leaves the inventory unchanged and
	/// unsaved. A match whose resource is missing still adds a null entry, because Resources.Load
	/// returns null.
	/// </summary>
	public void AddItems(GameObject item)
	{
		if(item.name == "cuchillo")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("cuchillo_inventario"));
			// Index itemsEncontrados points at the new sprite only if items held one more entry
			// than the counter beforehand. Example: [slot0, knife] with counter 1 becomes counter
			// 2 and selects index 2, which is the sprite just added.
			CurrentSelected = itemsEncontrados;

			SaveInventory();			
		}

		if (item.name == "Medallon")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("Medallon_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "Correa")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("Correa_polea_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "Patacabra")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("patacabra_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}

		if (item.name == "Pieza puzle")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("pieza_puzle_tumba_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}

		if (item.name == "medalloncabana")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("medallon_cabana_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
			}

		if (item.name == "Llavecabana")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("llave_interior_cabana_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}

		if (item.name == "tablas")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("tablas_arbol_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}

		if (item.name == "palanca")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("palanca_entrada_templo_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "piezadibujo")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("pieza_puzle_escena6_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "Punta")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("Punta_lanza_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "prismaticos")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("prismaticos_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "Espada")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("espada_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "MedallonMano")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("medallon_mano_piedra_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "Hacha")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("Hacha_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "llaveFiburas")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("llave_figuras_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "mar")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("pieza_mar_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "tierra")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("pieza_tierra_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "fuego")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("pieza_fuego_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}
		if (item.name == "aire")
		{
			itemsEncontrados++;
			items.Add(Resources.Load<Sprite>("piedra_aire_inventario"));
			CurrentSelected = itemsEncontrados;

			SaveInventory();
		}

	}

	/// <summary>
	/// Uses the selected sprite's asset name as the localization term, so renaming a sprite needs a
	/// matching term.
	/// </summary>
	void ShowTexts()
	{
		if (activateHighLight)
		{
			fondotexto.enabled = true;
			texts.text = LocalizationManager.GetTermTranslation(items[CurrentSelected].name, false);
		}
		else
		{
			fondotexto.enabled = false;
			texts.text = string.Empty;
		}
		
	}

	/// <summary>
	/// Does nothing while a shake is running. The highlight is switched off through ActivateObject
	/// so that the persistent inventory does not carry the glow into the menu.
	/// </summary>
	void GoToMenu()
	{
		if (!gc.ShakeNow)
		{
			gc.SaveGameStatus();
			SaveInventory();

			if (activateHighLight)
			{
				ActivateObject();
			}

			Application.LoadLevel("Menu");
		}
	}

	/// <summary>
	/// Writes the three keys that LoadInventory reads back, so the key names must match in both
	/// methods.
	/// </summary>
	public void SaveInventory()
	{
		ES2.Save(items, "inventario");
		ES2.Save(CurrentSelected, "current");
		ES2.Save(itemsEncontrados, "encontrados");
		Debug.Log("Guardardo inventario");
	}
	/// <summary>
	/// Each key is read only if it exists, so a first run keeps the inspector values.
	/// </summary>
	public void LoadInventory()
	{
		if (ES2.Exists("inventario"))
		{
			items = ES2.LoadList<Sprite>("inventario");
		}

		if (ES2.Exists("current"))
		{
			CurrentSelected = ES2.Load<int>("current");
		}

		if (ES2.Exists("encontrados"))
		{
			itemsEncontrados = ES2.Load<int>("encontrados");
		}
	}
}
