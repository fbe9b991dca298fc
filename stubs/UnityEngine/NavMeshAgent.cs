// Stand-in for the Unity engine's NavMeshAgent. There is no navigation mesh: each frame the agent
// moves its object straight towards the destination by speed times deltaTime.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;

        public Vector3 destination { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move(float deltaTime)
        {
            Vector3 way = destination - transform.position;
            float step = speed * deltaTime, left = way.magnitude;
            transform.position = step >= left ? destination : transform.position + way * (step / left);
        }
    }
}
