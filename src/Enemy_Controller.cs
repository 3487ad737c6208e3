/*
 * Moves an enemy between waypoints with a NavMeshAgent and keeps watching for a player. In
 * horizontal mode it switches waypoint when it reaches one on x. In vertical mode it switches on
 * an exact y match or a timeout, turning gravity on and off. Touching fire foam swaps the visible
 * sprite for a separate animation object.
 */
using UnityEngine;

public class Enemy_Controller : MonoBehaviour
{
    public LayerMask whatIsGround;
    public Transform checker;
    public bool isGrounded;
    private float radius = 0.3f;
    public Rigidbody2D rg;
    public UnityEngine.AI.NavMeshAgent agent;
    public float radio_detector;
    public LayerMask Rdetector;
    public Transform player_pos;
    public Collider2D[] Players;
    public string Player_detector;
    public LayerMask Player_layer;

    [Header("destinos")]
    public bool activar;
    public Transform[] pos_des;
    public int numero;
    public GameObject anim;
    public bool vertical;
    public bool horizontal;
    private float tiempo_pasado;
    public int tiempo_espera;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // The hit animation object stays hidden until fire foam touches the enemy.
        anim.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics2D.OverlapCircle(checker.position, radius, whatIsGround);
        if (activar == true)
        {
            tiempo_pasado += Time.deltaTime;
            // The loop body only reads pos_des[numero] except for the vertical y test, which
            // compares against each entry in turn.
            for (int i = 0; i < pos_des.Length; i++)
            {
                agent.destination = pos_des[numero].position;
                if (horizontal)
                {
                    if (Mathf.Abs(transform.position.x - pos_des[numero].position.x) < 0.01f)
                    {
                        // numero goes 0, 1, 0, so once it wraps only the first two waypoints are
                        // used.
                        numero++;
                        if (numero >= 2)
                        {
                            numero = 0;
                        }
                    }
                }
                if (vertical)
                {
                    // An exact float match is rare, so in practice the tiempo_espera timeout
                    // usually moves the enemy on.
                    if (transform.position.y == pos_des[i].position.y || tiempo_pasado > tiempo_espera)
                    {
                        numero++;
                        tiempo_pasado = 0;
                        // Heading for the second point turns on strong gravity so the enemy drops;
                        // wrapping back to the first turns gravity off again.
                        if (numero == 1)
                        {
                            rg.gravityScale = 5;
                        }
                        if (numero >= 2)
                        {
                            numero = 0;
                            rg.gravityScale = 0;
                        }
                    }
                }
            }
        }
        // The search stops once a player is found. If several colliders match the tag, the last
        // one in the array is kept.
        if (player_pos == null)
        {
            Players = Physics2D.OverlapCircleAll(transform.position, radio_detector, Player_layer);
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].gameObject.CompareTag(Player_detector))
                {
                    player_pos = Players[i].gameObject.transform;
                }
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            anim.SetActive(true);
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
