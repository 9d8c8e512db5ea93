using UnityEngine;

/// <summary>
/// Pulses alpha like blinkAlpha. Color takes 0 to 1 components, so the pale yellow tint is scaled
/// from 0 to 255.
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
        zone.color = new Color(253 / 255f, 255 / 255f, 137 / 255f, cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);
    }
}
