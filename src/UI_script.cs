/*
 * Refreshes the HUD every frame. It shows the count of defeated enemies whenever contar_enemigo
 * is raised and as many of the three big coin icons as contador_monedotas. It also applies the
 * options panel state that opciones toggles. Finally it copies the name held by the No_destruir
 * object into two labels.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_script : MonoBehaviour {

    //variables para texto contador enemigos
    [Header("contar enemigos")]
    public int num_contador;
    public bool contar_enemigo;
    public Text con_enemigo;

    //variables para contar monedas
    [Header("contador de monedotas")]
    public contador_items monedotas;
    public GameObject[] monedotas_items;

    //variables para las opciones
    [Header("opciones")]
    public GameObject panel_opciones;
    /// <summary>
    /// Starts false, so the options panel stays hidden until opciones is first called.
    /// </summary>
    bool activar_opciones;


    //variables para buscar nombre
    [Header("buscar nombre")]
    public GameObject buscar_nombre;
    public Datos_guardar no_destruir;
    public Text elName;
    public Text name_2;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        // destruir_enemy counts each enemy in num_contador, so two defeated in one frame show as two.
        if (contar_enemigo) {
            //dar el dato para sacar por pantalla
            con_enemigo.text = num_contador.ToString();
            //para desactivar codigo hasta el proximo enemigo
            contar_enemigo = false;
        }

        // Needs at least three icons; counts outside 0 to 3 match no case and leave the icons as
        // they were.
        switch (monedotas.contador_monedotas) {

            case 0:
                //desactivar todas
                monedotas_items[0].SetActive(false);
                monedotas_items[1].SetActive(false);
                monedotas_items[2].SetActive(false);
                break;

            case 1:
                //activar la primera
                monedotas_items[0].SetActive(true);
                monedotas_items[1].SetActive(false);
                monedotas_items[2].SetActive(false);
                break;
            case 2:
                //activar las dos primeras
                monedotas_items[0].SetActive(true);
                monedotas_items[1].SetActive(true);
                monedotas_items[2].SetActive(false);
                break;
            case 3:
                //activar todas
                monedotas_items[0].SetActive(true);
                monedotas_items[1].SetActive(true);
                monedotas_items[2].SetActive(true);
                break;


        }//switch

        //codigo opciones
        //menu
        panel_opciones.SetActive(activar_opciones);

        //encontrar objeto y variable
        buscar_nombre = GameObject.Find("No_destruir");
        // Looked up every frame, so a No_destruir object with Datos_guardar must exist in every
        // scene using this HUD.
        no_destruir = buscar_nombre.GetComponent<Datos_guardar>();
        //poner los nombre le coincida
        elName.text = no_destruir.nombre;
        // Both labels always show the same stored name.
        name_2.text = no_destruir.nombre;
        //------------------------


    }//void update

    //funcion para el menu de opciones
    public void opciones() {
        //activar desactivar las opciones
        activar_opciones = !activar_opciones;
    }//void opciones
}//class
