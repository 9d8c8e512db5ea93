/*
 * Shows a hint by moving the object named "Personaje" to local position (0, 80, -4) and setting
 * the TextMeshPro text on "pista". Hiding moves "Personaje" to y 2500 instead.
 */
using UnityEngine;
using TMPro;

public static class GuiaController
{
    public static void ShowGuide(string hint)
    {
        //Mostrar y cambiarle el texto
        Transform guia = GameObject.Find("Personaje").GetComponent<Transform>();
        guia.localPosition = new Vector3(0, 80, -4);

        TextMeshPro pista = GameObject.Find("pista").GetComponent<TextMeshPro>();
        pista.text = hint;
    }

    public static void CloseGuide()
    {
        Transform guia = GameObject.Find("Personaje").GetComponent<Transform>();
        guia.localPosition = new Vector3(0, 2500, -4);
    }

}
