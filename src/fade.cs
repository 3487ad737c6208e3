using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fade : MonoBehaviour
{
    public Image textura;
    public float fadeSpeed = 1.8f;
    public bool sceneStarting = true;
    private bool cambiar = false;
    public string nombre_escena;
    // Update is called once per frame
    void Update()
    {
        // If the scene is starting...
        if (sceneStarting == true)
            // ... call the StartScene function.
            StartScene();
        if(cambiar == true)
        {
            EndScene_load(nombre_escena);
        }
    }
    public void FadeToClear()
    {
        // Lerp the colour of the texture between itself and transparent.
        textura.color = Color.Lerp(textura.color, Color.clear, fadeSpeed * Time.deltaTime);
    }
    public void FadeToBlack()
    {
        // Lerp the colour of the texture between itself and black.
        textura.color = Color.Lerp(textura.color, Color.black, fadeSpeed * Time.deltaTime);
    }


    public void StartScene()
    {
        // Fade the texture to clear.
        FadeToClear();

        // If the texture is almost clear...
        if (textura.color.a <= 0.15f)
        {
            // ... set the colour to clear and disable the image.
            textura.color = Color.clear;
            textura.enabled = false;

            // The scene is no longer starting.
            sceneStarting = false;
        }

    }
    public void EndScene_load(string level_up)
    {
        // Make sure the texture is enabled.
        textura.enabled = true;

        // Start fading towards black.
        FadeToBlack();

        // If the screen is almost black...
        if (textura.color.a >= 0.95f)
            // ... load the requested level.
            SceneManager.LoadScene(level_up);
    }
    public void cambio_activado(string nombre_de_escena)
    {
        nombre_escena = nombre_de_escena;
        cambiar = true;
    }
}
