/*
 * Shared game settings as constants and static values: music names, first and end level ids, the
 * levels matched by the trial check, trial-end message text and a price value.
 */
using UnityEngine;

/// <summary>
/// 配置类
/// </summary>
public class Config
{
	public static string channelFilePath = Application.dataPath+"/Resources/channel.txt";

	/// <summary>
	/// 声音
	/// </summary>
	public const string MainMusic = "menu";
	public const string DefaultMusic = "game";

	//Twice专有音乐 
	public const string TwiceMusic = "twice";

	/// <summary>
	/// 游戏定义
	/// </summary>
	public const string FIRST_LEVEL = "0";
	public const string END_LEVEL = "28";
	public const string END_LEVEL_2 = "99";

	/// <summary>
	/// 体验关地址
	/// </summary>
	public const string LIMIT_LEVEL = "6";

    /// <summary>
    /// IsInLimitLevels compares level ids as exact strings, so "10-1" matches but "10-3" and "9" do
    /// not. The array is public and writable, and the check reads whatever it holds when called.
    /// </summary>
    public static string[] LIMIT_LEVELS = new string[]{ "9-1"
        , "10", "10-1", "10-2", "11-1", "11-2", "12", "12-1", "17", "17-1", "17-2", "18", "19", "19-1", "19-2", "20", "20-1", "20-2", "20-3", "26", "26-1", "27", "28", "99" };

	public static bool IsInLimitLevels (string level)
	{
		return System.Array.IndexOf (LIMIT_LEVELS, level) != -1;
	}

	//体验关提示
	public const string trailEndMessage = "您已体验完毕，想探索\n更多关卡，请加入\n探险家QQ群[00ff00]100000000[-].\n[u][url=http://www.studio.example]www.studio.example[/url][-]";

	public const string trailEndOkLabel = "加入";
	
	
	public const string qqGroupURL = "http://shang.qq.com/wpa/qunwpa?idkey=YOUR_GROUP_IDKEY";

	/// <summary>
	/// 磁带花费
	/// </summary>
	public const int tapePrice = 2;

}
