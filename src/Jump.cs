using UnityEngine;

public class Jump : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    Boss_controller controlador;
    private float time;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        controlador = animator.gameObject.GetComponent<Boss_controller>();
        time = 0;

    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (controlador.salto_rastreo == true)
        {
            controlador.rg.simulated = false;
            controlador.pos_ataque = controlador.pos_player.position;
            controlador.pos_sky.position = new Vector2(controlador.pos_ataque.x, controlador.pos_sky.position.y);
            controlador.transform.position = Vector2.Lerp(controlador.transform.position, controlador.pos_sky.position, controlador.velocidad_rastreo * Time.deltaTime);
            time += Time.deltaTime;
        }
        if (time > controlador.time_salto)
        {
            controlador.salto = false;
            animator.SetBool("salto", false);
        }

    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        controlador.rg.gravityScale = controlador.gravedad_caida;
        controlador.rg.simulated = true;
        controlador.salto_rastreo = false;
    }
}
