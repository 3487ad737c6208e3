/*
 * Shows a particle object for tiempo seconds the first time the player enters the trigger. una_vez
 * stops it from showing again even though activar stays set.
 */
using UnityEngine;

public class bander_script : MonoBehaviour
{
    public bool activar;
    public GameObject particulas;
    public float tiempo;
    private float time;
    private bool una_vez = true;
    private void Update()
    {
        if(activar == true && una_vez == true)
        {
            particulas.SetActive(true);
            time += Time.deltaTime;
            if(time > tiempo)
            {
                particulas.SetActive(false);
                una_vez = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            activar = true;
        }
    }
}
