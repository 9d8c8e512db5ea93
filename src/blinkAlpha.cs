/*
 * Pulses the sprite's alpha as cantidadMov·cos(time·speedAlpha)+center. With the defaults, the
 * alpha swings between 0 and 2 every π seconds.
 */
using UnityEngine;

public class blinkAlpha : MonoBehaviour 
{
    tk2dSprite cuchillo;

    public float cantidadMov = 1;
    public float speedAlpha = 2;
    public float center = 1;

    void Start ()
    {
       cuchillo = gameObject.GetComponent<tk2dSprite>();
    }
	
	
	void Update ()
    {
       
        cuchillo.color = new Color(1, 1, 1, cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);
    }
}
