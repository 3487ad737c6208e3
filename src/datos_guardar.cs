using UnityEngine;
using UnityEngine.UI;

public class Datos_guardar : MonoBehaviour
{
    public bool guardar_;
    public string nombre;
    public Text escrito;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        DontDestroyOnLoad(gameObject);

        if(guardar_ == true && escrito != null)
        {
            nombre = escrito.text;
        }
    }
    public void guardar_datos()
    {
        if(escrito.text != null)
        {
            guardar_ = true; 
            
        }
    }
}
