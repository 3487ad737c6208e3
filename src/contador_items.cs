/*
 * Counts pickups, lives, bombs and big coins for the player. Trigger callbacks only raise flags,
 * and Update applies them on the next frame: it changes counters, refreshes the text, shows hearts
 * for the life count, and sends the player to the "Inicio" scene through the curtain at zero
 * lives. A bomb spawned by key press lowers the count on the following frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class contador_items : MonoBehaviour
{
    public float num_vida = 3;
    public Text num_ui;
    public string name_tag;
    public GameObject[] corazones;
    private bool cont_vida;
    public bool restar_vida;
    public logo_script cortina;
    public int num;
    private bool contar;
    [Header("Bombas")]
    public GameObject bombas;
    public int num_bomba;
    public Transform trans_bomba;
    private bool restar_num;
    [Header("contar monedotas")]
    public bool monedotas;
    private bool contar_monedota;
    public int contador_monedotas;
    [Header("arma alcohol")]
    public bool arma;
    public barra_poder barra_power;

    // Update is called once per frame
    void Update()
    {
        if (contar == true)
        {
            num++;
            num_ui.text = num.ToString();
            contar = false;
            // A weapon pickup refills the power bar to 10 and sets the count to exactly 1 instead
            // of adding.
            if(arma == true && barra_power != null)
            {
                barra_power.numero = 10;
                num = 1;
                num_ui.text = num.ToString();
            }
        }
        if(restar_num == true)
        {
            num--;
            num_ui.text = num.ToString();
            restar_num = false;
        }
        if (corazones != null) 
        {
            // The clamp runs before the increment, so a pickup at 3 lives shows 4 for one frame,
            // matches no case, and is cut back to 3 on the next frame.
            if(num_vida > 3)
            {
                num_vida = 3;
            }
            if (cont_vida == true)
            {
                num_vida++;
                cont_vida = false;
            }
            if (restar_vida == true)
            {
                num_vida--;
                restar_vida = false;
            }
            // Fractional values match no case, so the hearts stay as they were.
            switch (num_vida)
            {
                case 3:
                    corazones[0].SetActive(true);
                    corazones[1].SetActive(true);
                    break;
                case 2:
                    corazones[0].SetActive(true);
                    corazones[1].SetActive(false);
                    break;
                case 1:
                    corazones[0].SetActive(false);
                    corazones[1].SetActive(false);
                    break;
                case 0:
                    // This case repeats every frame while lives stay at 0.
                    cortina.designar_escena("Inicio");
                    cortina.activar();
                    break;
            }
        }
        if (bombas != null)
        {
            // The key is the digit in num_bomba, for example 2 means the "2" key, and a bomb needs
            // a count above zero.
            if (Input.GetKeyDown(num_bomba.ToString()) && num >0)
            {
                Instantiate(bombas, trans_bomba.position, trans_bomba.rotation);
                restar_num = true;
            }
        } 
        if (monedotas == true)
        {
            if (contar_monedota == true)
            {
                contador_monedotas++;
                contar_monedota = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag(name_tag))
        {
            contar = true;
        }
        if (collision.gameObject.CompareTag("item"))
        {
            cont_vida = true;
        }
        // Big coins are counted only on objects with monedotas enabled.
        if (collision.gameObject.CompareTag("monedota") && monedotas == true)
        {
            contar_monedota = true;
        }
    }
}
