/*
 * Runs the fleeing bike in chase levels. It spins its wheels each frame, takes damage on hits, and
 * on the last hit stops, explodes and hands control back to temp. Its references to temp and
 * Control_button come from the object named Game in Start. In normal mode, contact from the player
 * or a bullet hurts it, and its death either completes level 4 or shows the RateUs panel. In
 * lvl9_Select mode only bullets count, and on death it removes itself and releases the next
 * gangster car.
 */
using UnityEngine;
using SWS;
using UnityEngine.UI;
using DG.Tweening;


public class thiefBike : MonoBehaviour
{
    Control_button cb;
    /// <summary>
    /// With health 10, damage is (1/10)*20 = 2, so five hits empty the bar; after one hit the fill
    /// is 8/10 = 0.8. The static health is initialized before the instance fields below read it.
    /// </summary>
    static float health = 10f;
    float wheelspeed = 500f;
    float damage = (1 / health) * 20f;
    float player_health = health;
    temp tp;
    public GameObject Thief;

    [SerializeField]
    private Animator animator;

    public GameObject[] Wheels;

    public bool lvl9_Select;
    public bool lastlvl;

    float fillamount;
    public Image HealthBar;

    public GameObject Explosions; 

    GangCar1 Gc1;


    void OnCollisionEnter(Collision col)
    { 

        if (lvl9_Select == false)
        {
            // The player_health > 0 test makes hits after death do nothing, so the death steps run
            // only once.
            if ((col.gameObject.tag == "Player" || col.gameObject.tag == "Bullet") && player_health > 0)
            {

                player_health -= damage;
                HealthBar.fillAmount = player_health / health;

                if (player_health <= 0)
                {
                     GameObject FireGo = GameObject.Find("Item[Button](Clone)");
                    Destroy(FireGo);
                    cb.EnableThiefhealthbar(false);
                    tp.bikephysics();
                    GetComponent<navMove>().Stop();
                    tp.bikephysics();
                    Explosions.SetActive(true);

                    // Level index 4 ends with LevelComp after half a second; any other level shows
                    // the RateUs panel instead.
                    if (PlayerPrefs.GetInt("level_Slt") == 4)
                        Invoke("IlvlComp1", 0.5f);
                    else
                        Invoke("IlvlComp", 0.5f);

                }
            }
        }
        else
        {
            if(lvl9_Select == true)
            {
                if (col.gameObject.tag == "Bullet" && player_health > 0)
                {
                    player_health -= damage;
                    HealthBar.fillAmount = player_health / health;

                    if (player_health <= 0)
                    {
                        cb.EnableThiefhealthbar(false);
                        GameObject FireGo = GameObject.Find("Item[Button](Clone)");
                        Destroy(FireGo);
                        GetComponent<navMove>().Stop();
                        tp.bikephysics();
                        Explosions.SetActive(true);
                        // Invoke only schedules the destroy, so the lines below still run this
                        // frame: the player bike is unfrozen right after bikephysics froze it, and
                        // the next car is released.
                        Invoke("DestroyGO", 0.5f);

                        tp.resumeBike();
                        // lastlvl brings back car 0 exactly as temp's level 7 case does; otherwise
                        // car 1 appears at GangsterCar2_Position[1] on WayPoints[7], with its
                        // health bar shown.
                        if (lastlvl == true)
                        {
                            tp.EnableGangasterCar_Lvl4(true, 0);
                            tp.GangsterCars[0].transform.position = tp.GangsterCar1_Position[1].transform.position;
                            Gc1 = GameObject.Find("Gangster_Car 1").GetComponent<GangCar1>();
                            Gc1.check = false;
                            tp.GangsterCars[0].GetComponent<navMove>().enabled = false;
                            tp.GangsterCars[0].GetComponent<navMove>().enabled = true;
                            tp.Path_for_GangsterCar(tp.WayPoints[6], tp.GangsterCars[0]);
                            tp.GangsterCars[0].GetComponent<UnityEngine.NavMeshAgent>().speed = 15;
                        }
                        else
                        {
                            cb.EnableGangCar_health(true);
                            tp.EnableGangasterCar_Lvl4(true, 1);
                            tp.Path_for_GangsterCar(tp.WayPoints[7], tp.GangsterCars[1]);
                            tp.GangsterCars[1].transform.position = tp.GangsterCar2_Position[1].transform.position;
                            tp.GangsterCars[1].GetComponent<navMove>().enabled = false;
                            tp.GangsterCars[1].GetComponent<navMove>().enabled = true;
                        }
                        

                    }


                }
            }

           
        }

    }




    void DestroyGO()
    {
        Destroy(this.gameObject);
    }





    void Start()
    {
        tp = GameObject.Find("Game").GetComponent<temp>();
        cb = GameObject.Find("Game").GetComponent<Control_button>();
        animator.SetFloat("speed", 1.1f);
    }

    void Update()
    {
        // Spins each wheel 500 degrees per second around its local x axis, independent of how fast
        // the bike actually moves; Wheels needs at least two entries.
        Wheels[0].transform.Rotate(Vector3.right, Time.deltaTime * wheelspeed);
        Wheels[1].transform.Rotate(Vector3.right, Time.deltaTime * wheelspeed);
    }

    void IlvlComp()
    {
        cb.RateUs.SetActive(true);
    }
    void IlvlComp1()
    {
        cb.LevelComp();
    }
}
