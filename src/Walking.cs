using UnityEngine;

public class Walking : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    Boss_controller controlador;
    private float time_salto;
    private bool caminar;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        controlador = animator.gameObject.GetComponent<Boss_controller>();
        controlador.rg.gravityScale = 5;
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (controlador.is_ground)
        {
            time_salto += Time.deltaTime;
            if(time_salto > controlador.speed_walk)
            {
                controlador.contador_salto++;
                caminar = true;
                time_salto = 0;
            }
        }
        if(caminar)
        {
            controlador.rg.AddForce(Vector2.Perpendicular(new Vector2(10, controlador.direccion)) * 4, ForceMode2D.Impulse);
            caminar = false;
        }
    }
}
