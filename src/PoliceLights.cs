using UnityEngine;

/// <summary>
/// The bike's police lights. Parking and catching turn them on, and level completion turns them off.
/// </summary>
public class PoliceLights : MonoBehaviour
{
    public bool activeLight;
}
