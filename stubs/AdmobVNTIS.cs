// Stand-in for the ad plug-in (AdmobVNTIS): no ads are fetched or shown; it logs what would show.
using System;
using UnityEngine;

public static class AdmobVNTIS
{
    /// <summary>
    /// Whether the banner would show.
    /// </summary>
    public static bool bannerShown { get; private set; }

    public static void _showBanner()
    {
        SetBanner(true);
    }

    public static void _hideBanner()
    {
        SetBanner(false);
    }

    static void SetBanner(bool shown)
    {
        if (bannerShown != shown)
            Debug.Log(shown ? "Banner shown" : "Banner hidden");
        bannerShown = shown;
    }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
    public event Action OnAdOpened;

    /// <summary>
    /// The interstitial in the scene, or null.
    /// </summary>
    public static AdmobVNTIS_Interstitial _get()
    {
        return FindObjectOfType<AdmobVNTIS_Interstitial>();
    }

    public static void _showInterstitialImmediately()
    {
        Debug.Log("Interstitial shown");
        var ad = _get();
        if (ad && ad.OnAdOpened != null)
            ad.OnAdOpened();
    }
}
