// Stand-in for the i-mobile ads plug-in: not its code. Each call is logged; no ad is shown.
using UnityEngine;

public class IMobileSdkAdsUnityPlugin
{
    public enum AdType
    {
        Banner,
    }

    public enum AdAlignPosition
    {
        Left,
    }

    public enum AdValignPosition
    {
        Bottom,
    }

    static int lastAdViewId;

    public static void registerInline(string publisherId, string mediaId, string spotId)
    {
        Debug.Log("IMobileSdkAdsUnityPlugin.registerInline " + spotId);
    }

    public static void registerFullScreen(string publisherId, string mediaId, string spotId)
    {
        Debug.Log("IMobileSdkAdsUnityPlugin.registerFullScreen " + spotId);
    }

    public static void start(string spotId)
    {
        Debug.Log("IMobileSdkAdsUnityPlugin.start " + spotId);
    }

    public static void addObserver(string gameObjectName)
    {
        Debug.Log("IMobileSdkAdsUnityPlugin.addObserver " + gameObjectName);
    }

    /// <summary>Shows an inline ad and gives the id of its view.</summary>
    public static int show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition, bool sizeAdjust)
    {
        lastAdViewId++;
        Debug.Log("IMobileSdkAdsUnityPlugin.show " + spotId + " " + adType + " view " + lastAdViewId);
        return lastAdViewId;
    }

    public static void show(string spotId)
    {
        Debug.Log("IMobileSdkAdsUnityPlugin.show " + spotId);
    }

    public static void setVisibility(int adViewId, bool visible)
    {
        Debug.Log("IMobileSdkAdsUnityPlugin.setVisibility view " + adViewId + " " + visible);
    }
}
