/*
 * Shows a Unity Ads rewarded video and adds 1000 to the stored "money" when it finishes, then
 * updates the label. A reward can come from the Show callback or from the static isVideoCompleted
 * flag, which VideoListenerImplementation sets and Update consumes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAdsRewardedButton : MonoBehaviour
{
    public string zoneId = "rewardedVideo";
    public Text UnityVideoMsg;

    // Use this for initialization
    void Start()
    {
    }

    void HideLater()
    {
        Invoke("HideNow", 2f);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished video pays out; skipped and failed results do nothing.
            case ShowResult.Finished:
                AddReward();
                Invoke("HideNow", 2f);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public static bool isVideoCompleted = false;

    public void Update()
    {
        // The flag is cleared after one reward, so each completion signal pays out once.
        if (isVideoCompleted)
        {
            AddReward();
            isVideoCompleted = false;
        }
    }

    public void AdVidShow()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        // If no ad is ready, nothing plays, but HideNow is still scheduled 3 seconds later.
        if (Advertisement.IsReady(zoneId))
        {
            Advertisement.Show(zoneId, options);
        }
        Invoke("HideNow", 3f);
    }

    public void Adback()
    {
    }

    public void HideNow()
    {
    }

    public void AddReward()
    {
        // For example, 2500 stored money becomes 3500.
        int addMoney = PlayerPrefs.GetInt("money") + 1000;
        PlayerPrefs.SetInt("money", addMoney);
        print(PlayerPrefs.GetInt("money") + "current money");
        UnityVideoMsg.text = PlayerPrefs.GetInt("money").ToString();
    }

    public class VideoListenerImplementation
    {

        public void onVideoCompleted()
        {
            isVideoCompleted = true;
        }
    }
}
