/*
 * Handles the main menu, where each button plays the click clip and then toggles panels, loads a
 * scene, opens a store link or saves a setting in PlayerPrefs. SoundValue (0 on, 1 off) and
 * Controls (0 buttons, 1 tilt) are saved here for other screens to read. The remove-ads button and
 * the ads depend on the REMOVEADS balance in the Soomla store.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScrpt : MonoBehaviour {

  public  GameObject MainMenu;
  public  GameObject ExitScreen;
  public  GameObject Settings;
  public  GameObject RateUs;
  public  GameObject Soundon;
  public  GameObject SoundOff;
  public  GameObject Soundon1;
  public  GameObject SoundOff1;
	public AudioClip AC;
	public AudioSource As;
	public GameObject Alistner;
    public static string PACKAGE_NAME = "com.Police.Bike.Crime.Gun.Simulator";

    public GameObject RemoveAdsBTn;
    public LanletraPlugin lanletra_plgin;
    private void Awake()
    {
        // The plugin is looked up by tag in Awake so that it is ready when Start shows ads.
        lanletra_plgin = GameObject.FindGameObjectWithTag("LanletraPlugin").GetComponent<LanletraPlugin>();
       
    }

    public void rateUsLink()
    {
        // The store page URL is built from PACKAGE_NAME, so a changed package id must be updated
        // in that field.
        string url = "https://play.google.com/store/apps/details?id=" + PACKAGE_NAME + "&hl=en";

        Application.OpenURL(url);
    }


    public void moreAppsLink()
    {
        string url = "https://play.google.com/store/apps/developer?id=Example+Studio";

        Application.OpenURL(url);
    }

    void Update()
    {
        // Polled every frame so the button hides as soon as a purchase raises the balance above
        // zero.
        if (Soomla.Store.StoreInventory.GetItemBalance("REMOVEADS") == 0)
        {
            RemoveAdsBTn.SetActive(true);
        }
        else
        {
            RemoveAdsBTn.SetActive(false);
        }
    }


    public  void play()
	{	
		As.PlayOneShot (AC);
		    // Loads scene 1; LvlSelScreen returns here by loading scene 0.
		    SceneManager.LoadScene (1);
	}

    public void RateUsbutton()
	{
		As.PlayOneShot (AC);
        RateUs.SetActive(true);
    }
    public void DismissButton()
	{
		As.PlayOneShot (AC);
        RateUs.SetActive(false);
    }

    public void settingbutton()
	{
		As.PlayOneShot (AC);
        Settings.SetActive(true);
    }

    public void RestoreButton()
    {
        As.PlayOneShot (AC);
        Settings.SetActive(false);
    }

    public void exit()
    {
        As.PlayOneShot(AC);
        MainMenu.SetActive(false);
        ExitScreen.SetActive(true);
    }

    public void Yes_Exit()
    {
        As.PlayOneShot(AC);
        Application.Quit();
    }

    public void No_Exit()
    {
        As.PlayOneShot(AC);
        MainMenu.SetActive(true);
        ExitScreen.SetActive(false);
    }

    public void SoundsonButton()
    {
        As.PlayOneShot(AC);
        // Sound on saves 0 and shows the SoundOff pair, sound off saves 1 and shows the Soundon
        // pair, and Start picks the same pair from the saved value.
        As.mute = false;
        PlayerPrefs.SetInt("SoundValue",0);
        Soundon.SetActive(false);
        SoundOff.SetActive(true);
        Soundon1.SetActive(false);
        SoundOff1.SetActive(true);

		Alistner.GetComponent<AudioListener> ().enabled = true;   
        // RestoreButton plays the click again and closes the settings panel once the choice is
        // made.
        RestoreButton();
      
       
    }
    public void SoundsoffButton()
    {
		As.PlayOneShot (AC);
		As.mute = true;
        PlayerPrefs.SetInt("SoundValue",1);
        Soundon.SetActive(true);
        SoundOff.SetActive(false);
        Soundon1.SetActive(true);
        SoundOff1.SetActive(false);
        Alistner.GetComponent<AudioListener>().enabled = false;   
        RestoreButton();
    }
	public void Button()
	{
		As.PlayOneShot (AC);
		// Controls 0 is saved here and 1 by tilt; both close the settings panel afterwards.
		PlayerPrefs.SetInt ("Controls", 0);
		RestoreButton ();
	}
	public void tilt()
	{
		As.PlayOneShot (AC);
		PlayerPrefs.SetInt ("Controls", 1);
		RestoreButton ();
	}

	void Start()
	{
		int v = PlayerPrefs.GetInt ("SoundValue");
		if (v == 1) 
		{
			
            Alistner.GetComponent<AudioListener>().enabled = false;
			As.mute = true;
			Soundon.SetActive (true);
			SoundOff.SetActive (false);
			Soundon1.SetActive (true);
			SoundOff1.SetActive (false);
		}
		else
		{
			Alistner.GetComponent<AudioListener> ().enabled = true;
			As.mute = false;
			Soundon.SetActive (false);
			SoundOff.SetActive (true);
			Soundon1.SetActive (false);
			SoundOff1.SetActive (true);
		}
       
        if (Soomla.Store.StoreInventory.GetItemBalance("REMOVEADS")==0)
        {  
            lanletra_plgin.ShowNativeAd();           
            lanletra_plgin.ShowAdMobInterstitial();
        }
    }


}
