// Plain stand-in for the bike-physics asset: only the engine sounds that the level setup mutes.
// Riding is the host's part (it moves the bike).
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public BikeSounds bikeSounds = new BikeSounds();

    [System.Serializable]
    public class BikeSounds
    {
        public AudioSource LowEngine, HighEngine, IdleEngine, nitro;
    }
}
