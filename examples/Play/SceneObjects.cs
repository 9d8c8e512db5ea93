// Host side: builds the objects that every play scene of the game holds, as the scene files would,
// with their inspector values. The example program and the tests both build their worlds with it.
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public static class SceneObjects
{
    // An object of the scene, with its tag and the components its scripts need.
    public static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
    {
        var go = new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    // The camera, the hint scroll, the fader, the item text, the guide, then the GameController and
    // the inventory (a copy of either from an earlier scene destroys the new one, as in the game).
    public static void Build()
    {
        Make("Main Camera", "MainCamera").AddComponent<Camera>();

        var scroll = Make("Pergamino", "Pergamino");
        scroll.AddComponent<SpriteRenderer>().enabled = false;
        var hints = scroll.AddComponent<TextController>();
        hints.hints = scroll.AddComponent<TextMeshPro>();
        hints.TimeToClose = 3f;

        var fader = Make("Fader", "Fader");
        fader.AddComponent<GUITexture>().color = Color.black;
        fader.AddComponent<Transition>().sceneToChange = "";

        Make("TextosiTem").AddComponent<TextMeshPro>();
        Make("fondotexto", "fondo").AddComponent<SpriteRenderer>().enabled = false;

        var guide = Make("Personaje");
        guide.transform.localPosition = new Vector3(0, 2500, -4);
        Make("pista", "Untagged", guide.transform).AddComponent<TextMeshPro>();

        Make("GameController").AddComponent<GameController>();

        var inventory = new GameObject("Inventory");
        inventory.SetActive(false);
        inventory.AddComponent<tk2dCameraAnchor>();
        inventory.AddComponent<AudioSource>();
        var iv = inventory.AddComponent<InventoryController>();
        iv.items = new List<Sprite> { new Sprite { name = "vacio" } };
        var bar = inventory.AddComponent<NoInventory>();
        bar.inventario = inventory.AddComponent<SpriteRenderer>();
        iv.CurrentItem = bar.inventarioItem = Make("CurrentItem", "Untagged", inventory.transform).AddComponent<SpriteRenderer>();
        iv.Resplandor = bar.resplandor = Make("Resplandor", "Untagged", inventory.transform).AddComponent<SpriteRenderer>();
        iv.Resplandor.enabled = false;
        bar.resplandor.gameObject.AddComponent<BoxCollider2D>();
        bar.nextItem = Make("NextItem", "Untagged", inventory.transform);
        bar.nextItem.AddComponent<BoxCollider2D>();
        bar.Menu = Make("BotonMenu", "Untagged", inventory.transform);
        bar.Menu.AddComponent<BoxCollider2D>();
        inventory.SetActive(true);
    }
}
