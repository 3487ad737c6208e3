/*
 * Drives a power bar that follows the player and drains while Jump is held. Holding Jump makes the
 * bar appear and lowers numero, and releasing it fades both images out until they are disabled.
 * When the bar is empty it turns red and resets the linked alcohol counter to zero. contador_items
 * refills it to 10 when a weapon pickup is collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class barra_poder : MonoBehaviour
{
    public Transform pos_player;
    public Slider slider;
    public Image spriteUno;
    public Color color_one;
    public Color desvanecer;
    public Image spriteTwo;
    public Color color_two;
    [Range(0, 10)]
    public float numero;
    public bool desaparecer;
    public bool aparecer;
    private float time;
    [Header("alcoho UI")]
    public contador_items alcohol_ui;
    // Start is called before the first frame update
    void Start()
    {
        desaparecer = true;
    }

    // Update is called once per frame
    void Update()
    {
        // A factor of 20 * deltaTime makes the bar catch up with the player almost at once while
        // still smoothing jumps.
        transform.position = Vector2.Lerp(transform.position, pos_player.position, 20 * Time.deltaTime);
        slider.value = numero;

        if(Input.GetButton("Jump"))
        {
            desaparecer = false;
            aparecer = true;
            // Scaling by deltaTime / fixedDeltaTime makes the drain 0.5 per physics step
            // regardless of frame rate. With fixedDeltaTime at 0.02 that is 25 per second, so a
            // full bar of 10 lasts 0.4 s. numero is not clamped and can go below zero.
            numero -= 0.5f * Time.deltaTime / Time.fixedDeltaTime;
        }
        if (Input.GetButtonUp("Jump"))
        {
            desaparecer = true;
        }
        if(desaparecer == true)
        {
            aparecer = false;
            desvanecer_barra();
            // Only the first image's alpha is tested, and both images are disabled together.
            if (spriteUno.color.a <= 0.05f)
            {
                spriteUno.enabled = false;
                spriteTwo.enabled = false;
                desaparecer = false;
            }
        }
        if(aparecer == true)
        {
            spriteUno.enabled = true;
            spriteTwo.enabled = true;
            if (numero > 0)
            {
                aparecer_barra();
            }
            // The alcohol counter's number and text are set to zero every frame the bar is empty
            // and visible.
            if (numero <= 0)
            {
                spriteTwo.color = Color.Lerp(spriteTwo.color, Color.red, 20 * Time.deltaTime);
            }
            if (numero <= 0)
            {
                alcohol_ui.num = 0;
                alcohol_ui.num_ui.text = "0";
            }
        }
        if (Input.GetKeyDown("1"))
        {
            numero = 0;
        }
    }
    private void desvanecer_barra()
    {
        // A factor of 2 * deltaTime fades slowly, about a tenth as fast as the appear lerp.
        spriteUno.color = Color.Lerp(spriteUno.color, desvanecer,2 * Time.deltaTime);
        spriteTwo.color = Color.Lerp(spriteTwo.color, desvanecer, 2 * Time.deltaTime);
    }
    private void aparecer_barra()
    {
        spriteUno.color = Color.Lerp(spriteUno.color,color_one,20 * Time.deltaTime);
        spriteTwo.color = Color.Lerp(spriteTwo.color, color_two, 20 * Time.deltaTime);
    }

}
