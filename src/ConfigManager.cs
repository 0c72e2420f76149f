/*
 * Loads CSV tables from Resources into static dictionaries of config structs and answers lookups
 * by id. Init reads the level, language, achievement, product and shop tables once. ChangeLanguage
 * then loads the dialog table whose file name comes from the language table, and raises
 * On_LanguageChanged. Lookups go through GetConfig, which answers a missing table or id with a
 * default struct instead of null. Enum-based getters turn the enum's integer value into the key,
 * so those id columns must hold numbers.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 配置管理（读配置表的接口）.
/// </summary>
public static class ConfigManager
{
    /// <summary>
    /// Receives the freshly parsed CSV; ReadCSV calls it right after loading.
    /// </summary>
    public delegate void InitCfgHandle(CSV csv);
    /// <summary>
    /// Raised after the new dialog table is in place, so handlers can reread their text.
    /// </summary>
    public static LanguageChanged On_LanguageChanged;
    public delegate void LanguageChanged();
    #region Data
    /// <summary>
    /// Keyed by the id column as written; of these, only dialogList is refilled after Init, on each
    /// language change.
    /// </summary>
    private static Dictionary<string, DialogVO> dialogList;
    private static Dictionary<string, LevelVO> levelList;
    private static Dictionary<string, LanguageVO> languageList;
    private static Dictionary<string, AchievementVO> achievementList;
    private static Dictionary<string, ProductVO> productList;
    private static Dictionary<string, ShopVO> shopList;
    #endregion

    #region Init
    /// <summary>
    /// Set only after every table has loaded; if a parse throws, the flag stays false and the next
    /// Init starts over.
    /// </summary>
    private static bool inited = false;
    public static void Init()
    {
        if (inited)
        {
            return;
        }

        ReadCSV("level", InitLevelCfg);
        ReadCSV("language", InitLanguageCfg);
        ReadCSV("achievement", InitAchieveCfg);
        ReadCSV("product", InitProductCfg);
        ReadCSV("shop", InitShopCfg);

        // Must come after the language table, because ChangeLanguage looks the dialog file name up
        // in languageList.
        ChangeLanguage(UserData.CurrentLanguage);

        inited = true;
    }

    public static void ChangeLanguage(LanguageId id)
    {
        ReadCSV(GetLanguageConfig(id).file, InitDialogCfg);

        if (On_LanguageChanged != null)
        {
            On_LanguageChanged();
        }
    }

    private static void ReadCSV(string name, InitCfgHandle handle)
    {
        // The name must be a TextAsset in a Resources folder; otherwise the as-cast yields null
        // and reading text throws.
        var textAsset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
        CSV cfgCsv = new CSV(textAsset.text);
        handle(cfgCsv);
    }

    private static void InitLevelCfg(CSV csv)
    {
        levelList = new Dictionary<string, LevelVO>();
        for (int i = 0, max = csv.Count; i < max; i++)
        {
            var data = csv.GetDataByLine(i);
            var id = data["id"];
            LevelVO cfg = new LevelVO();
            cfg.inited = true;
            cfg.id = data["id"];
            cfg.music = data["music"];
            // Only the exact string "1" turns musicLoopDelay on.
            cfg.musicLoopDelay = data["musicLoopDelay"] == "1";

            // Rows with an empty id are built but not stored; a repeated id overwrites the earlier
            // row.
            if (!string.IsNullOrEmpty(id))
            {
                levelList[cfg.id] = cfg;
            }
        }
    }

    private static void InitDialogCfg(CSV csv)
    {
        if (dialogList == null)
        {
            dialogList = new Dictionary<string, DialogVO>();
        }
        else
        {
            dialogList.Clear();
        }

        for (int i = 0, max = csv.Count; i < max; i++)
        {
            var data = csv.GetDataByLine(i);
            var id = data["id"];
            var cfg = new DialogVO();
            cfg.inited = true;
            cfg.id = id;
            cfg.dialog = data["dialog"];
            // [n] becomes a line break, and full-width punctuation becomes ASCII plus a space,
            // e.g. "好，走。" becomes "好, 走. ".
            cfg.dialog = cfg.dialog.Replace("[n]", "\n");
            cfg.dialog = cfg.dialog.Replace("，", ", ");
            cfg.dialog = cfg.dialog.Replace("。", ". ");
            cfg.dialog = cfg.dialog.Replace("：", ": ");
            cfg.dialog = cfg.dialog.Replace("？", "? ");
            cfg.dialog = cfg.dialog.Replace("！", "! ");

            if (!string.IsNullOrEmpty(id))
            {
                dialogList[cfg.id] = cfg;
            }
        }
    }

    private static void InitLanguageCfg(CSV csv)
    {
        languageList = new Dictionary<string, LanguageVO>();
        for (int i = 0, max = csv.Count; i < max; i++)
        {
            var data = csv.GetDataByLine(i);
            var id = data["id"];
            if (string.IsNullOrEmpty(id)) continue;
            LanguageVO cfg = new LanguageVO();
            cfg.inited = true;
            cfg.id = id;
            cfg.file = data["file"];
            // Enum.Parse accepts a name or a number, but GetLanguageConfig looks up
            // ((int)id).ToString(), so only numeric ids such as "2" can be found later.
            cfg.languageId = (LanguageId)Enum.Parse(typeof(LanguageId), id.ToString());

            languageList[cfg.id] = cfg;
        }
    }

    private static void InitAchieveCfg(CSV csv)
    {
        achievementList = new Dictionary<string, AchievementVO>();
        for (int i = 0, max = csv.Count; i < max; i++)
        {
            var data = csv.GetDataByLine(i);
            var id = data["id"];
            if (string.IsNullOrEmpty(id)) continue;
            AchievementVO cfg = new AchievementVO();
            cfg.inited = true;
            // An id, title or desc that doesn't parse as its enum, or an order that isn't an
            // integer, throws and aborts Init.
            cfg.id = (AchievementId)Enum.Parse(typeof(AchievementId), id);
            cfg.title = (DialogId)Enum.Parse(typeof(DialogId), data["title"]);
            cfg.desc = (DialogId)Enum.Parse(typeof(DialogId), data["desc"]);
            cfg.hide = data["hide"] == "1";
            cfg.order = int.Parse(data["order"]);

            // Keyed by the raw id text, which GetAchievementConfig matches against the enum's
            // integer value.
            achievementList[id] = cfg;
        }
    }

    private static void InitProductCfg(CSV csv)
    {
        productList = new Dictionary<string, ProductVO>();
        for (int i = 0, max = csv.Count; i < max; i++)
        {
            var data = csv.GetDataByLine(i);
            var id = data["id"];
            ProductVO cfg = new ProductVO();
            cfg.inited = true;
            cfg.id = id;
            cfg.productId = data["productId"];

            if (!string.IsNullOrEmpty(id))
            {
                productList[id] = cfg;
            }
        }
    }

    private static void InitShopCfg(CSV csv)
    {
        shopList = new Dictionary<string, ShopVO>();
        for (int i = 0, max = csv.Count; i < max; i++)
        {
            var data = csv.GetDataByLine(i);
            var id = data["id"];
            if (string.IsNullOrEmpty(id)) continue;
            var cfg = new ShopVO();
            cfg.inited = true;
            cfg.id = id;
            // count, icon and price must be integers and tagDialog a DialogId, or the parse
            // throws.
            cfg.count = int.Parse(data["count"]);
            cfg.icon = int.Parse(data["icon"]);
            cfg.price = int.Parse(data["price"]);
            cfg.tagDialog = (DialogId)Enum.Parse(typeof(DialogId), data["tagDialog"]);

            shopList[id] = cfg;
        }
    }
    #endregion

    #region 商城设置，GetProperty
    public static ShopVO GetShopConfig(string id)
    {
        return GetConfig<ShopVO>(id, shopList);
    }
    #endregion

    #region 关卡配置，GetLevelProperty
    public static LevelVO GetLevelConfig(string id)
    {
        return GetConfig<LevelVO>(id, levelList);
    }

    #endregion
    #region 对话配置，GetDialogProperty
    public static DialogVO GetDialogConfig(DialogId did)
    {
        // A DialogId whose value is 12 reads the row with id "12".
        var id = ((int)did).ToString();
        return GetConfig<DialogVO>(id, dialogList);
    }

    public static string GetDialogText(DialogId did)
    {
        // A missing id yields a default DialogVO whose dialog is null, which becomes an empty
        // string here.
        var text = GetDialogConfig(did).dialog;
        if (text == null)
        {
            text = String.Empty;
        }

        return text;
    }
    #endregion

    #region 游戏语言配置，GetDialogProperty
    public static Dictionary<string, LanguageVO> LanguageList
    {
        get
        {
            return languageList;
        }
    }

    public static LanguageVO GetLanguageConfig(LanguageId languageId)
    {
        var id = ((int)languageId).ToString();
        return GetConfig<LanguageVO>(id, languageList);
    }
    #endregion

    #region 成就配置
    public static Dictionary<string, AchievementVO> AchievementList
    {
        get
        {
            return achievementList;
        }
    }

    public static AchievementVO GetAchievementConfig(AchievementId achievementId)
    {
        var id = ((int)achievementId).ToString();
        return GetConfig<AchievementVO>(id, achievementList);
    }
    #endregion

    #region 商品列表
    public static ProductVO GetProductConfig(string id)
    {
        return GetConfig<ProductVO>(id, productList);
    }

    public static ProductVO GetProductVOByProductId(string productId )
    {
		// A linear scan by productId; productList is null until Init runs, and the loop throws
		// before then.
		foreach (var item in productList)
        {
			ProductVO data = item.Value;
            if (data.productId == productId)
            {
                return item.Value;
            }
        }
        
        // No match gives a default ProductVO, not null.
        return new ProductVO();
    }
    #endregion

    /// <summary>
    /// 获取道具名称dialog
    /// </summary>
    /// <param name="pid"></param>
    /// <returns></returns>
    public static DialogId GetPropName(PropId pid)
    {
        var firstProp = (int)PropId.PROP_KEY;
        var prop = (int)pid;
        var startNum = (int)DialogId.propName_1;
        // Maps props onto dialog ids by offset: the prop two after PROP_KEY gives the dialog two
        // after propName_1, so both enums need matching contiguous runs.
        int finalValue = prop - firstProp + startNum;
        return (DialogId)finalValue;
    }

    /// <summary>
    /// 获取道具hint名称dialog
    /// </summary>
    /// <param name="pid"></param>
    /// <returns></returns>
    public static DialogId GetPropHint(PropId pid)
    {
        var firstProp = (int)PropId.PROP_KEY;
        var prop = (int)pid;
        var startNum = (int)DialogId.prop_Hint1;
        // Same offset mapping, counted from prop_Hint1.
        int finalValue = prop - firstProp + startNum;
        return (DialogId)finalValue;
    }

    #region 私有方法集
    private static T GetConfig<T>(string id, Dictionary<string, T> list) where T : struct
    {
        // A table not yet loaded or an unknown id both give new T(), a default struct whose inited
        // is false.
        return list != null && list.ContainsKey(id) ? list[id] : new T();
    }

    public static T GetPropIcon<T>(PropId propId)  where T : UnityEngine.Object
    {
        return GetPropIcon<T>(((int) propId).ToString());
    }

    public static T GetPropUIIcon<T>(PropId propId) where T : UnityEngine.Object
    {
        // For a prop whose value is 5 this loads "Props/5_UI".
        return GetPropIcon<T>(((int) propId).ToString() + "_UI");
    }

    public static T GetPropIcon<T>(string name) where T : UnityEngine.Object
    {
        return GetIcon<T>("Props/" + name);
    }

    public static T GetIcon<T>(string path) where T : UnityEngine.Object
    {
        // Resources.Load returns null for a missing asset, so callers must check the result.
        return (T) Resources.Load(path, typeof(T));
    }
    #endregion

}
