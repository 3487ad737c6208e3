/*
 * Lets the jump dust object hide itself again through polvo.
 */
using UnityEngine;

public class polvo_salto : MonoBehaviour
{

    public void polvo() {
        //desactivar polvo de salto
        gameObject.SetActive(false);
    }

}
