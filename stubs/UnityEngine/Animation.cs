// Stand-in for the Unity engine: the animator, state machine behaviours and the navigation agent.
// What an animator controller asset would hold is given by the host through AddState.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        // A state holds while its bool or trigger parameter is set, or, with no parameter, while the
        // object is active; its clip events send a method to the object some seconds into the state.
        class State
        {
            public string name, parameter;
            public StateMachineBehaviour behaviour;
            public (float time, string method)[] events;
        }

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly List<State> states = new List<State>();
        State current;
        float time;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is true;

        public void AddState(string name, string parameter, StateMachineBehaviour behaviour, params (float, string)[] events) =>
            states.Add(new State { name = name, parameter = parameter, behaviour = behaviour, events = events });

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }

        // An animator that is off, or whose object is inactive, leaves its state and starts anew when on.
        internal void Step(bool on)
        {
            var next = on ? states.FirstOrDefault(s => s.parameter == null || GetBool(s.parameter)) : null;
            if (next != current)
            {
                current?.behaviour?.OnStateExit(this, default, 0);
                current = next;
                time = 0;
                current?.behaviour?.OnStateEnter(this, default, 0);
            }
            if (current == null) return;
            current.behaviour?.OnStateUpdate(this, default, 0);
            float before = time;
            time += Time.deltaTime;
            foreach (var e in current.events.Where(e => e.time >= before && e.time < time)) Engine.Send(gameObject, e.method);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? target;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }

        // Moves the object straight toward the destination, landing on it exactly.
        internal void Step()
        {
            if (target is not Vector3 d) return;
            var p = transform.position;
            var delta = d - p;
            float length = System.MathF.Sqrt(delta.x * delta.x + delta.y * delta.y), step = speed * Time.deltaTime;
            transform.position = length <= step ? d : p + new Vector3(delta.x / length * step, delta.y / length * step, 0);
        }
    }
}
