/*
 * Google Play billing bridge built like PayAndroid: a lazily created, lock-guarded singleton that
 * holds the current Android activity, fetched only on Android with any failure swallowed. Off
 * Android each call returns at once, and IsIAPSupported answers false. On Android each call
 * forwards to the activity method of the same name, passing the product id for product requests
 * and purchases.
 */
using UnityEngine;

/// <summary>
/// 请用这个Call 谷歌支付
/// </summary>
public class PayAndroidGooglePlay
{
    AndroidJavaClass javaClass;
    AndroidJavaObject javaObject;
    private PayAndroidGooglePlay()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
        try
        {
            javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch
        { }
    }
    private static volatile PayAndroidGooglePlay _instance = null;
    private static readonly object lockHelper = new object();
    
    public static PayAndroidGooglePlay getInstance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                    _instance = new PayAndroidGooglePlay();
            }
        }
        return _instance;
    }

    public bool IsIAPSupported()
    {
        if (Application.platform != RuntimePlatform.Android)
            return false;
        // Calls into Java synchronously and returns its boolean answer.
        return javaObject.Call<bool>("IsIAPSupported");
    }
    /// <summary>
    /// 请求商品信息
    /// </summary>
    /// <param name="productId"></param>
    public void RequstProduct(string productId )
    {
        Debug.Log("请求商品信息："+productId);
        if (Application.platform != RuntimePlatform.Android)
            return;
        javaObject.Call("RequstProduct",productId );
    }

    /// <summary>
    /// 请求购买商品
    /// </summary>
    /// <param name="productId"></param>
    public void BuyProduct(string productId)
    {
        Debug.Log("请求购买商品：" + productId);
        if (Application.platform != RuntimePlatform.Android)
            return;
        javaObject.Call("BuyProduct",productId );
    }

}
