/*
 * Reacts when a Player-tagged collider enters this trigger, using the temp component on Game. With
 * LvlSel set, it ends the level through bikeParked. Otherwise it turns on the police lights,
 * removes the fire button, freezes the bike for one second, hides the parking marker and places
 * the prisoner.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class trigger : MonoBehaviour
{
    temp tp;
    PoliceLights PLights;
    public GameObject PrisionerMan_Pos;
    public bool LvlSel;
    void Start()
    {
        tp = GameObject.Find("Game").GetComponent<temp>();
        PLights = GameObject.Find("Bike").GetComponent<PoliceLights>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            if(LvlSel == true)
            tp.bikeParked();
            else
            {
                if (!PLights.activeLight)
                {
                    PLights.activeLight = true;
                }
                GameObject FireGo = GameObject.Find("Item[Button](Clone)");
                Destroy(FireGo);
                tp.bikephysics();
                // Resuminginvoke is called by name one second later to unfreeze the bike.
                Invoke("Resuminginvoke", 1);
                tp.Parking.SetActive(false);
                tp.SettingPrisioner(PrisionerMan_Pos);
            }
        }
    }

    void Resuminginvoke()
    {
        tp.resumeBike();
    }

}
