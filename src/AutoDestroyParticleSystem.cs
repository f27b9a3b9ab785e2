/*
 * Destroys its GameObject on the first frame its ParticleSystem, fetched in Start, is not playing.
 */
using UnityEngine;

public class AutoDestroyParticleSystem : MonoBehaviour
{
    ParticleSystem _particleSystem;

    public void Start()
    {
        _particleSystem = GetComponent<ParticleSystem>();
    }

    public void Update()
    {
        if (_particleSystem.isPlaying)
        {
            return;
        }
        Destroy(gameObject);
    }
}
