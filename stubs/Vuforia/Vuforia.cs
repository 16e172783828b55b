// Stand-in for the Vuforia AR library: only what the build needs until the scan issue fills it.
using UnityEngine;

namespace Vuforia
{
    public class TrackableBehaviour : MonoBehaviour
    {
        public string TrackableName;

        /// <summary>The camera finds (or loses) the target on this object: the player's track and lose.</summary>
        public static void SetTracked(GameObject target, bool found) { }
    }
}
