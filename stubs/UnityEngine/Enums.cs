// Stand-in for UnityEngine enums (Unity 5.x numbering): KeyCode, RuntimePlatform, SystemLanguage, SendMessageOptions.
namespace UnityEngine
{
	/// <summary>
	/// Only Escape here; Unity's KeyCode has many more keys.
	/// </summary>
	public enum KeyCode
	{
		Escape = 27,
	}

	public enum RuntimePlatform
	{
		WindowsPlayer = 2,
		WindowsEditor = 7,
		PS3 = 9,
		Android = 11,
		LinuxPlayer = 13,
		PSP2 = 24,
		PS4 = 25,
		PSM = 26,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		French = 14,
		German = 15,
		Japanese = 22,
		Russian = 30,
		Spanish = 34,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}
}
