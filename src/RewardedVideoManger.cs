/*
 * Wraps rewarded video index 2 for the revive offer. Show sets RVshown, which makes IsLoaded false
 * for the rest of this object's life, so a revive is offered once. The ad-completed event calls
 * CompleteReward, which hands off to GamePlayManager.VideoReward.
 */
using DalbeNix;
using UnityEngine;

public class RewardedVideoManger : MonoBehaviour
{
    public static RewardedVideoManger instance;

    public bool RVshown;

    private void OnEnable()
    {
        // Subscribed while enabled and removed in OnDisable, so a disabled manager doesn't react
        // to completions.
        ConsoliAds.onRewardedVideoAdCompletedEvent += CompleteReward;
    }
    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= CompleteReward;
    }

    void Start()
    {
        RVshown = false;
        instance = this;
    }

    public bool IsLoaded()
    {
        Debug.Log("Check Load");
        Debug.Log(ConsoliAds.Instance.IsRewardedVideoAvailable(2));
        if (RVshown)
        {
            return false;
        }
        else
        {
            return ConsoliAds.Instance.IsRewardedVideoAvailable(2);
        }
    }

    public void Show()
    {
        ConsoliAds.Instance.ShowRewardedVideo(2);
        Debug.Log("reward ad");
        RVshown = true;

    }

    public void CompleteReward()
    {
        Debug.Log("Complete Reward Complete");

        GamePlayManager.instance.VideoReward();
    }
}
