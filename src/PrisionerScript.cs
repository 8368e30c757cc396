using UnityEngine;
using SWS;

/// <summary>
/// The escaped prisoner. The bike catches him by hitting him. With check true (level 1) that ends
/// the level; levels 6 and 9 clear check, and the thief bike takes off from where he was caught.
/// </summary>
public class PrisionerScript : MonoBehaviour
{
    public bool check = true;
    temp tp;
    Control_button cb;
    bool caught;

    void Start()
    {
        tp = GameObject.Find("Game").GetComponent<temp>();
        cb = GameObject.Find("Game").GetComponent<Control_button>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (caught || col.gameObject.tag != "Player")
            return;
        caught = true;
        GetComponent<navMove>().Stop();
        gameObject.SetActive(false);
        if (check == true)
        {
            tp.bikeParked();
            return;
        }
        // WayPoints[5] is the thief bike's path after the prisoner stage.
        tp.PrisionerBike.transform.position = transform.position;
        tp.EnablePrisionerBike(true);
        tp.PrisionerBike.GetComponent<navMove>().enabled = false;
        tp.PrisionerBike.GetComponent<navMove>().enabled = true;
        tp.PathforPrisionerBike(tp.WayPoints[5]);
        cb.EnableFireButton(true);
        cb.EnableThiefhealthbar(true);
        // On the last level the thief bike takes bullets only and leads on to the gang cars.
        if (PlayerPrefs.GetInt("level_Slt") == 9)
        {
            thiefBike Tbike = tp.PrisionerBike.GetComponent<thiefBike>();
            Tbike.lvl9_Select = true;
            Tbike.lastlvl = true;
        }
    }
}
