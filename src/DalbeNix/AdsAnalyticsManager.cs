/*
 * Persistent singleton that routes the game's ad and analytics calls. Ad show methods forward to
 * the ConsoliAds instance only while the "RemoveAds" player pref is not 1. InAppPurchased writes
 * that 1 and IsInAppPurchased reads it, so one purchase silences every gated ad. Analytics methods
 * send fixed GameAnalytics design events or build event names from the level, chapter and stage
 * stored in PrefsHandler, so those must be set before a call. Link getters assemble store URLs
 * from the inspector-set platform, store name and bundle identifier, and SendEmail opens a
 * prefilled mailto link.
 */
using UnityEngine;
using UnityEngine.UI;
using DalbeNix;


/// <summary>
/// Selects which branch GetRateLink and GetMoreAppsLink take.
/// </summary>
public enum StorePlatform {
    Android,
    IOS
}

/// <summary>
/// Picks the developer page GetMoreAppsLink returns; Other has no case on either platform.
/// </summary>
public enum StoreName {
    KICK,
    GU,
    DTS,
    DSS,
    VNG,
    GSS,
    Other
}

namespace DalbeNix {
    [DevClassHeader("Ads Analytics Manager", true, "icon_v2")]
    public class AdsAnalyticsManager : DevMonoBehaviour {

        #region VARIABLES
        [DevEditorToolbar("Store Settings")]
        public StorePlatform storePlatform;
        public StoreName storeName;
        public string bundleIdentifier;
        public string removeAdsInAppKey;

        /// <summary>
        /// Cached results of the last GetMoreAppsLink and GetRateLink calls; a call overwrites them
        /// only when one of its cases matches.
        /// </summary>
        private string MORE_APPS_URL;
        private string RATE_US_LINK;

        /// <summary>
        /// Set by the first instance to run Awake; other scripts reach the manager through it.
        /// </summary>
        public static AdsAnalyticsManager instance;
        #endregion

        #region NATIVE METHODS
        void Awake() {
            MakeSingleton();
        }
        #endregion

        #region CUSTOM METHODS
        /// <summary>
        /// The first instance claims the static field and a later copy destroys its own GameObject.
        /// Unparenting comes before DontDestroyOnLoad because Unity applies that call only to root
        /// objects.
        /// </summary>
        void MakeSingleton() {
            if (instance == null) {
                instance = this;
            } else if (instance != this) {
                Destroy(gameObject);
            }
            transform.parent = null;
            DontDestroyOnLoad(gameObject);
            gameObject.name = "[MANAGER]- ADS_ANALYTICS_MANAGER";
        }

        public void LoadMainMenuAds() {
        }

        /// <summary>
        /// Hides the banner before gameplay and, like HideBanner, is not gated on RemoveAds.
        /// </summary>
        public void LoadGamePlayAds() {
            ConsoliAds.Instance.HideBanner();
        }

        public void ShowMainMenuAds() {
            // PlayerPrefs.GetInt returns 0 for a missing key, so ads show until InAppPurchased has
            // stored 1.
            if (PlayerPrefs.GetInt("RemoveAds") != 1) {
                ConsoliAds.Instance.ShowInterstitial(0);
            }
        }

        public void ShowLevelCompleteFailAds() {
            if (PlayerPrefs.GetInt("RemoveAds") != 1) {
                // Shows interstitial index 1 and banner index 0 together when a level ends.
                ConsoliAds.Instance.ShowInterstitial(1);
                ConsoliAds.Instance.ShowBanner(0);
            }


        }

        public void ShowPauseScreenAds() {
            if (PlayerPrefs.GetInt("RemoveAds") != 1) {
                ConsoliAds.Instance.ShowInterstitial(1);
            }
        }

        public void ShowBanner() {
            if (PlayerPrefs.GetInt("RemoveAds") != 1) {
                ConsoliAds.Instance.ShowBanner(0);
            }
        }
        /// <summary>
        /// Left ungated so that a banner shown before a purchase can still be hidden afterwards.
        /// </summary>
        public void HideBanner() {
            ConsoliAds.Instance.HideBanner();
        }

        public void SubmitPauseRestartAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX:Pause Panel:Restart Button Pressed");
        }
        public void SubmitExitNoAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX:Exit Panel:No Button Pressed");
        }
        public void SubmitExitYesAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX:Exit Panel:Yes Button Pressed");
        }
        public void SubmitPauseHomeAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX:Pause Panel:Home Button Pressed");
        }
        public void SubmitLevelCompleteRestartAnalyticEvent() {
            // The stored level number is zero-based, so the event adds 1: a stored 7 is reported
            // as "Level 8".
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX: Level " + (PrefsHandler.GetInstance().CURRENT_LEVEL_NO + 1) + " Completed:Restart Button Pressed");
        }
        public void SubmitLevelCompleteHomeAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX: Level " + (PrefsHandler.GetInstance().CURRENT_LEVEL_NO + 1) + " Completed:Home Button Pressed");
        }
        public void SubmitLevelStartAnalyticEvent() {
            // Progression events name the level "Chapter C   Stage S" from the stored chapter and
            // stage, with three spaces between; the start, complete and fail events share this
            // exact string format.
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Chapter "
                + PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER + "   Stage " + PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
        }
        public void SubmitLevelCompleteAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Chapter "
                + PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER + "   Stage " + PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
        }
        public void SubmitLevelFailAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Chapter "
                + PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER + "   Stage " + PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
        }
        public void SubmitLevelFailRestartAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX: Level " + (PrefsHandler.GetInstance().CURRENT_LEVEL_NO + 1) + " Fail:Restart Button Pressed");
        }
        public void SubmitLevelFailHomeAnalyticEvent() {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI/UX: Level " + (PrefsHandler.GetInstance().CURRENT_LEVEL_NO + 1) + " Fail:Home Button Pressed");
        }

        public void InAppPurchased() {
            // Writes only when the flag is not already set, so repeat calls change nothing.
            if (!IsInAppPurchased()) {
                PlayerPrefs.SetInt("RemoveAds", 1);
            }
        }

        public bool IsInAppPurchased() {
            // A missing key reads as 0, so this is false until InAppPurchased runs.
            if (PlayerPrefs.GetInt("RemoveAds") == 1) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the link from bundleIdentifier on every call, so a changed identifier takes
        /// effect on the next call.
        /// </summary>
        public string GetRateLink() {
            switch (storePlatform) {

                case StorePlatform.Android:
                    RATE_US_LINK = "https://play.google.com/store/apps/details?id=" + bundleIdentifier + "&hl=en";
                    break;

                case StorePlatform.IOS:
                    RATE_US_LINK = "https://play.google.com/store/apps/details?id=" + bundleIdentifier + "&hl=en";
                    break;
            }
            return RATE_US_LINK;
        }
        public string GetMoreAppsLink() {
            // A store name with no case on the current platform, such as Other, leaves
            // MORE_APPS_URL at the last value set. That is null if no earlier call matched.
            if (storePlatform == StorePlatform.Android) {
                switch (storeName) {
                    case StoreName.DSS:
                        MORE_APPS_URL = "market://search?q=pub:Sandy+Dune+Games";
                        break;
                    case StoreName.DTS:
                        MORE_APPS_URL = "market://search?q=pub:Bright+Pixel+Works";
                        break;
                    case StoreName.GU:
                        MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_1";
                        break;
                    case StoreName.KICK:
                        MORE_APPS_URL = "market://search?q=pub:Rapid+Hour+Games";
                        break;
                    case StoreName.VNG:
                        MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_2";
                        break;
                    case StoreName.GSS:
                        MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID_3";
                        break;
                }
            } else if (storePlatform == StorePlatform.IOS) {
                switch (storeName) {
                    case StoreName.DSS:
                        MORE_APPS_URL = "https://itunes.apple.com/us/developer/sample-developer/idAPPLE_DEVELOPER_ID_1";
                        break;
                    case StoreName.DTS:
                        MORE_APPS_URL = "https://itunes.apple.com/artist/sample-publisher/idAPPLE_DEVELOPER_ID_2?mt=8";
                        break;
                    case StoreName.KICK:
                        MORE_APPS_URL = "https://itunes.apple.com/artist/sample-developer/idAPPLE_DEVELOPER_ID_3?mt=8";
                        break;
                    case StoreName.GSS:
                        MORE_APPS_URL = "https://itunes.apple.com/artist/sample-developer/idAPPLE_DEVELOPER_ID_3?mt=8";
                        break;
                }
            }
            return MORE_APPS_URL;
        }

        public void SendEmail() {

            string email = "feedback@rapidhourgames.example";
            // Subject and body are escaped separately so that characters such as '&', '?' and line
            // breaks inside them cannot split the mailto query.
            string subject = MyEscapeURL("FEEDBACK/SUGGESTION - Big Lizard US Spy Transforming Robot Drone Games");
            // The body appends the device model and OS from SystemInfo below a separator, so
            // feedback arrives with the device details.
            string body = MyEscapeURL("Please Enter your message here" + "\n\n\n\n________\n\n" + "Please Do Not Modify This\n\n" + "Model: " + SystemInfo.deviceModel + "\n\n" + "OS: " + SystemInfo.operatingSystem + "\n\n" + "________");
            Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        }

        private string MyEscapeURL(string url) {
            return WWW.EscapeURL(url).Replace("+", "%20");
        }
        #endregion
    }
}
