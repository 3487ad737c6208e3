/*
 * Destroys the enemy object and, for real enemies, adds one to the kill counter and flags the UI
 * to update.
 */
using UnityEngine;

public class destruir_enemy : MonoBehaviour
{
    public GameObject enemigo;
    public UI_script contador_muertes;
    public bool is_enemy;
    public void destruir()
    {
        if (is_enemy == true)
        {
            //para sumar un punto
            contador_muertes.num_contador++;
            contador_muertes.contar_enemigo = true;
        }
        Destroy(enemigo);
    }
}
