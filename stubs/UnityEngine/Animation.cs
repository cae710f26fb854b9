// Stand-in for the Unity engine: animation state and timing only, nothing is drawn; audio state only,
// nothing is heard.
using System;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime;
        public int nameHash;
    }

    /// <summary>The current state's normalized time grows by one a second from when it started, while the Animator is active.</summary>
    public class Animator : Behaviour
    {
        private int stateHash;
        private float startTime;
        private float startNormalized;

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char ch in name)
            {
                hash = unchecked(hash * 31 + ch);
            }
            return hash;
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            stateHash = stateNameHash;
            startTime = Time.time;
            startNormalized = float.IsInfinity(normalizedTime) ? 0f : normalizedTime;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // An Animator on an inactive object is not playing: its state info stays empty.
            if (!isActiveAndEnabled)
            {
                return new AnimatorStateInfo();
            }
            return new AnimatorStateInfo { normalizedTime = Time.time - startTime + startNormalized, nameHash = stateHash };
        }

        internal override void OnEnabled()
        {
            Play(0);
        }
    }

    /// <summary>Records the clip played; it counts as playing for one second.</summary>
    public class Animation : Behaviour
    {
        private float startTime = float.NegativeInfinity;

        public string clip { get; private set; }

        public bool isPlaying { get { return Time.time - startTime < 1f; } }

        public bool Play()
        {
            return Play("default");
        }

        public bool Play(string animation)
        {
            clip = animation;
            startTime = Time.time;
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
