/*
 * Drives a gangster car that spins its wheels and, in chase mode, fills a bar while the bike stays
 * within 20 units. Ten seconds in range stops the chase and completes the level after 3 seconds.
 * Bullet hits drain its health, and at zero the pursuit passes to temp.GangsterCars[1]. Start
 * reads the Control_button and temp components on the "Game" object, so that object must exist
 * before Update or a collision runs.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
public class GangCar1 : MonoBehaviour
{
    public GameObject[] Wheels;
    public GameObject Bike;
    float Distance;
    float wheelspeed = 500;
    /// <summary>
    /// T_health is a static float set before this initializer, so the division is not integer: 1 /
    /// 10 * 15 gives 1.5 damage per bullet, and seven hits take 10 health below zero.
    /// </summary>
    float damage = 1 / T_health *15;
    float Gang_health = T_health;
    float dist;
    float downtimer;
    public Image ChaseBar;
    private Control_button cb;
    static float T_health = 10;
    private temp tp;
    public bool check=true;
    public Image GangCar_Health;
    float fillamount;
    bool counter;
	public GameObject Explosion;

    // Use this for initialization
    void Start()
    {
        cb = GameObject.Find("Game").GetComponent<Control_button>();
        tp = GameObject.Find("Game").GetComponent<temp>();	
        // With check false the car skips the chase logic in Update and only shows its health bar.
        if(check == false)
        {
            cb.EnableGangCar_health(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Wheels.Length;i++)
        Wheels[i].transform.Rotate(Vector3.right,Time.deltaTime * wheelspeed);

        if (check == true)//Gangster car
		{
            Distance = Cal_Distance();
            if (Distance <= 20)
            {
                // counter is set while the bike is out of range, so coming back restarts the timer
                // from 0 rather than from the drained value.
                if(counter==true)
                {
                    counter = false;
                    downtimer = 0;
                }
                downtimer += Time.deltaTime;
                ChaseBar.fillAmount = downtimer / 10;
                if (downtimer >= 10)
                {
                    GameObject OB1 = GameObject.Find("Item[Button] 2(Clone)");
                    Destroy(OB1);
                    GetComponent<navMove>().Stop();
                    tp.bikephysics();
                    cb.EnableChasebar(false);

                    tp.MuteBikeSounds();
                    // Invoke finds LvlComp by name, so renaming that method silently stops the
                    // level from completing; check = false keeps this block from running again.
                    Invoke("LvlComp", 3);
                    check = false;
                }
            }

            else
            {
                counter = true;
                downtimer -= Time.deltaTime;
                ChaseBar.fillAmount = downtimer / 10;
            }
        }
    }
    void OnCollisionEnter(Collision col)
    {
         if(col.gameObject.tag == "Bullet" && Gang_health > 0f)  //Bullets
           {
               Gang_health  -= damage;
               GangCar_Health.fillAmount = Gang_health / T_health;
			if (Gang_health <= 0f) {
				GameObject OB1 = GameObject.Find ("Item[Button] 2(Clone)");
				Destroy (OB1);
                    GangCar_Health.fillAmount = 1;
				tp.EnableGangasterCar_Lvl4 (true, 1);
				tp.Path_for_GangsterCar (tp.WayPoints [7], tp.GangsterCars [1]);
				tp.GangsterCars [1].transform.position = tp.GangsterCar2_Position [1].transform.position;
				// Disabling and re-enabling navMove runs its OnDisable and OnEnable again after
				// the new path and position are set.
				tp.GangsterCars [1].GetComponent<SWS.navMove> ().enabled = false;
				tp.GangsterCars [1].GetComponent<SWS.navMove> ().enabled = true;
				Explosion.SetActive (true);

				GetComponent<navMove>().Stop();
                tp.bikephysics();

				Invoke ("destroyGO", 0.7f);
                    tp.resumeBike();
			}
			
           }

        
    }
	void destroyGO()
	{
		this.gameObject.SetActive (false);
	}
    public float Cal_Distance()
    {
        return Vector3.Distance(Bike.transform.position,this.transform.position);
    }

    void LvlComp()
    {
        cb.LevelComp();
    }
}
