/*
 * Spawns coin and star particle effects under the manager. Each coin effect steers its live
 * particles every frame so they converge on a target point.
 */
using UnityEngine;
using UnityEngine.Networking;

public class CoinsParticle : MonoBehaviour
{
    public ParticleSystem particleSystem;
    /// <summary>
    /// Fixed buffer: GetParticles fills at most 1000 entries, so any particles beyond that are not
    /// steered.
    /// </summary>
    ParticleSystem.Particle[] _particles = new ParticleSystem.Particle[1000];
    Vector3 _target;
    public void Play(Vector3 start, Vector3 target, float rateOverTime = 15f)
    {
        _target = target;
        particleSystem.transform.position = start;
        ParticleSystem.EmissionModule emission = particleSystem.emission;
        emission.rateOverTime = rateOverTime;
        particleSystem.Play();
        
    }

    public void Update()
    {
        if (!particleSystem.isPlaying) return;
        int length = particleSystem.GetParticles(_particles);

        var target = _target;

        for (int i = 0; i < length; i++)
        {
            // Covers the remaining distance evenly over the remaining lifetime. At 100 units away
            // with 0.5 s left, the speed is 200 units per second, so the particle reaches the
            // target as it expires.
            _particles[i].position += (target - _particles[i].position) / _particles[i].remainingLifetime * Time.deltaTime;
        }

        particleSystem.SetParticles(_particles, length);
    }
}
public class ParticleManager : Singleton<ParticleManager>
{

    public CoinsParticle coinsParticlePrefab;
    public ParticleSystem starParticlePrefab;

    public void PlayCoinsMove(Vector3 start, Vector3 target, float rateOverTime = 15f)
    {
        CoinsParticle particle = Instantiate<CoinsParticle>(coinsParticlePrefab, this.transform);
        particle.Play(start, target, rateOverTime);
    }

    public void PlayStar(Vector3 start)
    {
        // Only instantiates and positions the copy; Play is not called here.
        ParticleSystem particle = Instantiate<ParticleSystem>(starParticlePrefab, this.transform);
        particle.transform.position = start;
    }
}
