/*
 * Captures the screen with the promos overlay visible and shares it as a PNG.
 * takeScreenShotAndShare starts a coroutine that shows the overlay, waits for the end of the
 * frame, reads the screen into a texture and hides the overlay. It then writes the PNG under
 * persistentDataPath and starts a second coroutine that sends the file through an Android
 * ACTION_SEND intent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
 
public class ShareImage : MonoBehaviour {
 
    public GameObject promos;
     
    public void takeScreenShotAndShare() {
        StartCoroutine(takeScreenshotAndSave());
    }
     
    private IEnumerator takeScreenshotAndSave() {
 
        promos.SetActive(true);
        // ReadPixels needs the finished frame, and waiting for it also lets the overlay activated
        // above appear in the capture.
        yield return new WaitForEndOfFrame();
        promos.SetActive(true);
        Texture2D screenImage = new Texture2D(Screen.width, Screen.height);
  
        //Get Image from screen
        screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenImage.Apply();
        promos.SetActive(false);
        byte[] imageBytes = screenImage.EncodeToPNG();
        // Only the encoded bytes are needed after this, so the texture is freed.
        Destroy(screenImage);
        // CreateDirectory does nothing if the folder already exists, and every share overwrites
        // the same file.
        Directory.CreateDirectory( Application.persistentDataPath + "/Bayonet" );
        string path = Application.persistentDataPath + "/Bayonet/"+"GamePromo.png";
        File.WriteAllBytes(path, imageBytes);
        StartCoroutine(shareScreenshot(path));
    }
     
    private IEnumerator shareScreenshot(string destination) {
 
        var ShareSubject="RC Spy Drone 2018";
        var shareLink="Link: https://play.google.com/store/apps/details?id=com.example.spydrone";
        var textToShare="Download and play top game from PlayStore.";
 
        Debug.Log(destination);
        
        // In the editor the Android bridge is skipped, so the file is only written and its path
        // logged.
        if(!Application.isEditor){
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), textToShare+shareLink);
            intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"),ShareSubject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        yield return null;
    }
}
