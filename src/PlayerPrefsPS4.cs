/*
 * Gives a PlayerPrefs-style get/set API backed by an in-memory dictionary and stored as one
 * saved-game blob through the PlayStation SavedGame and Dialog plugins. Values are kept as strings
 * under keys prefixed with their type. Save serialises the whole dictionary and hands it to
 * AutoSaveGame. Loading works through callbacks: LoadGame leads to OnSavedGameLoaded, which
 * replaces the dictionary and loads scene 1. MyQuset links user message dialogs to what happens
 * when the player presses OK: 1 starts a load and 2 moves on to scene 1. ListenStart must run
 * before Update.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using Sony.Vita.SavedGame;
using Sony.Vita.SavedGame.Messages;
using Dialog = Sony.Vita.Dialog;

// 存档读档用代码.日后文档为找不到写这里了。
public static class PlayerPrefsPS4
{
    /// <summary>
    /// Specifies a mask for behaviours applied by the underlying sdk.
    /// </summary>
    private  static SaveLoad.ControlFlags    controlFlags = SaveLoad.ControlFlags.None;
    /// <summary>
    /// The Maximum Size of the Save File
    /// </summary>
    private static  int kSaveDataMaxSize = 1024 * 20; // 20 kb
    /// <summary>
    /// My ques type
    /// </summary>
    static int MyQuset = 0;
    /// <summary>
    /// 存档数存储的数组
    /// </summary>
    static Dictionary<string, string> m_dataStoreList = new Dictionary<string, string>();
    /// <summary>
    /// Handlers are registered before both plugins are initialised. Calling this twice would
    /// register every handler twice.
    /// </summary>
    public static void ListenStart()
    {
        //注册监听日志消息，如需要关闭日志，请在SDK控制台上关闭改示例插件编译的版本
        Main.OnLog += OnLog;
        Main.OnLogWarning += OnLogWarning;
        Main.OnLogError += OnLogError;


        //注册监听回调消息响应，当调用数据保存/加载操作后，Plugin内部会发送事件消息，开发者需编写接收这些消息的代码。
        SaveLoad.OnGameSaved += OnSavedGameSaved;
        SaveLoad.OnGameLoaded += OnSavedGameLoaded;
        SaveLoad.OnCanceled += OnSavedGameCanceled;
        SaveLoad.OnSaveError += OnSaveError;
        SaveLoad.OnLoadError += OnLoadError;
        SaveLoad.OnLoadNoData += OnLoadNoData;

        //注册监听Common Dialog回调消息响应，当在应用程序中调用Plugin提供的示例方法时，Plugin内部会发送事件消息，开发者需编写接收这些消息的代码。
        Dialog.Main.OnLog += OnLog;
        Dialog.Main.OnLogWarning += OnLogWarning;
        Dialog.Main.OnLogError += OnLogError;
        Dialog.Common.OnGotDialogResult += OnGotDialogResult;
        Dialog.Ime.OnGotIMEDialogResult += OnGotIMEDialogResult;

        //初始化插件
        Dialog.Main.Initialise();
        Main.Initialise();
    }
    /// <summary>
    ///  Update is called once per frame
    /// </summary>
    public static void Update()
    {
        //更新插件
        Main.Update();
        // Both plugins are updated every frame; SonyPrefsObject calls this from its own Update.
        Dialog.Main.Update();
    }
    /// <summary>
    /// 和上类似。
    /// 索尼平台下的区别仅为：字典存储内容到实体文件。
    /// 参数对应字典Key和字典VALUE值。
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetString(string key,string value)
    {
        // Keys are namespaced by type, so SetString("name", "a") stores "stringname". The same key
        // set with SetInt lives in a separate "intname" entry.
        if (m_dataStoreList.ContainsKey("string" + key))
        {
            m_dataStoreList.Remove("string" + key);
        }
        m_dataStoreList.Add("string" + key, value);
    }
    public static string  GetString(string key, string value ="")
    {
        if (m_dataStoreList.ContainsKey("string" + key))
        {
            return m_dataStoreList["string" + key];
        }
        else
        {
            // A missing key is stored with the default value, so it becomes part of the dictionary
            // and of the next Save.
            m_dataStoreList.Add("string" + key, value);
            return value;
        }
    }
    public static void SetFloat(string key, float value)
    {
        if (m_dataStoreList.ContainsKey("float" + key))
        {
            m_dataStoreList.Remove("float" + key);
        }
        // Floats are stored through ToString and read back with float.Parse; the int accessors
        // follow the same pattern. Example: SetInt("score", 5) stores "intscore" with the value
        // "5".
        m_dataStoreList.Add("float" + key, value.ToString());
    }
    public static float GetFloat(string key, float value=0f)
    {
        if (m_dataStoreList.ContainsKey("float"+key))
        {
            return (float.Parse(m_dataStoreList["float"+ key]));
        }
        else
        {
            m_dataStoreList.Add("float" + key, value.ToString());
            return value;
        }
    }
    public static void SetInt(string key, int value)
    {
        if (m_dataStoreList.ContainsKey("int"+ key))
        {
            m_dataStoreList.Remove("int" + key);
        }
        m_dataStoreList.Add("int" + key, value.ToString());
    }
    public static int GetInt(string key, int value = 0)
    {
        if (m_dataStoreList.ContainsKey("int"+ key))
        {
            return int.Parse(m_dataStoreList["int" + key].ToString());
        }
        else
        {
            m_dataStoreList.Add("int" + key, value.ToString());
            return value;
        }
    }
    /// <summary>
    /// True if the key exists under any of the three type prefixes.
    /// </summary>
    public static bool HasKey(string key)
    {
        return m_dataStoreList.ContainsKey("float" + key) || m_dataStoreList.ContainsKey("int" + key) || m_dataStoreList.ContainsKey("string" + key);
    }
    /// <summary>
    /// All three typed entries are removed; Dictionary.Remove does not throw on keys that are
    /// missing.
    /// </summary>
    public static void DeleteKey(string key)
    {
        m_dataStoreList.Remove("string" + key);
        m_dataStoreList.Remove("int" + key);
        m_dataStoreList.Remove("float" + key);
    }
    public static void DeleteAll()
    {
        m_dataStoreList.Clear();
    }
    /// <summary>
    /// 存储所有数据。
    /// </summary>
    public static void Save()
    {
        // The whole dictionary is written on every Save; there is no per-key update.
        byte[] byte1 =DictionaryToByte( m_dataStoreList);
        SaveLoad.SavedGameSlotParams Params;
        Params= new SaveLoad.SavedGameSlotParams();
        SetupGameParams(ref Params);
        var resultSave = SaveLoad.AutoSaveGame(byte1, 0, Params, controlFlags);
        // Any result other than the plugin's Ok_Extra code is shown to the player as a message
        // containing the error code's name.
        if (resultSave != ErrorCode.Sce_Np_Savedata_Web_Api_Ok_Extra)
        {
            Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "Resultsave" + resultSave.ToString());
        }
        
    }
    /// <summary>
    /// 存档是否存在
    /// </summary>
    /// <returns></returns>
    public static bool DataExists()
    {
        // Only Ok_Extra counts as an existing save. A not-found result also shows a corruption
        // message and deletes the save list, and any other error just returns false.
        ErrorCode resultLoad = SaveLoad.LoadGame();
        if (resultLoad != ErrorCode.Sce_Np_Savedata_Web_Api_Ok_Extra)
        {
            if(resultLoad== ErrorCode.Sce_Np_Savedata_Web_Api_Error_Not_Found)
            {
                Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "游戏存档已损坏，自动删除原游戏存档。");
                DeleteBroken();
                return false;
            }
            else
            {
                return false;
            }
        }
        return true;

    }
    /// <summary>
    /// 删除问题存档
    /// </summary>
    public static void DeleteBroken()
    {
        SaveLoad.DeleteGameList();
    }
    /// <summary>
    /// 读取数据回调
    /// </summary>
    public static void LoadAll()
    {
        // The result code is shown to the player every time. The loaded data itself arrives later
        // through OnSavedGameLoaded or one of the load error callbacks.
        ErrorCode resultLoad = SaveLoad.LoadGame();
        Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "ResultLoad"+ resultLoad.ToString());
    }
    /// <summary>
    /// 设置字典
    /// </summary>
    /// <param name="myByte"></param>
    public static void SetDictionary(byte[] myByte)
    {
        // The dictionary is replaced as a whole, so values set before the load are dropped.
        m_dataStoreList =  ByteToDictionary(myByte);
    }
    /// <summary>
    /// SetupGameParams
    /// </summary>
    /// <param name="saveParams"></param>
    private  static void SetupGameParams(ref SaveLoad.SavedGameSlotParams saveParams)
    {

        // The product name is used for both the title and the subtitle, and the icon is read from
        // SaveIcon.png in StreamingAssets.
        saveParams.title = Application.productName+"数据存储";
        saveParams.subTitle = Application.productName+"数据存储";
        saveParams.detail = "这些数据由游戏保存，请不要删除。";
        saveParams.iconPath = Application.streamingAssetsPath + "/SaveIcon.png";
    }

    #region SavedGameCallBack
    /* 所有SAVEGAME回调如下所示 */
    private static void OnLog(PluginMessage msg)
    {
   
    }
    private static void OnLogWarning(PluginMessage msg)
    {

    
    }
    private static void OnLogError(PluginMessage msg)
    {
      

    }

    private static void OnSavedGameSaved(PluginMessage msg)
    {
    }

    private static void OnSavedGameDeleted(PluginMessage msg)
    {
    }

    /// <summary>
    /// Scene 1 is loaded in both branches; without returned bytes the current dictionary is kept
    /// unchanged.
    /// </summary>
    private static void OnSavedGameLoaded(PluginMessage msg)
    {
        byte[] vbyte = SaveLoad.GetLoadedGame();
        if (vbyte != null)
        {
            SetDictionary(vbyte);
            //持有义灌，切换场景
            Application.LoadLevel(1);
        }
        else
        {
            Application.LoadLevel(1);
        }
    }
    /// <summary>
    /// Setting MyQuset to 1 makes the OK on this message start LoadAll in OnGotDialogResult. A
    /// cancelled load shows the same prompt again, so the player returns to this point.
    /// </summary>
    public static void AskLoad()
    {
        Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "为了方便您的游戏，请务必读取存档。");
        MyQuset = 1;
    }
    private static void OnSavedGameCanceled(PluginMessage msg)
    {
        Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true,"为了方便您的游戏，请务必读取存档。");
        MyQuset = 1;
    }

    private static void OnSaveError(PluginMessage msg)
    {
        Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "游戏存储失败，游戏存档将暂时保存，此时关闭游戏将丢失存档。若您想防止丢失，请在确认存储空间正常后立刻重新存档。");
    }

    /// <summary>
    /// Load errors delete the broken save and set MyQuset to 2, so the OK on this message continues
    /// to scene 1 with whatever data is in memory.
    /// </summary>
    private static void OnLoadError(PluginMessage msg)
    {
        Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "对不起，游戏存档已损坏。");
        DeleteBroken();
        MyQuset = 2;
    }

    private static void OnLoadNoData(PluginMessage msg)
    {
        Dialog.Common.ShowUserMessage(Dialog.Common.EnumUserMessageType.OK_ONLY, true, "对不起，游戏存档不存在。");
        MyQuset = 2;
    }
    #endregion

    #region CommonCallBack

    private static void OnLog(Dialog.Messages.PluginMessage msg)
    {

    }
    private static void OnLogWarning(Dialog.Messages.PluginMessage msg)
    {
    
    }
    private static void OnLogError(Dialog.Messages.PluginMessage msg)
    {

    }
    /// <summary>
    /// MyQuset is reset to 0 before acting, so OK on the message that LoadAll shows (MyQuset 0)
    /// does nothing.
    /// </summary>
    private static void OnGotDialogResult(Dialog.Messages.PluginMessage msg)
    {
        Dialog.Common.EnumCommonDialogResult this_state = Dialog.Common.GetResult();
        
        if (this_state == Dialog.Common.EnumCommonDialogResult.OK && MyQuset == 1)
        {
            MyQuset = 0;
            LoadAll();
        }
        if (this_state == Dialog.Common.EnumCommonDialogResult.OK && MyQuset == 2)
        {
            MyQuset = 0;
            Application.LoadLevel(1);
        }
    }

    private static void OnGotIMEDialogResult(Dialog.Messages.PluginMessage msg)
    {
        Dialog.Ime.EnumImeDialogResult result = Dialog.Ime.GetResult().result;
        if (result == Dialog.Ime.EnumImeDialogResult.OK)
        {
        }
    }
    #endregion
    #region 类型转换
    /// <summary>
    /// 字典转换为字节
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    static byte[] DictionaryToByte(Dictionary<string,string> x)
    {
        // Entries are joined as key#_#value#;#. Example: {"intscore":"5"} becomes
        // "intscore#_#5#;#", and an empty dictionary becomes an empty string.
        string value = string.Empty;
        if (x.Count > 0)
        {
            foreach (KeyValuePair<string, string> kvp in x)
            {
                value = value + kvp.Key + "#_#" + kvp.Value + "#;#";
            }
        }
        MemoryStream _MW = new MemoryStream(kSaveDataMaxSize);
        BinaryWriter w = new BinaryWriter(_MW);
        // BinaryWriter.Write(string) writes a length prefix and then the UTF-8 bytes, which
        // ReadString in ByteToDictionary relies on.
        w.Write(value);
        w.Close();
        // GetBuffer returns the stream's whole internal buffer, at least kSaveDataMaxSize bytes
        // long. Bytes after the written string are zero, and ReadString ignores them because it
        // reads only the prefixed length.
        return _MW.GetBuffer();

    }
    /// <summary>
    /// 字符转换为字典
    /// </summary>
    /// <param name="DicByte"></param>
    /// <returns></returns>
    static Dictionary<string, string> ByteToDictionary(byte[] DicByte)
    {
        Dictionary<string, string> _Dic = new Dictionary<string, string>();
        var _MemoryStream = new MemoryStream(DicByte);
        BinaryReader _BR = new BinaryReader(_MemoryStream);
        // The string is split on the entry separator with empty parts removed, so the trailing
        // "#;#" adds no entry. Each part is then split on "#_#" into key and value.
        string _input = _BR.ReadString();
        string[] spliter = new string[] { "#;#" };
        string[] spliter2 = new string[] { "#_#" };
        var ss = _input.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < ss.Length; i++)
        {
            var ss2 = ss[i].Split(spliter2, StringSplitOptions.None);
            _Dic.Add(ss2[0], ss2[1]);
        }
        return _Dic;
    }
    #endregion
}
