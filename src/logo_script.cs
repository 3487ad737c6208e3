/*
 * Holds the next scene name and shows the curtain object. cambio passes the stored name to the
 * fade, which darkens the screen and loads that scene.
 */
using UnityEngine;

public class logo_script : MonoBehaviour
{
    public fade cortina;
    public string next_scene;
    private void cambio()
    {
        cortina.cambio_activado(next_scene);
    }
    public void designar_escena(string name_scene)
    {
        next_scene = name_scene;
    }
    public void activar()
    {
        gameObject.SetActive(true);
    }
}
