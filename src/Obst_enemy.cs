/*
 * Knocks the player away after they collide with this obstacle. The collision only sets a flag,
 * and the impulse is applied once in the next Update, in the direction chosen by derecha or
 * izquierda.
 */
using UnityEngine;

public class Obst_enemy : MonoBehaviour
{
    public Player_Controller _player;
    public bool derecha;
    public bool izquierda;
    public bool activar;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(derecha == true && activar == true)
        {
            _player.rg2d.Sleep();
            // Perpendicular(2, -2) is (2, 2), so the player is pushed up and to the right.
            _player.rg2d.AddForce(Vector2.Perpendicular(new Vector2(2, -2)) * speed, ForceMode2D.Impulse);
            _player.rg2d.WakeUp();
            activar = false;
        }
        if (izquierda == true && activar == true)
        {
            _player.rg2d.Sleep();
            // Perpendicular(2, 2) is (-2, 2), an up-and-left push. If derecha is also set, the
            // block above has already cleared activar, so this one is skipped.
            _player.rg2d.AddForce(Vector2.Perpendicular(new Vector2(2, 2)) * speed, ForceMode2D.Impulse);
            _player.rg2d.WakeUp();
            activar = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            activar = true;
        }
    }
}
