/*
 * Once actividado is set, spawns a randomly chosen prefab from items at this object's position
 * about every 15 seconds, one per period.
 */
using UnityEngine;

public class aparecer_items : MonoBehaviour
{
    public GameObject[] items;
    public barra_poder barra;
    public float time;
    public int num;
    public bool aparecer;
    public bool actividado;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (actividado == true)
        {
            time += Time.deltaTime;
            if (time > 15)
            {
                aparecer = true;
                // The int overload of Random.Range excludes the maximum, so any index of items can
                // be chosen. An empty items array would leave no valid index.
                num = Random.Range(0, items.Length);
                time = 0;
            }
            if (aparecer == true)
            {
                Instantiate(items[num],transform.position,transform.rotation);
                aparecer = false;
            }
        }
    }
}
