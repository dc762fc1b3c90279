// Stand-in for the Simple Waypoint System's mover (SWS.splineMove): it keeps whether the walker
// on its path is paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool paused;

        public void Pause(float seconds = 0f)
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }
    }
}
