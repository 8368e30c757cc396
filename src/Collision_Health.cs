using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bike's health. Each crash into "Traffic" costs 2 of 10, and the fifth one offers the revive
/// or game over. Control_button.giveReward restores the fields below.
/// </summary>
public class Collision_Health : MonoBehaviour
{
    public float player_health = 10f;
    public float h = 1f;
    public float fillamount = 1f;
    public Image HealthBar;
    float damage = 2f;
    temp tp;
    Control_button cb;

    void Start()
    {
        tp = GameObject.Find("Game").GetComponent<temp>();
        cb = GameObject.Find("Game").GetComponent<Control_button>();
    }

    void OnCollisionEnter(Collision col)
    {
        // Crashes after health has run out are ignored until a revive restores it.
        if (col.gameObject.tag == "Traffic" && player_health > 0)
        {
            player_health -= damage;
            h = fillamount = player_health / 10;
            HealthBar.fillAmount = h;
            if (player_health <= 0)
            {
                tp.MuteBikeSounds();
                cb.checkGOorReward();
            }
        }
    }
}
