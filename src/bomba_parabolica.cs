/*
 * Launches a bomb by applying an impulse every frame for its first 0.05 seconds. It starts a dust
 * animation when it touches listed surfaces and destroys itself on a death zone.
 */
using UnityEngine;


public class bomba_parabolica : MonoBehaviour
{
    public Rigidbody2D rg;
    public Animator polvo;
    private bool mover;
    private float time;
    public int direccion;
    // Start is called before the first frame update
    void Start()
    {
        mover = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(mover == true)
        {
            // Perpendicular(2, direccion) is (-direccion, 2), so direccion -1 throws up and to the
            // right. The deltaTime / fixedDeltaTime factor keeps the total push tied to elapsed
            // time, not frame count.
            rg.AddForce(Vector2.Perpendicular(new Vector2(2, direccion)) * (Time.deltaTime / Time.fixedDeltaTime), ForceMode2D.Impulse);
            
            time += Time.deltaTime;
            if(time > 0.05f)
            {
                mover = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Untagged objects are included, so most untagged scenery also starts the dust animation.
        if(collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("Untagged") || collision.gameObject.CompareTag("pared_derecha") || collision.gameObject.CompareTag("pared_izquierda"))
        {
            polvo.enabled = true;
        }
        if(collision.gameObject.CompareTag("muerte"))
        {
            Destroy(gameObject);
        }
    }
}
