/*
 * Runs the level select screen. Start applies the saved sound setting, hides the lock image of
 * each unlocked level and may show an interstitial. Buttons store the chosen level in PlayerPrefs
 * and load the game scene, while Update spins a loading graphic.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LvlSelScreen : MonoBehaviour
{
    public GameObject[] images;
    public GameObject LoadingScreen;
    public GameObject LvlScreen;
    public GameObject lockedImages;
    public RectTransform Animations;
    public AudioClip AC;
    public AudioSource As;
    public GameObject Alistner;

    public float speed;
    LanletraPlugin lanletra_plugin;

    public void LvlSelection(int val)
    {
        // Only 0 through 9 are stored; any other value leaves level_Slt unchanged.
        switch(val)

        {
            case 0: PlayerPrefs.SetInt("level_Slt", 0);
                break;
            case 1: PlayerPrefs.SetInt("level_Slt", 1);
                break;
            case 2: PlayerPrefs.SetInt("level_Slt", 2);
                break;
            case 3: PlayerPrefs.SetInt("level_Slt", 3);
                break;
            case 4: PlayerPrefs.SetInt("level_Slt", 4);
                break;
            case 5: PlayerPrefs.SetInt("level_Slt", 5);
                break;
            case 6: PlayerPrefs.SetInt("level_Slt", 6);
                break;
            case 7: PlayerPrefs.SetInt("level_Slt", 7);
                break;
            case 8: PlayerPrefs.SetInt("level_Slt", 8);
                break;
            case 9: PlayerPrefs.SetInt("level_Slt", 9);
                break;


        }
    }
    public void Lvlselect()
    {
        As.PlayOneShot(AC);
        LoadingScreen.SetActive(true);
        LvlScreen.SetActive(false);
        // Scene index 2 loads asynchronously behind the loading screen; LvlSelection should have
        // set level_Slt first, as GangCar2 reads it.
        SceneManager.LoadSceneAsync(2);                    
        

    }
    public void backbutton()
    {
        As.PlayOneShot(AC);
        SceneManager.LoadScene(0);
    }
    private void Awake()
    {
        lanletra_plugin = GameObject.FindGameObjectWithTag("LanletraPlugin").GetComponent<LanletraPlugin>();

    }
    void Start()
    {
        // SoundValue 1 means muted, as MainMenuScrpt writes it; the default 0 on a fresh install
        // leaves sound on.
        int v = PlayerPrefs.GetInt("SoundValue");
        if (v == 1)
        {
            Alistner.GetComponent<AudioListener>().enabled = false;
            As.mute = true;
        }
        else
        {
            Alistner.GetComponent<AudioListener>().enabled = true;
            As.mute = false;
        }
        int x = PlayerPrefs.GetInt("UnlockLevel");

        // UnlockLevel is capped at 9, so at most images 0 to 8 are hidden: 3 hides images 0, 1 and
        // 2, and 0 or less hides none.
        if (x < 9)
        {
            for (int i = 0; i < x; i++)
            {
                images[i].SetActive(false);
            }
        }
        else
        {
            x = 9;
            for (int i = 0; i < x; i++)
            {
                images[i].SetActive(false);
            }
        }
        // The interstitial is skipped once the REMOVEADS good declared in MyStore has a nonzero
        // balance.
        if(Soomla.Store.StoreInventory.GetItemBalance("REMOVEADS")==0)
        lanletra_plugin.ShowAdMobInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        // speed grows every frame even while the graphic is hidden, so the spin speeds up: from 0
        // the first four frames turn 0.25, 0.5, 0.75 and 1 degrees.
        speed += 0.25f;
        if (Animations.gameObject.activeSelf)
        {
            Animations.transform.Rotate(new Vector3(0, 0, speed));
        }

    }

}
