// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject) and the game's Java activity: records calls;
// billing is supported but answers every purchase unpaid and restores no paid product.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	// The device behind the Java calls (host and tests read Calls and set Channel).
	public static class AndroidDevice
	{
		// Every Java call as "method(arg1,arg2)", oldest first. Engine.Reset clears it.
		public static List<string> Calls = new List<string>();

		// What UMengChannel answers: env UMENG_CHANNEL, default "default".
		public static string Channel = Environment.GetEnvironmentVariable("UMENG_CHANNEL") ?? "default";

		internal static object Invoke(string method, object[] args)
		{
			string[] parts = new string[args == null ? 0 : args.Length];
			for (int i = 0; i < parts.Length; i++) parts[i] = Convert.ToString(args[i], CultureInfo.InvariantCulture);
			Calls.Add(method + "(" + string.Join(",", parts) + ")");
			switch (method)
			{
				case "isPackageInstalled":
					return false;
				case "IsIAPSupported":
					return true;
				case "RestoreProduct":
					return "";
				case "UMengChannel":
					return Channel;
				case "BuyProduct":
				{
					// The purchase is never paid for.
					GameObject pay = GameObject.Find("AndroidPayObject");
					if (pay != null)
					{
						string first = parts.Length > 0 ? parts[0] : "";
						pay.SendMessage("BuyFail", first, SendMessageOptions.DontRequireReceiver);
					}
					return null;
				}
				case "ExitGame":
				{
					GameObject pay = GameObject.Find("AndroidPayObject");
					if (pay != null) pay.SendMessage("GameExit", SendMessageOptions.DontRequireReceiver);
					return null;
				}
			}
			return null;
		}
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject() { }

		// Static fields read from Java: each is a plain Java object standing in for the activity.
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject();
			return default(FieldType);
		}

		public void Call(string methodName, params object[] args)
		{
			AndroidDevice.Invoke(methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			object r = AndroidDevice.Invoke(methodName, args);
			if (r is ReturnType) return (ReturnType)r;
			return default(ReturnType);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
