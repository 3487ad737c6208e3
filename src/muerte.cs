using UnityEngine;

public class muerte : MonoBehaviour
{
    public Transform player;
    public Transform revivir;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            player.position = revivir.position;
        }
    }
}
