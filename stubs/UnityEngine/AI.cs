// Stand-in for the Unity engine's NavMeshAgent (not rebuilt): there is no NavMesh, so each frame
// an enabled agent moves its object straight toward its destination at its speed and stops within
// stoppingDistance.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        bool hasDestination;
        Vector3 target;

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasDestination = true;
            return true;
        }

        internal void Move()
        {
            Vector3 way = target - transform.position;
            float left = way.magnitude - stoppingDistance;
            if (hasDestination && left > 0)
            {
                transform.position += way * (System.Math.Min(speed * Time.deltaTime, left) / way.magnitude);
            }
        }
    }
}
