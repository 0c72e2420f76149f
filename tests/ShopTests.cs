using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// The main scene with its windows (host/Scenes.cs).
	static MainControl LoadMain()
	{
		Scenes.Register();
		Application.LoadLevel(1);
		Engine.Frame();
		return MainControl.current.GetComponent<MainControl>();
	}

	static GameObject Window(WindowState w) { return MainControl.current.GetComponent<MainControl>().windowList[(int)w]; }

	static T Under<T>(GameObject root, string name) where T : Component
	{
		return root.GetComponentsInChildren<T>(true).First(c => c.name == name);
	}

	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void Dbg()
	{
		var f = typeof(GUIControl).GetField("openedWindows", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		Scenes.Register();
		string a = "";
		Application.LoadLevel(1);
		a += (f.GetValue(null) == null);
		Engine.Frame();
		Assert.Equal("x", a + (f.GetValue(null) == null) + Engine.Exceptions.Count);
	}

	[Fact]
	public void UnpaidPurchaseShowsFailure()
	{
		var f = typeof(GUIControl).GetField("openedWindows", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		Assert.Equal("x", "" + (f.GetValue(null) == null));
		LoadMain();
		GUIControl.OpenWindow(WindowState.Shop);
		Engine.Frame();
		Assert.Equal("x10", Text("Count3"));
		Under<ShopItem>(Window(WindowState.Shop), "ShopItem3").gameObject.SendMessage("BuyBtnHandle");
		Engine.Frame();
		Assert.Contains("BuyProduct(3,1,16,Tape (English)X10,Tape (English)X10)", AndroidDevice.Calls);
		Assert.True(GameObject.Find("BuyFailure") != null);
		Assert.Equal(0, UserData.TotalTapeCount);
	}
}
