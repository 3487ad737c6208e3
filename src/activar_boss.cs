/*
 * Starts the boss arena when the player leaves this trigger. It switches on three item spawners
 * and the boss health bar, makes the box solid, and after 10 seconds sets the boss's iniciar flag.
 */
using UnityEngine;

public class activar_boss : MonoBehaviour
{
    public Boss_controller boss;
    public BoxCollider2D box;
    public aparecer_items[] items;
    public GameObject vida_boss;
    public bool activar;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(activar == true)
        {
            // Expects at least three spawners in items; these lines set the flags again every
            // frame during the countdown.
            items[0].actividado = true;
            items[1].actividado = true;
            items[2].actividado = true;
            vida_boss.SetActive(true);
            // Turning the trigger into a solid collider keeps the player inside the arena.
            box.isTrigger = false;
            time += Time.deltaTime;
            if (time > 10)
            {
                boss.iniciar = true;
                time = 0;
                activar = false;
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            activar = true;
        }
    }
}
