// Stand-in for the Unity engine: audio and animation. Nothing is heard or drawn: each playback and
// trigger prints a line, so a person sees what happened.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("[Audio] play " + clip + " at volume " + volume);
        }

        public void Stop()
        {
            Console.WriteLine("[Audio] stop " + clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("[Audio] play " + clip + " at volume " + volumeScale);
        }
    }

    public class AnimationClip : Object
    {
        /// <summary>
        /// length is a settable field here, unlike Unity, where AnimationClip.length can only be
        /// read.
        /// </summary>
        public float length;
    }

    public struct AnimatorTransitionInfo
    {
        public int nameHash { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { Console.WriteLine("[Animator] " + this.name + " trigger " + name); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            Console.WriteLine("[Animator] " + name + " play state " + stateNameHash + " from " + normalizedTime);
        }

        /// <summary>
        /// Always returns an empty transition whose nameHash is 0, unlike Unity, which reports the
        /// layer's current transition.
        /// </summary>
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }
    }
}
