/*
 * Copies native ad content from the Android plugin into Unity UI. SetCanvasObject finds the text
 * and image children by name. onPopulateAppInstallAdLoaded and onPopulateContentAdLoaded call
 * LoadAdContent, which fills those children and then raises a static event. isShowAds keeps the
 * last Show or Hide request, so content that arrives later matches it. Every native call goes
 * through the static LanletraPlugin.pluginObject.
 */
using UnityEngine;
using UnityEngine.UI;
public class NativeAds
{
    public Transform canvasObject;
    byte[] logoImageByteData;
    byte[] backgroundImageByteData;
    public RawImage backgroundImage;
    public RawImage logoImage;
    public Text headlineText;
    public Text bodyText;
    public Text priceText;
    public Text storeText;
    public Text actionButtonText;
    public Image starRatingFilledImageObject;


    bool isShowAds = false;
    bool isAdLoaded = false;

    private static NativeAds _instance;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Lazily creates one shared instance; hasInstance reports whether it exists without creating
    /// it.
    /// </summary>
    public static NativeAds Instance()
    {
        if (_instance == null)
        {
            _instance = new NativeAds();
        }
        return _instance;
    }
    public static bool hasInstance()
    {
        return _instance != null;
    }
    public void SetCanvasObject(GameObject _canvasObject)
    {
        canvasObject = _canvasObject.transform;
        // Each child is found by exact name, so the canvas children must keep these names; the
        // install button's text is its first child.
        backgroundImage = canvasObject.FindChild("BackgroundImage").GetComponent<RawImage>();
        logoImage = canvasObject.FindChild("ImageLogo").GetComponent<RawImage>();
        actionButtonText = canvasObject.FindChild("NativeAdsInstallButton").GetChild(0).GetComponent<Text>();
        bodyText = canvasObject.FindChild("BodyText").GetComponent<Text>();
        headlineText = canvasObject.FindChild("HeadlineText").GetComponent<Text>();
        priceText = canvasObject.FindChild("PriceText").GetComponent<Text>();
        storeText = canvasObject.FindChild("StoreText").GetComponent<Text>();
        starRatingFilledImageObject = canvasObject.FindChild("StarRatingFilledObject").GetComponent<Image>();

    }


    public NativeAds InitializeFirebaseNativeAds(string adUnitId, string appID,string x, string y, string gravity)
    {
        // Only Android sends the ids and position strings to the plugin, but the shared instance
        // is returned on every platform so calls can be chained.
        if (Application.platform == RuntimePlatform.Android)
        {
            LanletraPlugin.pluginObject.Call("InitializeFirebaseNativeAds",adUnitId,appID,x,y,gravity);
        }

        return Instance();
    }

    public void ShowNativeAd()
    {
        // The flag is set on every platform, before the Android-only call, so LoadAdContent still
        // follows it.
        isShowAds = true;
        if (Application.platform == RuntimePlatform.Android)
        {
            if (LanletraPlugin.pluginObject != null)
            {
                LanletraPlugin.pluginObject.Call("ShowNativeAd");


            }
        }
    }

    public void HideNativeAd()
    {
        isShowAds = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            if (LanletraPlugin.pluginObject != null)
            {
                LanletraPlugin.pluginObject.Call("HideNativeAd");
            }
        }
    }

    /// <summary>
    /// SetCanvasObject must have run first, since it sets every UI field written here.
    /// </summary>
    public void LoadAdContent()
    {

        bodyText.text = LanletraPlugin.pluginObject.Call<string>("getBodyText");
        headlineText.text = LanletraPlugin.pluginObject.Call<string>("getHeadLineText");
        actionButtonText.text = LanletraPlugin.pluginObject.Call<string>("getActionButtonText");
        priceText.text = LanletraPlugin.pluginObject.Call<string>("getPriceText");
        storeText.text = LanletraPlugin.pluginObject.Call<string>("getStoreText");
        Debug.Log("Start Value = " + LanletraPlugin.pluginObject.Call<float>("getStarRating"));
        // The rating is divided by 5 to give a fill fraction: a rating of 4 fills 0.8 of the star
        // bar.
        starRatingFilledImageObject.fillAmount = LanletraPlugin.pluginObject.Call<float>("getStarRating") / 5;

        backgroundImageByteData = LanletraPlugin.pluginObject.Call<byte[]>("getBackgroundImageByteData");
        logoImageByteData = LanletraPlugin.pluginObject.Call<byte[]>("getImageByteData");
        // The 32 by 32 size is only a starting size, because LoadImage resizes the texture to the
        // decoded image; a null or empty byte array leaves the previous image in place.
        Texture2D texture = new Texture2D(32, 32);
        if (backgroundImageByteData != null && backgroundImageByteData.Length > 0)
        {
            texture.LoadImage(backgroundImageByteData);
            backgroundImage.texture = texture;
            backgroundImage.SetNativeSize();
        }
        if (logoImageByteData != null && logoImageByteData.Length > 0)
        {
            // The logo gets its own texture so that loading it does not overwrite the background's
            // texture.
            texture = new Texture2D(32, 32);
            texture.LoadImage(logoImageByteData);
            logoImage.texture = texture;
        }
        // The canvas is shown only if ShowNativeAd, not HideNativeAd, was the last request.
        canvasObject.gameObject.SetActive(isShowAds);
        isAdLoaded = true;
    }

    public void createNativeAdInstallButton(float posx, float posy)
    {
        // Unlike the other plugin calls, these two also run in the Windows editor.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
        {
            LanletraPlugin.pluginObject.Call("createNativeAdInstallButton", posx, posy);
        }
    }

    public void setNativeAdInstallButtonPosition(float posx, float posy)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
        {
            LanletraPlugin.pluginObject.Call("setNativeAdInstallButtonPosition", posx, posy);
        }
    }

    public void ActionButtonOnClick()
    {
        LanletraPlugin.pluginObject.Call("NativeAdsActionButtonOnClick");
    }

    public void RefreshAd()
    {
       LanletraPlugin.pluginObject.Call("RefreshNativeAd");
    }

    public static event System.Action onPopulateAppInstallAdLoadedEvent;

    public void onPopulateAppInstallAdLoaded()
    {
        LoadAdContent();
        // The null check skips raising the event when nothing has subscribed.
        if (onPopulateAppInstallAdLoadedEvent != null)
        {
            onPopulateAppInstallAdLoadedEvent();
        }

    }

    public static event System.Action onPopulateContentAdLoadedEvent;
    public void onPopulateContentAdLoaded()
    {
        LoadAdContent();
        if (onPopulateContentAdLoadedEvent != null)
        {
            onPopulateContentAdLoadedEvent();
        }

    }



}
