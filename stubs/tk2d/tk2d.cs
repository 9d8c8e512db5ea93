// Stand-in for the 2D sprite and UI toolkit: sprites that hold their colour and sprite name, UI items
// whose taps the host delivers with SendMessage, text meshes and the camera anchor. Nothing is drawn.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public int SortingOrder;
    public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();

    public void SetSprite(string spriteName)
    {
        CurrentSprite = new tk2dSpriteDefinition { name = spriteName };
    }
}

// A tap on the item reaches its object's handlers as a message (SendMessage(handler, item)).
public class tk2dUIItem : MonoBehaviour { }

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public Color color2 = Color.white;
}

public class tk2dCameraAnchor : MonoBehaviour
{
    public Camera AnchorCamera;
}
