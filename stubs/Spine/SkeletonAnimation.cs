// Stand-in for the Spine animation runtime, a renderer: an animation that is queued or cleared is
// printed as one line on standard output, and nothing is drawn.
using System;
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public void AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Console.WriteLine("animation queued: " + animationName);
        }

        public void ClearTracks()
        {
            Console.WriteLine("animation tracks cleared");
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state = new Spine.AnimationState();
        public float timeScale = 1f;
    }
}
