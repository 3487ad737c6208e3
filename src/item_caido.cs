/*
 * Sets up a dropped item that flies toward a collector object found by name, and removes the item
 * after 10 seconds.
 */
using UnityEngine;

public class item_caido : MonoBehaviour
{
    public Rigidbody2D rg;
    public BoxCollider2D box;
    public moneda_script moneda;
    public GameObject recolector;
    public string nombre_recolector;
    private float time;
    // Start is called before the first frame update
    void Start()
    {
        // Find returns null when no object has that name, and the next lines then fail.
        recolector = GameObject.Find(nombre_recolector);
        moneda = GetComponent<moneda_script>();
        rg = GetComponent<Rigidbody2D>();
        box = GetComponent<BoxCollider2D>();
        // moneda_script moves the item toward this transform once the player touches it.
        moneda.recolector = recolector.transform;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 10)
        {
            // The item is removed after 10 seconds even if it is still flying to the collector.
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Untagged"))
        {
            // Once it lands, the item stops being physical, so later contacts come as trigger
            // events, which moneda_script handles.
            box.isTrigger = true;
            rg.isKinematic = true;
            rg.Sleep();
        }
    }
}
