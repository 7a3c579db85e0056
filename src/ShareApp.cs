/*
 * Opens the Android share sheet with a plain-text message. It builds an ACTION_SEND Intent through
 * Unity's Java bridge, fills in the subject and body from the two private strings, and starts it
 * from the current Unity activity. Because it calls Android classes, it only works in an Android
 * build.
 */
using UnityEngine;
 
public class ShareApp : MonoBehaviour {
    private string subject = "Download and Play Now RC Spy Drone 2018";
    private string body = "https://play.google.com/store/apps/details?id=com.example.spydrone&referrer=utm_source%3Ddrone";
                          
 
    public void shareText(){
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
