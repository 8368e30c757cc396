/*
 * Runs the second gangster car, which spins its wheels and loses health on each collision with a
 * "Bullet" tagged object. At zero health it stops and explodes, then after 2 seconds shows the
 * last-level screen when level_Slt is 9 and otherwise completes the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SWS;
public class GangCar2 : MonoBehaviour
{
    public GameObject[] Wheels;
    float wheelspeed = 500;
    /// <summary>
    /// T_health is a static float set before this initializer, so this is float division giving 1.0
    /// damage per hit, not integer 0.
    /// </summary>
    float damage = 1 / T_health * 10;//10 Bullets for destroying car
    float Gang_health = T_health;
    static float T_health = 10;
    public Image GangCar_Health;
    float fillamount;
    private Control_button cb;
    private temp tp;
    public GameObject Explosion;

    void OnCollisionEnter(Collision col)
    {
        // The health > 0 test ignores hits after destruction, so the finishing sequence runs only
        // once.
        if (col.gameObject.tag == "Bullet" && Gang_health > 0f)  //Bullets
        {
            Gang_health -= damage;
            // Ten hits take health to exactly 0, which the <= test catches.
            GangCar_Health.fillAmount = Gang_health / T_health;
            if (Gang_health <= 0f)
            {

                GameObject OB1 = GameObject.Find("Item[Button](Clone)");
                Destroy(OB1);

                tp.GangsterCars[1].GetComponent<navMove>().enabled = false;
                tp.bikephysics();
                GetComponent<SWS.navMove>().Stop();
                Explosion.SetActive(true);
                // level_Slt is written by LvlSelScreen.LvlSelection, where 9 is the highest value
                // it stores.
                if (PlayerPrefs.GetInt("level_Slt") == 9)
                {
                    Invoke("LvlComp1", 2);
                }
                else

                {
                    Invoke("LvlComp", 2);
                }


            }
        }
    }

    void LvlComp()
    {
        cb.LevelComp();
    }
    void LvlComp1()
    {
        cb.LastLvlScreen.SetActive(true);
    }
    void Start()
    {
        cb = GameObject.Find("Game").GetComponent<Control_button>();
        tp = GameObject.Find("Game").GetComponent<temp>();
    }
    void Update()
    {
        for (int i = 0; i < Wheels.Length; i++)
            Wheels[i].transform.Rotate(Vector3.right, Time.deltaTime * wheelspeed);
    }
}
