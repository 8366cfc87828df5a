// Stand-in for the Unity engine's rendering, sound, animation, light and particles: not the engine.
// These are devices, so each one records what it was asked in public state that a test can read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class AudioClip : Object { }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new();
        internal override void Cloned() => material = new Material { mainTexture = material.mainTexture };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public List<AudioClip> oneShots = new();

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots.Add(clip);
        internal override void Cloned() => oneShots = new();
    }

    public class Animator : Behaviour
    {
        public List<string> states = new(), triggers = new();

        public void Play(string stateName) => states.Add(stateName);
        public void SetTrigger(string name) => triggers.Add(name);
        internal override void Cloned() => (states, triggers) = (new(), new());
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Light : Behaviour { }

    public class ParticleSystem : Component
    {
        const float duration = 1f;
        float startTime;

        void OnEnable() => startTime = Time.time;

        /// <summary>True for its duration after it starts.</summary>
        public bool IsAlive(bool withChildren) => Time.time < startTime + duration;
    }
}
