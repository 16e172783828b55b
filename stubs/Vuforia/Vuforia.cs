// Stand-in for the Vuforia AR library: an image target that the camera finds or loses (the player's
// track and lose), telling the handlers on the target's object when its state changes.
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(bool tracked);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public string TrackableName;
        public bool Tracked;

        /// <summary>The camera finds (or loses) the target on this object: the player's track and lose.</summary>
        public static void SetTracked(GameObject target, bool found)
        {
            TrackableBehaviour t = target.GetComponent<TrackableBehaviour>();
            // A target that is off can't be seen, and only a change of state is told.
            if (!target.activeInHierarchy || t.Tracked == found) return;
            t.Tracked = found;
            foreach (ITrackableEventHandler h in target.GetComponents<ITrackableEventHandler>()) h.OnTrackableStateChanged(found);
        }
    }
}
