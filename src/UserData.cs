/*
 * Keeps the player's saved state in static members: prop counts, whether each prop was ever owned,
 * unlocked games, played animations, bought products, tape count, stage clear count, current level
 * and language. Values are read through DataManager and cached in static fields or dictionaries,
 * so later reads skip storage. Counters use -1, and the level uses an empty string, to mean "not
 * loaded yet". Setters update the cache, store the value and then raise the matching static event
 * so listeners can refresh. The language and the push setting are filled only by ReloadData, which
 * Init runs, and DeleteGameData and DeleteAccountInfo reset the caches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家数据管理
/// </summary>
public class UserData
{
    //本地存储的游戏数据
    private static Dictionary<PropId, int> propList = new Dictionary<PropId, int>();
    /// <summary>
    /// Prop the player has currently picked, with PROP_NONE meaning none; it changes only through
    /// SelectProp and is never saved.
    /// </summary>
    private static PropId selectedProp = PropId.PROP_NONE;
    /// <summary>
    /// Cache of the "G_" flags, which become true once a prop's count has ever been above zero.
    /// </summary>
    private static Dictionary<PropId, bool> getPropList = new Dictionary<PropId, bool>();
    /// <summary>
    /// -1 means not yet read; StageClearCout loads it from storage on first access.
    /// </summary>
    private static int stageClearCount = -1;
    /// <summary>
    /// -1 means not yet read; TotalTapeCount decodes it from storage on first access.
    /// </summary>
    private static int tapeCount = -1;
    private static bool canPushNotification;
    /// <summary>
    /// Empty means not loaded; the CurrentLevel getter then reads storage, defaulting to "0".
    /// </summary>
    private static string currentLevel;
    /// <summary>
    /// Unlike the lazy fields, this is set eagerly by ReloadData, from storage or from the device
    /// language.
    /// </summary>
    private static LanguageId currentLanguage;

    public static event UserPropertyChanged On_UserPropertyChanged;
    public static event UserDataChanged On_UserDataChanged;
    public static event PushNotificationState On_PushNotificationState;
    public static event GameState On_UnlockGame;
    public static event PropChanged On_PropChanged;
    public static event UnSelectPropHandle On_UnSelectPropHandle;
    public static event TrailUnlockHandle On_TrailUnlockHandle;
    public static event ExtraPropAreaHandle On_ExtraPropAreaHandle;
    public static event UserPropertyChanged On_TapeChangedHandle;
    /// <summary>
    /// Loads only the language and the push setting here; props, counters and the level load lazily
    /// when first read.
    /// </summary>
    public static void Init()
    {
        ReloadData();
    }

    //加载所有的本地数据
    private static void ReloadData()
    {
        //当前使用的语言
        int langCode = DataManager.GetData(UserKey.CurrentLanguage.ToString(), 0);
        // Parsing the numeric text gives the enum member with that number, matching the (int)
        // value the CurrentLanguage setter saves.
        currentLanguage = (LanguageId)Enum.Parse(typeof(LanguageId), langCode.ToString());
        // When the saved language is None, the device language decides, and anything unlisted
        // falls back to English; this choice stays in memory only and is worked out again on each
        // reload until a language is set.
        if (currentLanguage.Equals(LanguageId.None))
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    currentLanguage = LanguageId.Chinese;
                    break;
                case SystemLanguage.ChineseTraditional:
                    currentLanguage = LanguageId.Taiwan;
                    break;
                case SystemLanguage.Spanish:
                    currentLanguage = LanguageId.Spain;
                    break;
                case SystemLanguage.French:
                    currentLanguage = LanguageId.France;
                    break;
                case SystemLanguage.Japanese:
                    currentLanguage = LanguageId.Japan;
                    break;
                case SystemLanguage.German:
                    currentLanguage = LanguageId.German;
                    break;
                default:
                    currentLanguage = LanguageId.English;
                    break;
            }
        }
        canPushNotification = DataManager.GetData(UserKey.PushNotification.ToString(), false, false);
    }

    //数据发生变化时通知界面或其他物体等
    private static void BasePropertyChanged()
    {
        if (null != On_UserPropertyChanged)
        {
            On_UserPropertyChanged();
        }
    }

    /// <summary>
    /// Re-reads only the language and the push setting, then tells listeners to refresh; cached
    /// props and counters are not cleared here.
    /// </summary>
    public static void SynchronizeUserData()
    {
        ReloadData();
        if (null != On_UserDataChanged)
        {
            On_UserDataChanged();
        }
    }

    #region 游戏开关
    public static void UnlockGame(GameId gameId)
    {
        UnlockGame(gameId, true);
    }

    /// <summary>
    /// Saved under the enum name; the event fires only when unlocking, not when storing false.
    /// </summary>
    public static void UnlockGame(GameId gameId, bool unLock)
    {
        string keyStr = gameId.ToString();
        DataManager.SetData(keyStr, unLock);
        if (unLock && null != On_UnlockGame)
        {
            On_UnlockGame(gameId);
        }
    }

    /// <summary>
    /// Games with nothing stored read as locked.
    /// </summary>
    public static bool GameIsUnLock(GameId gameId)
    {
        string keyStr = gameId.ToString();
        return DataManager.GetData(keyStr, false);
    }
    #endregion

    #region 动画开关
    public static void AnimationPlayed(AnimationId animId)
    {
        AnimationPlayed(animId, true);
    }
    public static void AnimationPlayed(AnimationId animId, bool played)
    {
        string keyStr = animId.ToString();
        DataManager.SetData(keyStr, played);
    }
    public static bool IsAnimationPlayed(AnimationId animId)
    {
        string keyStr = animId.ToString();
        return DataManager.GetData(keyStr, false);
    }
    #endregion

    #region 道具控制
    public static void AddProp(PropId propId)
    {
        AddProp(propId, 1);
    }
    /// <summary>
    /// Adding is a negative delete: AddProp(p, 3) with 2 held calls DeleteProp(p, -3), which sets 2
    /// - (-3) = 5.
    /// </summary>
    public static void AddProp(PropId propId, int num)
    {
        DeleteProp(propId, -num);
    }
    public static void DeleteProp(PropId propId)
    {
        DeleteProp(propId, 1);
    }
    /// <summary>
    /// Every count change goes through SetProp, so clamping, the owned flag and the event apply to
    /// adds and deletes alike.
    /// </summary>
    public static void DeleteProp(PropId propId, int num)
    {
        SetProp(propId, GetPropCount(propId) - num);
    }
    /// <summary>
    /// Deleting more than is held clamps to zero, so 2 - 5 = -3 becomes 0; an unchanged count
    /// stores nothing and raises nothing.
    /// </summary>
    public static void SetProp(PropId propId, int count)
    {
        if (propId.Equals(PropId.PROP_NONE)) return;
        // Reading the old count also loads it into propList, so the ContainsKey check below always
        // finds the entry.
        int oldCount = GetPropCount(propId);
        if (count < 0) count = 0;
        if (oldCount == count) return;
        if (propList.ContainsKey(propId))
        {
            propList[propId] = count;
        }

        // Once a prop has been held, its "G_" flag is set; this method never clears it when the
        // count drops back to zero.
        if (count > 0)
        {
            SetHadProp(propId, true);
        }

        // The cache is updated before storage and the event, so listeners calling GetPropCount see
        // the new count.
        DataManager.SetData(propId.ToString(), count);
        if (null != On_PropChanged)
        {
            On_PropChanged(propId, oldCount, count);
        }
    }

    /// <summary>
    /// Read-through cache: the first call for a prop loads it from storage (0 if absent), and later
    /// calls use propList.
    /// </summary>
    public static int GetPropCount(PropId propId)
    {
        string propStr = propId.ToString();
        if (!propList.ContainsKey(propId))
        {
            propList[propId] = DataManager.GetData(propStr, 0);
        }
        return propList[propId];
    }
    public static bool HasProp(PropId propId)
    {
        return GetPropCount(propId) > 0;
    }
    /// <summary>
    /// Stores under "G_" plus the prop name whether the prop was ever owned; PROP_NONE is ignored.
    /// </summary>
    public static void SetHadProp(PropId propId, bool value)
    {
        if (propId.Equals(PropId.PROP_NONE)) return;
        bool oldValue = HadProp(propId);
        if (oldValue == value) return;
        // HadProp above has already cached this prop, so the entry is present.
        if (getPropList.ContainsKey(propId))
        {
            getPropList[propId] = value;
        }
        DataManager.SetData("G_" + propId.ToString(), value);
    }
    public static bool HadProp(PropId propId)
    {
        string keyStr = "G_" + propId.ToString();
        if (!getPropList.ContainsKey(propId))
        {
            getPropList[propId] = DataManager.GetData(keyStr, false);
        }
        return getPropList[propId];
    }
    #endregion

    #region 商品开关
    /// <summary>
    /// Only a decoded value exactly equal to "true" counts as bought.
    /// </summary>
    public static bool HasBoughtProduct(string id)
    {
        string val = DataManager.GetData("Product_" + id, "false");
        val = EncryptTool.decode(val);

        return val.Equals("true");
    }
    public static void SetProductBought(string id, bool value)
    {
        string str = value ? "true" : "false";
        str = EncryptTool.encode(str);
        DataManager.SetData("Product_" + id, str);
        // Written to disk at once, unlike the other setters in this class.
        DataManager.Save();
    }
    #endregion

    #region 删除数据
    //删除数据
    static List<string> DeleteKeys
    {
        // Builds a new list on each read: every GameId, AnimationId and ExtraKey name, each PropId
        // name with its "G_" twin, and the current level key. Tapes, products, language, stage
        // clear count, the push setting and HasData are not in it, so they survive a game reset.
        get
        {
            List<string> deleteKeys = new List<string>();
            //钥匙
            string[] gameList = Enum.GetNames(typeof(GameId));
            foreach (string gameKey in gameList)
            {
                deleteKeys.Add(gameKey);
            }

            //动画
            string[] playedList = Enum.GetNames(typeof(AnimationId));
            foreach (string animKey in playedList)
            {
                deleteKeys.Add(animKey);
            }

            string[] propNames = Enum.GetNames(typeof(PropId));
            foreach (string propKey in propNames)
            {
                deleteKeys.Add(propKey);
                deleteKeys.Add("G_" + propKey);
            }

            string[] extraKeys = Enum.GetNames(typeof(ExtraKey));
            foreach (string extraKey in extraKeys)
            {
                deleteKeys.Add(extraKey);
            }

            //当前关卡
            deleteKeys.Add(UserKey.CurrentLevel.ToString());
            return deleteKeys;
        }
    }

    /// <summary>
    /// 删除游戏数据
    /// </summary>
    public static void DeleteGameData()
    {
        // Storage is cleared first, then the caches, so the next reads load defaults;
        // SynchronizeUserData then reloads the language and the push setting and raises
        // On_UserDataChanged.
        foreach (string key in DeleteKeys)
        {
            DataManager.DeleteData(key);
        }
        propList.Clear();
        getPropList.Clear();
        CachePool.Clear();
        currentLevel = string.Empty;
        //重载
        SynchronizeUserData();
    }

    /// <summary>
    /// 当前账号切换时删除账号信息
    /// </summary>
    public static void DeleteAccountInfo()
    {
        // Only drops caches and resets the sentinels, so the new account's values are read again;
        // nothing is deleted from storage.
        propList.Clear();
        getPropList.Clear();
        CachePool.Clear();
        currentLevel = string.Empty;
        stageClearCount = -1;
        tapeCount = -1;
        AchievementManager.GetInstance().CleanCache();
    }
    #endregion

    /// <summary>
    /// 获取道具列表
    /// </summary>
    /// <param name="onlyHave">只查询可用的</param>
    /// <returns></returns>
    public static PropId[] GetPropList(bool onlyHave)
    {
        // With onlyHave false, every PropId is returned, PROP_NONE included.
        PropId[] allProps = (PropId[])Enum.GetValues(typeof(PropId));
        if (!onlyHave) return allProps;
        List<PropId> itemList = new List<PropId>();
        foreach (PropId p in allProps)
        {
            // HasProp goes through GetPropCount, so this loop loads every prop into the cache.
            if (!HasProp(p)) continue;
            itemList.Add(p);
        }
        return itemList.ToArray();
    }

    //当前选择的道具
    public static PropId SelectedProp
    {
        get { return UserData.selectedProp; }
    }

    public static void SelectProp(PropId prop)
    {
        // Only stores the choice; selecting raises no event.
        if (UserData.selectedProp.Equals(prop)) return;
        UserData.selectedProp = prop;
    }

    public static void CleanSelectProp()
    {
        // The unselect event fires only while a prop other than PROP_NONE is selected.
        if (PropId.PROP_NONE != UserData.selectedProp && null != On_UnSelectPropHandle)
        {
            On_UnSelectPropHandle();
        }
    }

    #region 推送设置
    /// <summary>
    /// 推送开关
    /// </summary>
    public static bool PushNotificationToggle
    {
        get
        {
            return canPushNotification;
        }
        set
        {
            // Unchanged values are skipped, so the state event fires only on a real toggle.
            if (canPushNotification == value) return;
            canPushNotification = value;
            DataManager.SetData(UserKey.PushNotification.ToString(), value, false);
            if (null != On_PushNotificationState)
            {
                On_PushNotificationState(canPushNotification);
            }
        }
    }
    #endregion

    //当前关卡
    public static string CurrentLevel
    {
        get
        {
            // An empty cache triggers a storage read, and a missing entry reads as "0".
            if (string.IsNullOrEmpty(currentLevel))
            {
                currentLevel = DataManager.GetData(UserKey.CurrentLevel.ToString(), "0");
            }
            return currentLevel;
        }
        set
        {
            if (currentLevel == value) return;
            currentLevel = value;
            DataManager.SetData(UserKey.CurrentLevel.ToString(), value);
        }
    }

    #region 扩展区域
    public static PropId GetExtraPropArea(ExtraKey key)
    {
        // A missing key reads as 0, which is cast directly to PropId.
        int val = DataManager.GetData(key.ToString(), 0);
        return (PropId)val;
    }

    public static void SetExtraPropArea(ExtraKey key, PropId pId)
    {
        // The event is raised on every call, even when the same prop is stored again.
        DataManager.SetData(key.ToString(), (int)pId, true);
        if (null != On_ExtraPropAreaHandle)
        {
            On_ExtraPropAreaHandle();
        }
    }
    #endregion

    #region 关卡完成数量
    public static int StageClearCout
    {
        get
        {
            // -1 marks not loaded, and a missing entry reads as 0.
            if (-1 == stageClearCount)
            {
                stageClearCount = DataManager.GetData(UserKey.StageClearCount.ToString(), 0);
            }
            return stageClearCount;
        }
        set
        {
            if (stageClearCount == value) return;
            stageClearCount = value;
            DataManager.SetData(UserKey.StageClearCount.ToString(), value);
        }
    }
    #endregion

    #region 磁带相关
    /// <summary>
    /// 使用磁带
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public static bool UseTape(int count)
    {
        // Spends only when enough are held: with 5 held, asking for 3 leaves 2 and returns true,
        // while asking for 6 returns false and changes nothing.
        if (TotalTapeCount >= count)
        {
            TotalTapeCount -= count;
            return true;
        }
        return false;
    }

    public static int TotalTapeCount
    {
        get
        {
            if (-1 == tapeCount)
            {
                string tmp = string.Empty;
                string result = DataManager.GetData(UserKey.TapeCount.ToString(), tmp);
                result = EncryptTool.decode(result);
                // If the decoded text does not parse, TryParse leaves tapeCount at 0, so missing
                // or unreadable data means zero tapes.
                tapeCount = 0;
                Int32.TryParse(result, out tapeCount);
            }
            return tapeCount;
        }
        set
        {
            if (tapeCount == value) return;
            tapeCount = value;
            // Stored as encoded text, and the event fires after the new value is cached.
            string str = EncryptTool.encode(tapeCount.ToString());
            DataManager.SetData(UserKey.TapeCount.ToString(), str);
            UnityEngine.Debug.Log("当前磁带数量：" + tapeCount);
            if (null != On_TapeChangedHandle)
            {
                On_TapeChangedHandle();
            }
        }
    }

    public static void CleanTape()
    {
        DataManager.DeleteData(UserKey.TapeCount.ToString());
    }
    #endregion

    #region 数据有用性
    public static bool HasData
    {
        get { return DataManager.GetData(UserKey.HasData.ToString(), false, false); }
        set { DataManager.SetData(UserKey.HasData.ToString(), value, false); }
    }
    #endregion

    #region 当前玩法判定
    /// <summary>
    /// 现在应该进行二周目还是一周目？
    /// </summary>
    public static TwicePlayType CurPlayingType
    {
        get
        {
            // Any cleared stage (count 1 or more) switches play to the second round.
            return StageClearCout >= 1 ? TwicePlayType.twice : TwicePlayType.first;
        }
    }
    #endregion

    #region 语言状态
    /// <summary>
    /// 当前语言
    /// </summary>
    public static LanguageId CurrentLanguage
    {
        get
        {
            return currentLanguage;
        }
        set
        {
            // Setting the same language does nothing; otherwise it is saved as its int value and
            // ConfigManager switches the texts.
            if (currentLanguage.Equals(value))
            {
                return;
            }
            currentLanguage = value;
            DataManager.SetData(UserKey.CurrentLanguage.ToString(), (int)value);
            ConfigManager.ChangeLanguage(currentLanguage);
            UnityEngine.Debug.Log("当前语言：" + currentLanguage.ToString());
        }
    }
    #endregion

    #region 关卡解锁状态
    /// <summary>
    /// 是否所有关卡已经解锁
    /// </summary>
    public static bool LevelsIsUnLock
    {
        // Always true, and the setter ignores its value.
        get
        {
            //逻辑已经变动，不再需要每100关解锁500关的逻辑
            return true;
        }
        set
        {
        }
    }
    #endregion

    public delegate void ExtraPropAreaHandle();
    public delegate void GameState(GameId gameId);
    public delegate void PropChanged(PropId propId, int oldCount, int newCount);
    public delegate void PushNotificationState(bool canPush);
    public delegate void TrailUnlockHandle();
    public delegate void UnSelectPropHandle();
    public delegate void UserDataChanged();
    public delegate void UserPropertyChanged();
}
