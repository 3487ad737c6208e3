/*
 * Pulls a collectible toward the collector once the player touches it. It destroys the collectible
 * 0.5 seconds after it reaches an object tagged "recolector".
 */
using UnityEngine;

public class moneda_script : MonoBehaviour
{
    public bool mover;
    public Transform recolector;
    private bool destruirlo;
    private float time;

    // Update is called once per frame
    void Update()
    {
        if (mover == true)
        {
            // A factor of 5 * deltaTime closes about a twelfth of the gap each frame at 60 fps,
            // easing in toward the collector.
            transform.position = Vector2.Lerp(transform.position, recolector.position, 5 * Time.deltaTime);
        }
        if (destruirlo == true)
        {
            destruir();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            mover = true;
        }
        // The collector only takes the item after the player has started the pull.
        if(mover == true && collision.gameObject.CompareTag("recolector"))
        {
            destruirlo = true;
        }
    }
    private void destruir()
    {
        time += Time.deltaTime;
        // The 0.5 s delay starts only once destruirlo is set, because time counts only inside
        // destruir.
        if(time >= 0.5f)
        {
            Destroy(gameObject);
        }
    }
}
