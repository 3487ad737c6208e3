/*
 * Takes over the player at the goal. Once a Player-tagged collider enters this trigger, each frame
 * freezes the body, disables input, eases the player toward pos_final and copies the coin count.
 * The win panel appears after three seconds.
 */
using UnityEngine.UI;
using UnityEngine;

public class win_game : MonoBehaviour {

    public Transform player_trans;
    public Player_Controller player_script;
    public Transform pos_final;
    public GameObject win;

    [Header("datos monedas y enemys")]
    public contador_items numero_monedas;
    public Text monedas_total;

    /// <summary>
    /// Never reset, so the finish sequence keeps running after the first entry.
    /// </summary>
    bool activar = false;
    /// <summary>
    /// Seconds elapsed since the player reached the goal.
    /// </summary>
    float time;



    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // The Lerp moves the player a fraction of the remaining distance equal to Time.deltaTime,
        // so it slows as it nears pos_final.
        if (activar) {
            //para el rigidbody
            player_script.rg2d.Sleep();
            //detector de tiempo
            time = time + Time.deltaTime;

            //desactivar movimiento
            player_script.mover = false;

            //mover al personaje hasta la posicion indicada
            player_trans.position = Vector3.Lerp(player_trans.position, pos_final.position, 1 * Time.deltaTime);
            //activar animacion de caminar
            player_script.anim.SetBool("caminar", true);


            // Copies the counter's displayed text, so the win screen shows the same coin total as
            // the HUD.
            monedas_total.text = numero_monedas.num_ui.text;


            //mostrar final canvas
            if (time > 3) {
                win.SetActive(true);
            }

        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.CompareTag("Player")) {
            // Only the Player tag starts the finish; other colliders are ignored.
            activar = true;
        }
    }

}
