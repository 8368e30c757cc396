using UnityEngine;

/// <summary>
/// The bike's gun. The fire button calls Fire, which spawns a copy of the Bullet prefab (tagged
/// "Bullet") at the bike. The opponents take their damage when a bullet hits them.
/// </summary>
public class bulletScript : MonoBehaviour
{
    public GameObject Bullet;

    public void Fire()
    {
        GameObject shot = Instantiate(Bullet);
        shot.transform.position = transform.position;
        shot.SetActive(true);
    }
}
