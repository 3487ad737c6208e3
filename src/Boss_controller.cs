/*
 * Runs a boss fight. Each frame it copies health to a slider, checks ground contact and picks an
 * attack phase from the remaining health. It then writes that phase's timing, gravity, tracking
 * speed and tint into public fields. The Walking and Jump animator state behaviours read those
 * fields and write back contador_salto, salto and salto_rastreo, so the loop of hops followed by a
 * tracking jump is split between this Update and the animator. Nothing in the fight runs until
 * iniciar is set, and health drops only while a fire-foam trigger stays in contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss_controller : MonoBehaviour
{
    public Rigidbody2D rg;
    public Animator anim;
    /// <summary>
    /// Sign of the horizontal part of each hop: Walking pushes with Perpendicular(10, direccion) *
    /// 4 = (-4 * direccion, 40), so direccion 1 hops left and -1 hops right.
    /// </summary>
    public int direccion;
    /// <summary>
    /// A wall collision toggles this to true, and the next Update calls Flip, which toggles it
    /// back, so each wall hit causes exactly one turn.
    /// </summary>
    private bool facingRight = false;
    [Header("Estados del enemigo")]
    public bool iniciar;
    public bool caminar;
    public bool salto;
    public bool salto_rastreo;
    public int num_ataque;
    public bool restar_vida;
    public SpriteRenderer sprite_boss;
    private float time_daño;
    public Color color_sprite;
    public Color color_1;
    public Color color_2;
    public Color color_3;
    private bool morir;
    [Header("Variables de AI")]
    public float speed_walk;
    public float time_salto;
    [Range(1, 10)]
    public float vida_enemigo;
    public Slider vida_ui;
    public int gravedad_caida;
    public int velocidad_rastreo;
    public float time_cambios;
    private bool comenzar_contar;
    [Header("detectar ground")]
    public bool is_ground;
    public Transform pos;
    public float radio;
    public LayerMask what_is_ground;
    public Transform sombra;
    [Header("contador de saltos")]
    public int contador_salto;
    public int cuantos_saltos;
    [Header("posicion del cielo")]
    public Transform pos_sky;
    public Transform pos_player;
    public Vector2 pos_ataque;
    [Header("provisional")]
    public fade ui_win;
    public float time_muerte;
    private float time_matar;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        sprite_boss = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        vida_ui.value = vida_enemigo;
        is_ground = Physics2D.OverlapCircle(pos.position, radio, what_is_ground);
        // The shadow widens as the boss falls lower: at y = -3 its x scale is 1, and at y = -6 it
        // is 2.
        sombra.localScale = new Vector3(-transform.position.y/3, sombra.localScale.y, 0);
        sombra.position = new Vector2(transform.position.x,sombra.position.y);

        if (facingRight)
        {
            Flip();
        }
        // The checks run in order, so the last one that matches wins. Health 8 gives phase 0, 5
        // gives phase 1, and 4 or less gives phase 2.
        if (vida_enemigo > 6)
        {
            num_ataque = 0;
        }
        if(vida_enemigo <= 6)
        {
            num_ataque = 1;
        }
        if (vida_enemigo <= 4)
        {
            num_ataque = 2;
        }
        // morir makes this block run once, so the death trigger fires a single time. time_muerte
        // keeps how long the fight lasted.
        if(vida_enemigo <= 0 && !morir)
        {
            time_muerte = time_matar;
            caminar = false;
            anim.SetBool("caminar", caminar);
            salto = false;
            anim.SetTrigger("muerte");
            morir = true;
        }
        // Later phases hop more often, jump for a shorter time, fall with more gravity, track the
        // player faster and use a different tint.
        switch (num_ataque)
        {
            case 0:
                speed_walk = 2f;
                time_salto = 3;
                gravedad_caida = 10;
                velocidad_rastreo = 3;
                color_sprite = color_1;
                break;
            case 1:
                speed_walk = 0.5f;
                time_salto = 1.5f;
                gravedad_caida = 20;
                velocidad_rastreo = 4;
                color_sprite = color_2;
                break;
            case 2:
                speed_walk = 0.1f;
                time_salto = 1f;
                gravedad_caida = 21;
                velocidad_rastreo = 5;
                color_sprite = color_3;
                break;
        }
        // time_matar counts only while the fight is running, so it measures the fight's length.
        if (iniciar)
        {
            time_matar += Time.deltaTime;
            sprite_boss.color = color_sprite;
            if (caminar == true)
            {
                anim.SetBool("caminar", caminar);
                anim.SetInteger("Num_ataque", num_ataque);
                // Random.Range with ints excludes the upper bound, so the next limit is 3 or 4,
                // which means 4 or 5 hops before the next jump.
                if (contador_salto > cuantos_saltos)
                {
                    contador_salto = 0;
                    cuantos_saltos = Random.Range(3, 5);
                    anim.SetBool("caminar", false);
                    caminar = false;
                    comenzar_contar = true;
                }
            }
            anim.SetBool("salto", salto);
            
           
            // After 3 seconds salto is raised. Walking resumes only once Jump has cleared
            // salto_rastreo on exit and the boss is back on the ground, and then the counter
            // restarts.
            if(comenzar_contar == true) 
            {
                time_cambios += Time.deltaTime;
                if(time_cambios > 3)
                {
                    salto = true;
                    if(salto == true && salto_rastreo == false && is_ground == true)
                    {
                        caminar = true;
                        time_cambios = 0;
                        comenzar_contar = false;
                    }
                }
            }
            if(restar_vida == true)
            {
                sprite_boss.color = Color.red;
                time_daño += Time.deltaTime;
                // Each 0.2 s of contact gives 0.1 s of red flash and 0.1 s of normal tint, then
                // takes 0.5 health, about 2.5 health per second.
                if(time_daño > 0.1f)
                {
                    sprite_boss.color = color_sprite;
                    if (time_daño > 0.2f)
                    {
                        vida_enemigo -= 0.5f;
                        time_daño = 0;
                    }
                }
                if(vida_enemigo < 0)
                {
                    Debug.Log("se murio");

                    iniciar = false;
                    caminar = false;
                    salto = false;
                }
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("pared"))
        {
            facingRight = !facingRight;
        }
        if (collision.gameObject.CompareTag("Player"))
        {
            rg.AddForce(Vector2.up * 2, ForceMode2D.Impulse);
        }
    }
    private void Flip()
    {
        // Mirrors the sprite by negating the x scale and reverses the hop direction to match.
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;

        direccion *= -1;
    }
    private void salto_up()
    {
        // Jump's state update moves the boss toward pos_sky only while this is true, and Jump
        // resets it on state exit.
        salto_rastreo = true;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            restar_vida = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            restar_vida = false;
        }
    }
    public void muerte()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Hands the scene name "Inicio" to the fade, which darkens the screen and then loads that
    /// scene.
    /// </summary>
    public void cambio()
    {
        ui_win.cambio_activado("Inicio");
    }
}
