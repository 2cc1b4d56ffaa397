using UnityEngine;
using System.IO;
using Prime31;

public class Share : MonoBehaviour {

	private string filename;

	/// <summary>
	/// Shares the score text with a screenshot through the Android chooser.
	/// </summary>
	public void shareScore(){
		FlurryAnalytics.logEvent ("Share");
		string shareText = "YUMMY CAKE! Here's my score: " +ScoreManager.score+". Monster Cake: market://details?id=seltenix.monstercake @Seltenix @GooglePlay ";
		string screenshotName = "MonsterCake.png";
		
		// CaptureScreenshot writes the file asynchronously, near the end of the frame, so the file
		// may not be on disk yet when the intent is sent. If the first share finds no file, this
		// is the likely cause.
		Application.CaptureScreenshot(screenshotName);  
		
		// CaptureScreenshot saves a relative name under persistentDataPath on Android, which is
		// what this path mirrors.
		string destination = Path.Combine(Application.persistentDataPath, screenshotName);
		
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
