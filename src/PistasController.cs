/*
 * Shows one localized hint on a text mesh. It shows the pistaoculta placeholder until Desbloquear
 * runs. After that it shows the term keyed by the hint number taken from GameController progress,
 * such as "1" when Cuchillo and Ramas are set but PataCabra is not.
 */
using UnityEngine;

public class PistasController : MonoBehaviour {
    GameController gc;

    public tk2dTextMesh textos;
    public bool pistasAbiertas;
    public int pistas;

    void Start() {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        MostrarPista();
    }

    void MostrarPista() {
        if (!pistasAbiertas)
            textos.text = I2.Loc.LocalizationManager.GetTermTranslation("pistaoculta");
        else
            textos.text = I2.Loc.LocalizationManager.GetTermTranslation(pistas.ToString());
    }

    /// <summary>
    /// The first matching check wins; hint 0 covers both the start and the fallback.
    /// </summary>
    void QuePistaMostrar(){
        if (!gc.Cuchillo)
            pistas = 0;
        else if (!gc.PataCabra && gc.Ramas)
            pistas = 1;
        else if (!gc.Medallon1Usado && gc.PuertaAvion)
            pistas = 2;
        else
            pistas = 0;
    }

    void Desbloquear() {
        pistasAbiertas = true;
        QuePistaMostrar();
        MostrarPista();
    }
}
