using UnityEngine;

/// <summary>
/// Pulses alpha like blinkAlpha. Color takes 0 to 1 components, so RGB values above 1 are bright.
/// </summary>
public class touchzone : MonoBehaviour {

    tk2dSprite zone;
    public float cantidadMov = 1;
    public float speedAlpha = 2;
    public float center = 1;

    void Start()
    {
        zone = gameObject.GetComponent<tk2dSprite>();
    }

    void FixedUpdate()
    {
        zone.color = new Color(253, 255, 137, cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);
    }
}
