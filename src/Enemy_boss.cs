/*
 * Moves a boss transform toward the player's x position. While perseguir is set it drifts slowly
 * toward a point 10 units above this object. Once fire foam has hit it more than 10 times it
 * switches to an attack that closes toward a point 3 units up at the speed field's rate.
 */
using UnityEngine;

public class Enemy_boss : MonoBehaviour
{
    public bool perseguir;
    public bool ataque;
    public Transform boss;
    public Transform player;
    public Vector2 pos;
    public float speed;
    public Animator anim;
    public int numeroDeAtaque;
    public int contador_daño;
    public float radio_detector;
    public LayerMask Player_layer;
    private float time_ataque;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(perseguir == true)
        {
            pos = player.position;
            anim.SetBool("atack_1", true);
            anim.SetBool("salto", true);
            
            // Factor 0.5 * deltaTime moves the boss about half the remaining distance per second,
            // an eased approach that never quite arrives.
            boss.transform.position = Vector2.Lerp(boss.transform.position, new Vector2(pos.x, transform.position.y + 10), 0.5f * Time.deltaTime);
        }
        if(ataque == true)
        {
            time_ataque += Time.deltaTime;
            perseguir = false;
            pos = player.position;
            anim.SetBool("atack_1", false);
            anim.SetBool("atack_2", true);
            boss.transform.position = Vector2.Lerp(boss.transform.position, new Vector2(pos.x, transform.position.y + 3), speed * Time.deltaTime);
        }
        // The 11th hit starts the attack, and ataque stays true from then on.
        if (contador_daño > 10 && ataque == false)
        {
            anim.SetBool("salto", false);
            ataque = true;
            anim.SetBool("salto", true);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            contador_daño++;
        }
    }
}
