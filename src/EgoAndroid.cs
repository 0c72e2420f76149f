/*
 * Sends calls from C# to methods on the current Android activity, which is found through
 * UnityPlayer.currentActivity, and calls those methods by name. On any other platform every call
 * returns at once, and IsPackageInstalled returns false, so callers need no platform checks. The
 * single instance is created on first request, using a double-checked lock.
 */
using UnityEngine;

public class EgoAndroid
{



	private 

	AndroidJavaClass egosdkCla ;

	private 

	AndroidJavaObject egosdk ;

	private EgoAndroid ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		// Any exception from the lookup is swallowed, and the constructor still completes.
		try {
			egosdkCla = new AndroidJavaClass ( "com.unity3d.player.UnityPlayer" ) ;
			egosdk = egosdkCla.GetStatic<AndroidJavaObject> ( "currentActivity" ) ;


		} catch {
			
		}
	}

	#region 单例      

	/// <summary>
	/// Volatile, so that the unlocked first check in getInstance reads the current value of the
	/// field.
	/// </summary>
	private static volatile EgoAndroid _instance = null ;

	private static readonly object lockHelper = new object () ;

	
	public static EgoAndroid getInstance ()
	{
		if (_instance == null) {
			lock (lockHelper) {
				// This second check inside the lock means that two threads passing the first check
				// at once still create only one instance.
				if (_instance == null) {
					_instance = new EgoAndroid () ;
				}
			}
		}
		return _instance ;
	}

	#endregion

	public void ShowAlertDialog (string goName, string title, string message, string positiveLabel, string neutralLabel, string negativeLabel, string positiveHandle, string neutralHandle, string negativeHandle)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("showAlert", goName, title, message, positiveLabel, neutralLabel, negativeLabel, positiveHandle, neutralHandle, negativeHandle);
	}

	public void ShowDialog (string title, string message)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("showDialog", title, message);
	}

	public void HideDialog ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("hideDialog");
	}
	
	public void ShowToast (string msg, int duration)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("showToast", msg, duration);
	}
	
	public void PushNotification (int id, string title, string message, int seconds)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		// The id and delay are passed as strings; id 3 and 60 seconds become "3" and "60".
		egosdk.Call ("scheduleNotification", id.ToString (), title, message, seconds.ToString ());
	}
	
	public void CancleNotification (int id)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("cancleNotification", id.ToString ());
	}
	
	
	public void SendEmail(string mail,string title,string msg)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("sendEmail", mail,title,msg);
	}


	public void OpenStore (string url)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("openStore", url);
	}

	public bool IsPackageInstalled(string packagename)
	{
		if (Application.platform != RuntimePlatform.Android)
			return false;
		// Call<bool> returns the boolean result of the Java method.
		return egosdk.Call<bool>("isPackageInstalled",packagename);
	}

	public void RunPackage(string packagename)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		egosdk.Call ("runPackage",packagename);
	}



	
}
