// Small working replacement for the SWS waypoint mover: a path of waypoints and a mover that walks
// its object along them at its NavMeshAgent's speed.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    /// <summary>
    /// Starts from startPoint as it stands on the first frame after it is enabled, and halts at the
    /// last waypoint or on Stop(). Turning it off and on restarts it from where its object now is.
    /// </summary>
    public class navMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public int startPoint;
        int next = -1;
        bool moving;

        void OnEnable()
        {
            next = -1;
            moving = true;
        }

        void Update()
        {
            if (!moving || pathContainer == null) return;
            if (next < 0) next = startPoint;
            if (next >= pathContainer.waypoints.Length)
            {
                moving = false;
                return;
            }
            Vector3 target = pathContainer.waypoints[next].position;
            transform.position = Vector3.MoveTowards(transform.position, target, GetComponent<NavMeshAgent>().speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) == 0) next++;
        }

        public void Stop()
        {
            moving = false;
        }
    }
}
