/*
 * Runs the player each frame. A circle probe at pos sets is_ground for the animator. While mover
 * is true, axis input sets horizontal speed, and the Vertical button jumps from the ground or
 * starts a wall jump while a wall flag is set. Wall-tagged collisions raise the wall flags, and
 * Update clears them after half a second. LateUpdate then turns the sprite and the three bombs to
 * match the last Horizontal value, and the Jump button shows the weapon only while
 * barra_power.numero is above zero.
 */
using UnityEngine;


public class Player_Controller : MonoBehaviour {


    //variable para la velocidad del player
    public float speed;
    //variable para la fuerza de salto
    public float jump_force;
    //variable para controlar el suelo
    public bool is_ground;
    //variable para saber la posicion del objeto detector de suelo
    public Transform pos;
    //variable para dar el rango que puede detectado en el circulo creado
    public float radio;
    //variable para poner las capas del suelo
    public LayerMask what_is_ground;
    //variable para acceder al componente rigidbody
    public Rigidbody2D rg2d;
    //variables para guardar los axis 
    float Horizontal;
    /// <summary>
    /// Read only while mover is true, so it keeps its last value once movement is switched off.
    /// </summary>
    float Vertical;
    //variables para el salto en pared
    public bool salto_izquierda;
    /// <summary>
    /// Set by touching a wall tagged pared_izquierda and cleared after 0.5 s or when the timer
    /// below runs out.
    /// </summary>
    public bool pared_izquierda;
    /// <summary>
    /// Raised by pressing Vertical during a right-wall cling; cleared by the timer or by landing.
    /// </summary>
    public bool salto_derecha;
    public bool pared_derecha;
    /// <summary>
    /// Input moves the player only while this is true; win_game turns it off to take control at the
    /// finish.
    /// </summary>
    public bool mover;
    /// <summary>
    /// Shared by both wall branches, so it counts cling time for whichever wall flag is set.
    /// </summary>
    private float time_salto;
    //variables para acceder componento animacion
    public Animator anim;
    //dar direccon al personaje
    public bool facingRight;
    //variable para el salto bajo
    private bool salto_bajo;
    //variable que guarda gameobject del arma
    public GameObject arma;
    //variable para el Gameobject del polvo de salto
    public GameObject polvo_salto;
    //poder quitar vida 
    private bool poder_quitar_vida = true;
    /// <summary>
    /// quitar_vida signals damage by setting restar_vida on this counter instead of changing any
    /// value here.
    /// </summary>
    public contador_items vida;
    
    /// <summary>
    /// LateUpdate sets their direccion to -2 when the player turns right and to 2 when it turns
    /// left.
    /// </summary>
    public bomba_parabolica bomba_1, bomba_2,bomba_3;

    public barra_poder barra_power;
    //variables----------------------------------------------

    void Start () {
        //guarda componente rigidbody en rg2d
        rg2d = GetComponent<Rigidbody2D>();
        //guardar el componente animacion en la variable anim
        anim = GetComponent<Animator>();
        //desactiva el arma
        arma.SetActive(false);

    }//void start
	
	// Update is called once per frame
	void Update () {

        ///detectar si el personaje esta en contacto con el suelo con lo que hemos creado
        is_ground = Physics2D.OverlapCircle(pos.position, radio, what_is_ground);
        //envia el dato a la animaciones
        anim.SetBool("en_suelo", is_ground);
        //pasar informacion a las animaciones---------
        anim.SetFloat("vSpeed", rg2d.velocity.y);

        // When mover is false neither axis is read and the horizontal velocity is left to physics.
        if (mover) {
            //añadir velocidad al codigo
            Horizontal = Input.GetAxis("Horizontal");
            Vertical= Input.GetAxis("Vertical");
            //velocidad del personaje
            rg2d.velocity = new Vector2(Horizontal * speed, rg2d.velocity.y);
            
            // The walk animation follows the velocity just assigned, e.g. an axis of 0.3 with
            // speed 5 gives 1.5, so it walks.
            if (rg2d.velocity.x != 0) {
                //si te mueves activa la animacion de caminar
                anim.SetBool("caminar", true);
            }
            if (rg2d.velocity.x == 0) {
                //si te paras no hay animacion de  caminar
                anim.SetBool("caminar", false);
            }
        }//crear controlador de cambio de position

        // GetButtonDown fires once per press, so holding the button never repeats the impulse.
        if (Input.GetButtonDown("Vertical") && is_ground && mover) {
            rg2d.AddForce(Vector2.up * jump_force, ForceMode2D.Impulse);
        }

        //salto hacia abajo sin tocar el suelo
        if (Vertical < 0 && !is_ground && mover) {
            // Runs every frame while the stick is held down in the air. Each time it adds a
            // downward impulse of twice jump_force, e.g. -10 for a jump_force of 5, and shows the
            // dust that polvo_salto.polvo hides again.
            rg2d.Sleep();
            anim.SetBool("salto_abajo",true);
            polvo_salto.SetActive(true);
            rg2d.AddForce(Vector2.up * -(jump_force*2), ForceMode2D.Impulse);
            
        }

        //deteccion salto lateral  pared_izquierda
        if (pared_izquierda) {
            //para el rigidbody
            rg2d.Sleep();
            //detector de tiempo saltado
            time_salto = time_salto + Time.deltaTime;

            // Ends the cling after half a second whether or not a jump was pressed, waking the
            // body and clearing both left flags.
            if(time_salto >= 0.5f) {

                time_salto = 0;
                rg2d.WakeUp();
                //para que quede inactivo de nuevo el salto lateral
                pared_izquierda = false;
                //para poder saltar de nuevo de pared a pared
                salto_izquierda = false;
            }

            // A press during the cling starts the wall jump and stops the slide animation.
            if (Input.GetButtonDown("Vertical")) {
                anim.SetBool("resbalar", false);
                salto_izquierda = true;
            }
            if (salto_izquierda==true) {

                Horizontal = -1;
                // Perpendicular turns (2,2) into (-2,2), so the impulse is (-6,6), up and to the
                // left. Forcing Horizontal to -1 makes LateUpdate face left. The impulse repeats
                // every frame until the timer or landing clears salto_izquierda.
                rg2d.AddForce((Vector2.Perpendicular(new Vector2(2,2))*3), ForceMode2D.Impulse);

            }

        }

        //deteccion salto lateral  pared_derecha
        if (pared_derecha) {
            //para el rigidbody
            rg2d.Sleep();
            //detector de tiempo saltado
            time_salto = time_salto + Time.deltaTime;

            // Same half-second limit as the left wall, using the same timer.
            if (time_salto >= 0.5f) {

                time_salto = 0;
                rg2d.WakeUp();
                //para que quede inactivo de nuevo el salto lateral
                pared_derecha = false;
                //para poder saltar de nuevo de pared a pared
                salto_derecha = false;
            }

            if (Input.GetButtonDown("Vertical")) {
                anim.SetBool("resbalar", false);
                salto_derecha = true;
            }

            if (salto_derecha == true) {

                Horizontal = 1;
                // Perpendicular turns (2,-2) into (2,2), so the impulse is (6,6), up and to the
                // right, repeated each frame while salto_derecha holds.
                rg2d.AddForce((Vector2.Perpendicular(new Vector2(2, -2)) * 3), ForceMode2D.Impulse);

            }

        }

        // The weapon appears only if power remains at the press, but releasing the button always
        // hides it.
        if (Input.GetButtonDown("Jump")&&barra_power.numero>0) {
            //activar arma
            arma.SetActive(true);
        }
        if (Input.GetButtonUp("Jump")) {
            //desactiva el arma
            arma.SetActive(false);
        }

        //desactiva los saltos
        if (is_ground) {
            // Landing clears the wall-jump flags and the slide animation but leaves
            // pared_izquierda and pared_derecha to the timer.
            anim.SetBool("resbalar", false);
            salto_derecha = false;
            salto_izquierda = false;
        }

      //-----------------------------
    }//void update


    /// <summary>
    /// Any new contact, not just ground, ends the dive animation below.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {

        //detectar pared collider reslabar izquierda
        if (collision.gameObject.CompareTag("pared_izquierda")) {

            pared_izquierda = true;

            //activar animacion de resbalar
            anim.SetBool("resbalar", true);

        }
        //detectar pared collider reslabar derecha
        if (collision.gameObject.CompareTag("pared_derecha")) {

            pared_derecha = true;
            //activar animacion de resbalar
            anim.SetBool("resbalar", true);

        }

        //desactiva la animacion de salto hacia abajo
        anim.SetBool("salto_abajo", false);


        //animacion atacado si tocas al enemigo
        if (collision.gameObject.CompareTag("Enemy")&& poder_quitar_vida) {
            
            // Only plays the hit animation; the life loss itself happens in quitar_vida, which
            // also resets atacado.
            anim.SetBool("atacado", true);
        }


    }//on_collision_enter2d


    /// <summary>
    /// Falling into a muerte trigger costs life directly, without the poder_quitar_vida check used
    /// for enemies.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) {
        //detectar fondo del abismo
        if (collision.gameObject.CompareTag("muerte")) {
            
            quitar_vida();

        }
            


    }


    /// <summary>
    /// Runs after Update, so it sees this frame's Horizontal, including the value a wall jump
    /// forced.
    /// </summary>
    private void LateUpdate() {


        if (Horizontal > 0 && !facingRight) {

            Flip();
            //cambiar direccion ataque
            bomba_1.direccion = -2;
            bomba_2.direccion = -2;
            bomba_3.direccion = -2;
        } else if (Horizontal < 0 && facingRight) {

            Flip();
            //cambiar direccion ataque
            bomba_1.direccion = 2;
            bomba_2.direccion = 2;
            bomba_3.direccion = 2;
        }


    }


    /// <summary>
    /// Negating localScale.x mirrors the sprite and keeps its size, e.g. 1 becomes -1 and back.
    /// </summary>
    void Flip() {

        facingRight = !facingRight;

        Vector3 escala = transform.localScale;

        escala.x = escala.x * -1;

        transform.localScale = escala;
    }//void flip

    /// <summary>
    /// Clears atacado so the hit animation stops once the damage is signalled.
    /// </summary>
    public void quitar_vida() {
        vida.restar_vida = true;
        anim.SetBool("atacado", false);
    }//para animacion con evento

    /// <summary>
    /// While this flag is false, touching an enemy no longer starts the hit animation.
    /// </summary>
    void para_quitar_vida() {
        poder_quitar_vida = false;
    }

    void para_no_quitar_vida() {
        poder_quitar_vida = true;
    }

    /// <summary>
    /// Only writes a log message.
    /// </summary>
    void activar_bomba() {
        Debug.Log("bomba");
    }
}//class
