using UnityEngine;
using System.Collections;
using System.IO;
using Prime31;

public class Share : MonoBehaviour {

	private string filename;

	/// <summary>
	/// Shares the score text with a screenshot through the Android chooser, once the screenshot is on disk.
	/// </summary>
	public void shareScore(){
		StartCoroutine(shareWhenCaptured());
	}

	IEnumerator shareWhenCaptured(){
		FlurryAnalytics.logEvent ("Share");
		string shareText = "YUMMY CAKE! Here's my score: " +ScoreManager.score+". Monster Cake: market://details?id=seltenix.monstercake @Seltenix @GooglePlay ";
		string screenshotName = "MonsterCake.png";
		
		// CaptureScreenshot saves a relative name under persistentDataPath on Android, which is
		// what this path mirrors.
		string destination = Path.Combine(Application.persistentDataPath, screenshotName);
		
		// CaptureScreenshot writes the file asynchronously, near the end of the frame, so the
		// earlier screenshot is removed first and the intent waits until the new file is on disk.
		File.Delete(destination);
		Application.CaptureScreenshot(screenshotName);  
		while(!File.Exists(destination))
		{
			yield return null;
		}
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);
		
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
		
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

		// The wildcard type lets the chooser offer both text and image targets.
		intentObject.Call<AndroidJavaObject>("setType", "*/*");
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "SHARE!");
		
		currentActivity.Call("startActivity", jChooser);

	}
}
