/*
 * Checks the ad, reward and share services through the messages the runner prints and the money
 * pref. Advertisement.result picks the simulated outcome of the next video, and the base
 * constructor sets it back to Finished for each test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServicesTests : GameTest
{
    [Fact]
    public void RewardedVideoPaysOnlyForAFinishedView()
    {
        // A finished view adds 1000 to the stored 4500 and to the menu's label; skipped and failed
        // views add nothing.
        Run("pref money 4500", "click UnityAdsRewardedButton.AdVidShow");
        Assert.Equal(5500, PlayerPrefs.GetInt("money"));
        Assert.Equal("5500", Find<MenuHandler>()._currMoney_text.text);
        Advertisement.result = ShowResult.Skipped;
        Run("click UnityAdsRewardedButton.AdVidShow");
        Advertisement.result = ShowResult.Failed;
        Run("click UnityAdsRewardedButton.AdVidShow");
        Assert.Equal(5500, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void CompletedVideoListenerPaysOnceOnTheNextUpdate()
    {
        // The completion callback pays nothing at once; the 1000 arrives on a later update.
        Run("click VideoListenerImplementation.onVideoCompleted");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Run("wait 0.1");
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void AdsStartInTheMenuAndTheAdsKeyTurnsEveryAdOff()
    {
        Assert.Contains("AdMob: interstitial loaded", Printed);
        Assert.Contains("Unity Ads: initialised", Printed);
        // With ADS at 1 and the menu reloaded, two failed runs, enough for an interstitial and a
        // video otherwise, print no ad message; only output after start is checked because the
        // launch-time ad setup was printed earlier.
        Run("pref ADS 1");
        int start = Printed.Length;
        OpenMenu();
        Play(1);
        Find<GameHandler>().timer_count = 0.5f;
        Run("wait 1.1");
        Run("click GameHandler._restart", "wait 0.05");
        Play(1);
        Find<GameHandler>().timer_count = 0.5f;
        Run("wait 4");
        Assert.True(Find<GameHandler>().Levelfaildpanel.activeSelf);
        Assert.DoesNotContain("AdMob: i", Printed.Substring(start));
        Assert.DoesNotContain("Unity Ads", Printed.Substring(start));
        Assert.DoesNotContain("shown", Printed.Substring(start));
    }

    [Fact]
    public void ShareTextStartsASendIntent()
    {
        Run("click ShareApp.shareText");
        Assert.Contains("currentActivity.startActivity: android.content.Intent(action=android.content.Intent.ACTION_SEND, type=text/plain, "
            + "extras={android.content.Intent.EXTRA_SUBJECT: Download and Play Now ", Printed);
        Assert.Contains("android.content.Intent.EXTRA_TEXT: https://", Printed);
    }

    [Fact]
    public void ShareScreenshotWritesAPngAndSharesIt()
    {
        // The screenshot goes under persistentDataPath, which Dispose deletes, and the promo
        // object is left hidden.
        Run("click ShareImage.takeScreenShotAndShare", "wait 0.05");
        string path = Application.persistentDataPath + "/Bayonet/GamePromo.png";
        byte[] png = File.ReadAllBytes(path);
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 5, 0, 0, 0, 2, 208 }, png[..24]);
        Assert.Contains("EXTRA_STREAM: android.net.Uri.parse(value=file://" + path + ")", Printed);
        Assert.Contains("type=image/png", Printed);
        Assert.False(Find<ShareImage>().promos.activeSelf);
    }
}
