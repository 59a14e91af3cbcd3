// Stand-in for Unity's AudioSource, ParticleSystem, CanvasGroup and SpriteAtlas: components that hold
// their values; nothing is played or drawn.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float time { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// This only sets the flag and plays nothing, so isPlaying stays true until Stop, even for
        /// a clip that does not loop, where Unity clears it when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }
    }

    public sealed class ParticleSystem : Component
    {
        bool m_Playing;

        public bool isPlaying => m_Playing;

        public EmissionModule emission => new EmissionModule(this);

        public void Play() => m_Playing = true;

        // No particles are simulated: none are read, and set ones are dropped.
        public int GetParticles(Particle[] particles) => 0;

        public void SetParticles(Particle[] particles, int size) { }

        internal float m_RateOverTime = 10f;

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system) { m_System = system; }

            public float rateOverTime
            {
                get { return m_System.m_RateOverTime; }
                set { m_System.m_RateOverTime = value; }
            }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public float remainingLifetime { get; set; }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        internal SpriteAtlas() { }
    }
}
