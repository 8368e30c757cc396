/*
 * Sets up the selected level when the scene starts and provides the helpers that other scripts
 * call during play. Awake reads the level index. Start applies the saved sound and control
 * settings, then switches over levels 0 to 9 to place the player bike, activate that level's
 * objects and chasers, and give each chaser a waypoint path. The cached Rigidbody, BikeControl,
 * PoliceLights and Control_button references are filled by EnablingComponents, which each level
 * case reaches before it uses them. trigger and thiefBike find this component on the object named
 * Game and call its freeze, resume, park, spawn and path helpers.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using SWS;

public class temp : MonoBehaviour
{
    public GameObject bikeObject;
    public GameObject CanvasObject, Parking;
    /// <summary>
    /// Bike_Position and Levels_Setting are indexed by level number, and Parking_Position is
    /// indexed the same way for levels 0 and 1, so these arrays need an entry for each level that
    /// uses them; the other arrays are indexed by fixed slots chosen in Start and thiefBike.
    /// </summary>
    public GameObject[] PrisionerBikePos, Bike_Position, Levels_Setting, Parking_Position, GangsterCar1_Position, GangsterCar2_Position;
    public GameObject Prisioner, Prisioner_Pos, PrisionerBike;
    public GameObject[] GangsterCars;
    public GameObject Armour;
    /// <summary>
    /// Waypoint paths handed to navMove components; Start and thiefBike use slots 0 to 4 and 6 to
    /// 8, so the array must reach at least index 8.
    /// </summary>
    public PathManager[] WayPoints;
    public GameObject Traffic;


    Rigidbody rb;
    BikeControl Bctrl;
    PoliceLights PLights;

    Control_button cb;
    trigger tr;
    PrisionerScript Pr;
    GangCar1 Gc1;
    thiefBike Tbike;
    /// <summary>
    /// Overwritten in Start with the active AudioSources found in the scene, so anything assigned
    /// in the Inspector is replaced.
    /// </summary>
    public AudioSource[] ASource;

    public GameObject LeftControlButton, RightControlButton, Bikesoundss;

    public int level;
    public GameObject PlightButton;
    private LanletraPlugin lanletra_plugin;

    /// <summary>
    /// Holds the sound setting read in Start; each level case re-enables Bikesoundss at its end
    /// only when this is true.
    /// </summary>
    bool checkforSounds = true;


    void Awake()
    {
        // Needs an active object tagged "LanletraPlugin". Without one, FindGameObjectWithTag
        // returns null and GetComponent throws.
        lanletra_plugin = GameObject.FindGameObjectWithTag("LanletraPlugin").GetComponent<LanletraPlugin>();
        // PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved the scene sets up
        // level 0; thiefBike reads the same key.
        level = PlayerPrefs.GetInt("level_Slt");
    }

    void Start()
    {
        ASource = FindObjectsOfType<AudioSource>();

        // A saved SoundValue of 1 means sound off. Bikesoundss, PlightButton and checkforSounds
        // are only set inside the loops, so if no AudioSource is found they keep their scene state
        // and checkforSounds stays true.
        int i = PlayerPrefs.GetInt("SoundValue");
        if (i == 1)
        {
            for (int j = 0; j < ASource.Length; j++)
            {
                ASource[j].mute = true;
                Bikesoundss.SetActive(false);
                PlightButton.SetActive(false);
                checkforSounds = false;
            }
        }

        else
        {
            for (int j = 0; j < ASource.Length; j++)
            {
                ASource[j].mute = false;
                 Bikesoundss.SetActive(true);
                PlightButton.SetActive(true);
                checkforSounds = true;
            }
        }


        // A Controls value of 1 hides the left and right control buttons; any other value,
        // including a missing key, shows them.
        if (PlayerPrefs.GetInt("Controls") == 1)
        {
            LeftControlButton.SetActive(false);
            RightControlButton.SetActive(false);
        }
        else
        {
            LeftControlButton.SetActive(true);
            RightControlButton.SetActive(true);
        }
         Traffic.SetActive(true);
        Time.timeScale = 1;
        // Each case follows one pattern: hide Bikesoundss and mute the engine, show the canvas,
        // cache references, move the bike to Bike_Position[level], enable that level's objects and
        // chasers, show the objective screen, then restore Bikesoundss from checkforSounds. A
        // level outside 0 to 9 matches no case and gets none of this setup.
        switch (level)
        {
            case 0:

                Time.timeScale = 1;
                Bikesoundss.SetActive(false);

                MuteBikeSounds();
                bikeObject.transform.position = Bike_Position[level].transform.position;
                EnablingComponents();
                Levels_Setting[level].SetActive(true);
                Parking.SetActive(true);
                tr = GameObject.Find("Parking_Position_Pointer").GetComponent<trigger>();
                Parking.transform.position = Parking_Position[level].transform.position;
                EnableCanvas(true);
                cb.EnableChasebar(false);
                cb.EnableFireButton(false);
                // With LvlSel true, the parking trigger finishes the level through bikeParked when
                // the player arrives.
                tr.LvlSel = true;
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;

            case 1:

                EnableCanvas(true);
                Bikesoundss.SetActive(false);
                MuteBikeSounds();
                Levels_Setting[level].SetActive(true);
                bikeObject.transform.position = Bike_Position[level].transform.position;
                Parking.SetActive(true);
                tr = GameObject.Find("Parking_Position_Pointer").GetComponent<trigger>();
                Parking.transform.position = Parking_Position[level].transform.position;
                // With LvlSel false, reaching the parking spot makes trigger place the prisoner
                // instead of ending the level.
                tr.LvlSel = false;
                EnablingComponents();
                cb.EnableChasebar(false);
                cb.EnableFireButton(false);
                cb.EnableObjectiveScreen(true);

                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;

            case 2:

                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                cb.EnableChasebar(false);
                cb.EnableThiefhealthbar(true);
                cb.EnableFireButton(false);
                Levels_Setting[level].SetActive(true);
                bikeObject.transform.position = Bike_Position[level].transform.position;
                PrisionerBike.transform.position = PrisionerBikePos[0].transform.localPosition;
                EnablePrisionerBike(true);
                // Turning navMove off and back on makes Unity run its OnDisable and OnEnable
                // callbacks again after the bike has been moved; the path is assigned right after
                // the restart.
                PrisionerBike.GetComponent<navMove>().enabled = false;
                PrisionerBike.GetComponent<navMove>().enabled = true;
                PathforPrisionerBike(WayPoints[1]);
                PrisionerBike.GetComponent<navMove>().startPoint = 45;
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;

            case 3:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                cb.EnableChasebar(true);
                cb.EnableFireButton(false);
                Levels_Setting[level].SetActive(true);
                bikeObject.transform.position = Bike_Position[level].transform.position;
                EnableGangasterCar_Lvl4(true, 0);
                GangsterCars[0].transform.position = GangsterCar1_Position[0].transform.position;
                GangsterCars[0].GetComponent<navMove>().enabled = false;
                GangsterCars[0].GetComponent<navMove>().enabled = true;
                Path_for_GangsterCar(WayPoints[2], GangsterCars[0]);
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;


            case 4:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                cb.EnableFireButton(true);
                bikeObject.transform.position = Bike_Position[level].transform.position;
                // Rotate turns relative to the current rotation, so the bike ends up 270 degrees
                // about Y from its scene orientation, not at an absolute heading.
                bikeObject.transform.Rotate(0, 270, 0);
                bikeObject.GetComponent<bulletScript>().enabled = true;
                EnableArmoured(true);
                Levels_Setting[level].SetActive(true);
                // From here the bike object no longer matches the Player tag that trigger and
                // thiefBike compare against.
                bikeObject.tag = "MyBike";
                PrisionerBike.transform.position = PrisionerBikePos[1].transform.localPosition;
                EnablePrisionerBike(true);
                PrisionerBike.GetComponent<navMove>().enabled = false;
                PrisionerBike.GetComponent<navMove>().enabled = true;
                // Sets the prisoner bike's NavMeshAgent speed for this level only; no other shown
                // level changes it.
                PrisionerBike.GetComponent<UnityEngine.NavMeshAgent>().speed = 8.8f;
                PathforPrisionerBike(WayPoints[0]);
                cb.EnableChasebar(false);
                cb.EnableThiefhealthbar(true);
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;

            case 5:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                cb.EnableFireButton(true);
                cb.EnableGangCar_health(true);
                bikeObject.transform.position = Bike_Position[level].transform.position;
                bikeObject.GetComponent<bulletScript>().enabled = true;
                EnableArmoured(true);
                Levels_Setting[level].SetActive(true);
                GangsterCars[1].transform.position = GangsterCar2_Position[0].transform.position;
                EnableGangasterCar_Lvl4(true, 1);
                // A relative turn again, applied after the car has been moved and activated.
                GangsterCars[1].transform.Rotate(0, 180, 0);
                GangsterCars[1].GetComponent<navMove>().enabled = false;
                GangsterCars[1].GetComponent<navMove>().enabled = true;
                Path_for_GangsterCar(WayPoints[3], GangsterCars[1]);
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;

            case 6:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                bikeObject.transform.position = Bike_Position[level].transform.position;
                bikeObject.transform.Rotate(0, 270, 0);
                cb.EnableFireButton(false);
                EnableArmoured(true);
                EnablePrisioner(true);
                // GameObject.Find only returns active objects, so this lookup comes after
                // EnablePrisioner activates the prisoner; check is cleared on the found
                // PrisionerScript before its path is set.
                Pr = GameObject.Find("Prisoner Man").GetComponent<PrisionerScript>();
                Pr.check = false;
                Prisioner.GetComponent<navMove>().enabled = false;
                Prisioner.GetComponent<navMove>().enabled = true;
                // Cases 6 and 9 set up the prisoner identically on WayPoints[4]; they differ only
                // in the bike's starting rotation.
                Prisioner.GetComponent<navMove>().pathContainer = WayPoints[4];
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;


            case 7:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                bikeObject.transform.position = Bike_Position[level].transform.position;
                cb.EnableFireButton(true);
                EnableArmoured(true);
                GangsterCars[0].transform.position = GangsterCar1_Position[1].transform.position;
                EnableGangasterCar_Lvl4(true, 0);
                // thiefBike repeats this same setup when its lastlvl chase ends: car 0 at
                // GangsterCar1_Position[1] on WayPoints[6] with speed 15.
                Gc1 = GameObject.Find("Gangster_Car 1").GetComponent<GangCar1>();
                Gc1.check = false;
                GangsterCars[0].GetComponent<navMove>().enabled = false;
                GangsterCars[0].GetComponent<navMove>().enabled = true;
                Path_for_GangsterCar(WayPoints[6], GangsterCars[0]);
                GangsterCars[0].GetComponent<UnityEngine.NavMeshAgent>().speed = 15;
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;
           
            case 8:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                bikeObject.transform.position = Bike_Position[level].transform.position;
                cb.EnableFireButton(true);
                EnableArmoured(true);
                PrisionerBike.transform.position = PrisionerBikePos[2].transform.position;
                EnablePrisionerBike(true);
                PrisionerBike.GetComponent<navMove>().enabled = false;
                PrisionerBike.GetComponent<navMove>().enabled = true;
                PathforPrisionerBike(WayPoints[8]);
                // The lookup follows EnablePrisionerBike. lvl9_Select makes thiefBike count only
                // bullet hits, and when it is destroyed it releases a gangster car.
                Tbike = GameObject.Find("TheifBike").GetComponent<thiefBike>();
                Tbike.lvl9_Select = true;   
                cb.EnableThiefhealthbar(true);
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;

            case 9:
                MuteBikeSounds();
                Bikesoundss.SetActive(false);
                EnableCanvas(true);
                EnablingComponents();
                bikeObject.transform.position = Bike_Position[level].transform.position;
                bikeObject.transform.Rotate(0, 180, 0);
                cb.EnableFireButton(false);
                EnableArmoured(true);
                EnablePrisioner(true);
                Pr = GameObject.Find("Prisoner Man").GetComponent<PrisionerScript>();
                Pr.check = false;
                Prisioner.GetComponent<navMove>().enabled = false;
                Prisioner.GetComponent<navMove>().enabled = true;
                Prisioner.GetComponent<navMove>().pathContainer = WayPoints[4];
                cb.EnableObjectiveScreen(true);
                if (checkforSounds == true)
                    Bikesoundss.SetActive(true);
                else
                    Bikesoundss.SetActive(false);
                break;


        }

        // Runs after the switch for any level value, including values with no case.
        lanletra_plugin.HideNativeAd();
    }


    /// <summary>
    /// Looks up every reference again on each call, because MuteBikeSounds and EnableBikeSounds
    /// call it too. rb comes from bikeObject, while BikeControl and PoliceLights come from the
    /// object named Bike, so both must exist and be active.
    /// </summary>
    public void EnablingComponents()
    {
        rb = bikeObject.GetComponent<Rigidbody>();
        Bctrl = GameObject.Find("Bike").GetComponent<BikeControl>();
        PLights = GameObject.Find("Bike").GetComponent<PoliceLights>();
        cb = GameObject.Find("Game").GetComponent<Control_button>();
    }

    void EnableCanvas(bool status)
    {
        CanvasObject.SetActive(status);
    }

    /// <summary>
    /// Freezes the player bike by making its Rigidbody kinematic and mutes the engine; resumeBike
    /// undoes both. rb is set through the MuteBikeSounds call at the start of each level case.
    /// </summary>
    public void bikephysics()
    {
        rb.isKinematic = true;
        MuteBikeSounds();
    }

    public void resumeBike()
    {
        rb.isKinematic = false;
        EnableBikeSounds();
    }
    /// <summary>
    /// Freezes the bike, switches the police lights on if they are off, then two seconds later
    /// calls IlvlComp, which reports completion through Control_button. Invoke goes by method name,
    /// so renaming IlvlComp breaks it without a compile error.
    /// </summary>
    public void bikeParked()
    {
        rb.isKinematic = true;
        MuteBikeSounds();
        if (!PLights.activeLight)
        {
            PLights.activeLight = true;

        }
        Invoke("IlvlComp", 2);
    }


    /// <summary>
    /// Mutes the four engine sources held by BikeControl.bikeSounds; refreshing the references
    /// first lets this run before a level case has cached them.
    /// </summary>
    public void MuteBikeSounds()
    {
        EnablingComponents();
        Bctrl.bikeSounds.LowEngine.mute = true;
        Bctrl.bikeSounds.HighEngine.mute = true;
        Bctrl.bikeSounds.IdleEngine.mute = true;
        Bctrl.bikeSounds.nitro.mute = true;
    }
    public void EnableBikeSounds()
    {
        EnablingComponents();
        Bctrl.bikeSounds.LowEngine.mute = false;
        Bctrl.bikeSounds.HighEngine.mute = false;
        Bctrl.bikeSounds.IdleEngine.mute = false;
        Bctrl.bikeSounds.nitro.mute = false;
    }



    public void EnablePrisioner(bool status)
    {
        Prisioner.SetActive(status);
    }
    /// <summary>
    /// Moves the prisoner to the given marker before activating it; trigger calls this when the
    /// bike reaches the parking spot and LvlSel is false.
    /// </summary>
    public void SettingPrisioner(GameObject PrisionerMan_Pos)
    {
        Debug.Log("coming here");
        Prisioner.transform.position = PrisionerMan_Pos.transform.position;
        EnablePrisioner(true);
    }



    public void EnablePrisionerBike(bool status)
    {
        PrisionerBike.SetActive(status);
    }

    void IlvlComp()
    {
        cb.LevelComp();
    }

    /// <summary>
    /// car indexes GangsterCars; the shown callers use only 0 and 1.
    /// </summary>
    public void EnableGangasterCar_Lvl4(bool status, int car)
    {
        GangsterCars[car].SetActive(status);
    }

    void ActivateArmour(bool status)
    {

    }
    /// <summary>
    /// Only sets the path. Callers toggle navMove themselves, and in Start the path is set after
    /// that restart.
    /// </summary>
    public void PathforPrisionerBike(PathManager WPoints)
    {
        PrisionerBike.GetComponent<navMove>().pathContainer = WPoints;
    }

    public void Path_for_GangsterCar(PathManager WPoints, GameObject GangCar)
    {
        GangCar.GetComponent<navMove>().pathContainer = WPoints;
    }

    void EnableArmoured(bool status)
    {
        Armour.SetActive(status);
    }

   /// <summary>
   /// Toggles Bikesoundss without changing the muted state of the engine sources or checkforSounds.
   /// </summary>
   public void soundsofBikeforObjective()
    {
        Bikesoundss.SetActive(false);
    }

    public void soundsofBikeforObjectiveCont()
    {
        Bikesoundss.SetActive(true);
    }
}
