using UnityEngine;
using System;

public static class Ego
{
#if UNITY_ANDROID || UNITY_IPHONE
    public const bool UseDragProp = false;
#else
    public const bool UseDragProp = false;
#endif

    #region event
    public delegate void InitedHandle();
    public static event InitedHandle On_InitedHandle;

    public delegate void PauseHandle();
    public static event PauseHandle On_PauseHandle;
    public delegate void ResumeHandle();

    public static event ResumeHandle On_ResumeHandle;
    public delegate void LevelLoadedHandle(string level);

    public static event LevelLoadedHandle On_LevelLoadedHandle;
    public delegate void ChangeMusicHandle(string music);

    public static event ChangeMusicHandle On_ChangeMusicHandle;

    #endregion
    public static bool inited = false;

    #region method
    public static void Init()
    {
        if (inited)
        {
            return;
        }

        UserData.Init();
        ConfigManager.Init();

        inited = true;

        if (On_InitedHandle != null)
        {
            On_InitedHandle();
        }
    }

    static string loadingLevel = string.Empty;

    public static void GotoLevel(string level)
    {
        if (IsLoading)
        {
            return;
        }

        LevelExit();

        loadingLevel = level;
        Application.LoadLevelAsync("Level" + level);
        EgoTool.PlayAudio(mainControl.changeSceneAudio);
    }

    public static void GotoMainScene()
    {
        if (IsLoading)
        {
            return;
        }

        DarkToLight(0.5f);
        GUIControl.ChangeSceneUI(SceneState.Main);

        LevelExit();
        GameObject obj =GameObject.Find("LevelObject");
        if(obj != null)
            UnityEngine.Object.Destroy(obj);
    }

    private static void LevelExit()
    {
        UserData.CleanSelectProp();
        CloseDialog(DialogId.none, true);
        GUIControl.CloseAllWindow();
        var level = GameObject.Find("LevelObject");
        if (level != null)
        {
            EgoCountly.ExitScene(EgoCountly.CurLevel, UserData.CurPlayingType.ToString());
        }
    }

    public static void LevelLoaded()
    {
        if (IsLoading)
        {
            GUIControl.ChangeSceneUI(SceneState.Game);
        }
        if (!string.IsNullOrEmpty(loadingLevel) && !loadingLevel.Equals(Config.END_LEVEL) && !loadingLevel.Equals(Config.END_LEVEL_2))
        {
            UserData.CurrentLevel = loadingLevel;
            UserData.HasData = true;
        }

        if (string.IsNullOrEmpty(loadingLevel))
        {
            loadingLevel = UserData.CurrentLevel;
        }
        DarkToLight(0.5f);
        if (On_LevelLoadedHandle != null)
        {
            On_LevelLoadedHandle(loadingLevel);
        }

        loadingLevel = string.Empty;
        EgoCountly.EnterScene(EgoCountly.CurLevel, UserData.CurPlayingType.ToString());
    }

    public static void RestartLevel()
    {
        GotoLevel(UserData.CurrentLevel);
    }

    public static void PauseGame()
    {
        Time.timeScale = 0;
        MusicBeQuiet();
        if (On_PauseHandle != null)
        {
            On_PauseHandle();
        }
    }

    public static void ResumeGame()
    {
        Time.timeScale = 1;
        MusicUnBeQuiet();
        if (On_ResumeHandle != null)
        {
            On_ResumeHandle();
        }
    }

    public static void MusicBeQuiet(){

        if(EgoTool.musicVolume > 0){

            lastMusicVolume = EgoTool.musicVolume;
            EgoTool.musicVolume = Mathf.Min(EgoTool.musicVolume, 0.5f);
        }
    }
    
    private static float lastMusicVolume = 0f;
    public static void MusicUnBeQuiet(){

        if(lastMusicVolume > 0){
            
            EgoTool.musicVolume = lastMusicVolume;
            lastMusicVolume = 0f;
        }

    }

    public static void DarkToLight(float time = 1f)
    {
        if ((bool)MainControl && MainControl.cameraFade != null)
        {
            MainControl.cameraFade.CameraFadeIn(time);
        }
    }

    public static void LightToDark(float time = 1f)
    {
        if ((bool)MainControl && MainControl.cameraFade != null)
        {
            MainControl.cameraFade.CameraFadeOut(time);
        }
    }

    private static MainControl mainControl;

    public static MainControl MainControl
    {
        get
        {
            if (!mainControl)
            {
                mainControl = GameObject.FindObjectOfType<MainControl>();
            }
            return mainControl;
        }
    }

    public static bool IsLoading
    {
        get
        {
            return !string.IsNullOrEmpty(loadingLevel);
        }
    }

    public static void ChangeMusic(string name)
    {
        if (On_ChangeMusicHandle != null)
        {
            On_ChangeMusicHandle(name);
        }
    }
    #endregion

    public static void ShowAlertDialog(
                                        string goName,
                                        string title,
                                        string message,
                                        string positiveLabel,
                                        string neutralLabel,
                                        string negativeLabel,
                                        string positiveHandle,
                                        string neutralHandle,
                                        string negativeHandle)
    {
        AppUtil.ShowAlertDialog(goName,
                                    title,
                                    message,
                                    positiveLabel,
                                    neutralLabel,
                                    negativeLabel,
                                    positiveHandle,
                                    neutralHandle,
                                    negativeHandle);
    }

    public static void ShowAlertDialog(
        string title,
        string message,
        string positiveLabel,
        string neutralLabel,
        string negativeLabel
        )
    {
        AppUtil.ShowAlertDialog(title, message, positiveLabel, neutralLabel, negativeLabel);
    }

    public static void ShowTipsInUiThread(string message)
    {
        ShowTipsInUiThread(message, AppUtil.TOAST_SHORT);
    }

    public static void ShowTipsInUiThread(string message, int duartion)
    {
        AppUtil.ShowToast(message, duartion);
    }

    public static void ShowSystemDialog(string title, string message)
    {
        AppUtil.ShowDialog(title, message);
    }

    public static void CloseSystemDialog()
    {
        AppUtil.CloseDialog();
    }
	
	public static void ShowDialog(DialogId id, DialogParam param) {
        if (id.Equals(DialogId.none))
        {
            return;
        }

		MainControl.dialogUI.ShowDialog(id, param);
	}

    public static void CloseDialog(DialogId id)
    {
        CloseDialog(id, false);
    }

    public static void CloseDialog(DialogId id, bool force)
    {
        MainControl.dialogUI.CloseDialog(id, force);
    }

    public static void OpenAppstore(string url)
    {
        AppUtil.OpenAppstore(url);
    }

    /// <summary>
    /// 多语言字符串替换
    /// </summary>
    /// <param name="key">字符串键</param>
    /// <param name="param">替换内容</param>
    /// <returns></returns>
    public static string Localize(string key, params object[] param)
    {
        string v = Localization.Get(key); 
        for(int i = 0, imax = param.Length; i < imax; ++i)
        {
            string valuestring = param[i].ToString();            
            v = v.Replace("[#" + (i + 1) + "#]", "" + valuestring);
        }
        return v;
    }

    public static void ShowAd(Action handleFinished)
    {
        //发送广告请求
        if (!UnityAdsHelper.isSupported)
        {
            return;
        }
        
        if (!UnityAdsHelper.isInitialized)
        {
            return;
        }
        
        if (UnityAdsHelper.isShowing)
        {
            return;
        }

        UnityAdsHelper.ShowAd(null, handleFinished);
    }

    public static bool IsAdShowing()
    {
        if (!IsAdSupport())
        {
            return false;
        }

        if (!UnityAdsHelper.isInitialized)
        {
            return false;
        }

        return UnityAdsHelper.isShowing;
    }

    public static bool IsAdSupport()
    {
        return UnityAdsHelper.isSupported;
    }

    #region Payment System
    public static bool IsTestPayMode
    {
        get
        {
            return true;
        }
    }
    #endregion
}
