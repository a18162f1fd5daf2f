// Stand-in for the ConsoliAds ad service: no network; it says what it shows, and a rewarded video plays
// through at once and reports its completion.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static Action onRewardedVideoAdCompletedEvent;
    static ConsoliAds instance;
    readonly HashSet<int> loadedVideos = new HashSet<int>();

    public static ConsoliAds Instance { get { return instance; } }

    void Awake()
    {
        if (instance != null && instance != this) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool IsRewardedVideoAvailable(int index) { return loadedVideos.Contains(index); }

    public void LoadRewarded(int index)
    {
        loadedVideos.Add(index);
        Debug.Log("ConsoliAds: rewarded video " + index + " loaded");
    }

    public void ShowRewardedVideo(int index)
    {
        loadedVideos.Remove(index);
        Debug.Log("ConsoliAds: shows rewarded video " + index + " to the end");
        // Completion fires inside this call even with no loaded video; a real ad service reports
        // it later, after the ad is watched.
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void ShowInterstitial(int index) { Debug.Log("ConsoliAds: shows interstitial " + index); }
    public void ShowBanner(int index) { Debug.Log("ConsoliAds: shows banner " + index); }
    public void HideBanner() { Debug.Log("ConsoliAds: hides banner"); }
}
