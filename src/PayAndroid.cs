/*
 * Lazily created singleton that bridges to Java methods on the current Unity Android activity. The
 * constructor looks the activity up once, only on Android, and swallows any failure, which leaves
 * javaObject null. Each request logs, returns early (or returns an empty string) on other
 * platforms, and otherwise calls the matching activity method by name.
 */
using UnityEngine;

/// <summary>
/// Android支付控制
/// </summary>
public class PayAndroid
{
	AndroidJavaClass javaClass;
	AndroidJavaObject javaObject;
	private PayAndroid()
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
	private static volatile PayAndroid _instance = null;
	private static readonly object lockHelper = new object();
	/// <summary>
	/// Double-checked locking: the volatile field and the second null test inside the lock ensure
	/// only one instance is built when threads race.
	/// </summary>
	public static PayAndroid getInstance()
	{
		if (_instance == null)
		{
			lock (lockHelper)
			{
				if (_instance == null)
					_instance = new PayAndroid();
			}
		}
		return _instance;
	}

	/// <summary>
	/// 请求自动登录
	/// </summary>
	public void Login()
	{
		Debug.Log("请求自动登录");
		if (Application.platform != RuntimePlatform.Android)
			return;

		 javaObject.Call("Login");
	}

	/// <summary>
	/// 切换账号
	/// </summary>
	public void Logout()
	{
		Debug.Log("请求登出");
		if (Application.platform != RuntimePlatform.Android)
			return;

		 javaObject.Call("Logout");
	}

    public void GameExit()
    {
        Debug.Log("请求退出游戏");
        if (Application.platform != RuntimePlatform.Android)
            return;

        javaObject.Call("ExitGame");
    }

	/// <summary>
	/// 购买物品，请保证在主线程上调用
	/// </summary>
	/// <param name="productId"></param>
	public void BuyProduct(string productId,int num,int price,string goodsName,string goodsDesc)
	{
        Debug.Log("购买道具:" + productId);
        if (Application.platform != RuntimePlatform.Android)
            return;

        javaObject.Call("BuyProduct", productId,num,price,goodsName,goodsDesc);
    }
    
    /// <summary>
    /// 更多游戏
    /// </summary>
    public void MoreGame()
    {
        Debug.Log("请求更多游戏");
        if (Application.platform != RuntimePlatform.Android)
            return;

       javaObject.Call("MoreGame");
    }

    /// <summary>
    /// 友盟渠道
    /// </summary>
    public string GetUmengChannel()
    {
        Debug.Log("获取友盟渠道");
        if (Application.platform != RuntimePlatform.Android)
            return string.Empty;
        return javaObject.Call<string>("UMengChannel");
    }

    /// <summary>
    /// Looks up the object named "AndroidPayObject", the name that object gives itself on awake,
    /// and invokes the named callback on it; a missing object or receiver is silently skipped.
    /// </summary>
    private void FakieMessage(string func,string arg)
    {
        GameObject current = GameObject.Find("AndroidPayObject");
        if(current != null)
        {
            current.SendMessage(func,arg,SendMessageOptions.DontRequireReceiver);
        }
    }

}
