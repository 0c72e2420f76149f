/*
 * Persistent root behaviour that outlives scene loads and boots Ego. Awake registers the init and
 * user-change handlers, then starts Ego. Once Ego reports it is ready, every window and scene
 * closes and the main scene UI opens. Update maps the Escape key to back navigation, and each
 * level load is passed to Ego only after initialisation.
 */
using UnityEngine;

public class MainControl : MonoBehaviour {
    public static GameObject current;
    public GameObject[] totalScene;
    public GameObject[] windowList;
    public CameraFade cameraFade;
    public AudioClip changeSceneAudio;
    public DialogUI dialogUI;
    public PropUI propUI;
    public Camera[] mainCameras;
    [SerializeField]
    private string m_version;

    void Awake()
    {
        current = gameObject;
        DontDestroyOnLoad(gameObject);
        // The handlers are attached before Ego.Init, so an init notification raised during that
        // call still reaches InitHandle.
        Ego.On_InitedHandle += InitHandle;
        DataManager.On_UserIdChangedHandle += OnUserChangeHandle;
        Ego.Init();
        SetTargetDisplay(0);
    }

    [ContextMenu("SetTargetDisplay")]
    void SetTargetDisplay(int display)
    {
        foreach(Camera camera in mainCameras)
        {
            camera.targetDisplay = display;
        }
    }

    /// <summary>
    /// A changed user id wipes the stored account info.
    /// </summary>
    void OnUserChangeHandle()
    {
        UserData.DeleteAccountInfo();
    }

    void Start()
    {
    }

    void InitHandle()
    {
        GUIControl.CloseAllWindow(true);
        GUIControl.CloseAllScene();
        GUIControl.ChangeSceneUI(SceneState.Main);
    }

    void Update()
    {
        // Escape is handled in priority order: it is ignored while an ad shows, then it closes the
        // current window, and only with no window open does it act on the current scene.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (Ego.IsAdShowing())
                return;
            if (GUIControl.currentWindow != WindowState.None)
            {
                GUIControl.CloseWindow(GUIControl.currentWindow);
                return;
            }
            switch (GUIControl.currentScene)
            {
                case SceneState.Main:
                    PayAndroid.getInstance().GameExit();
                    break;
                case SceneState.Game:
                    AlertWindow.Show(DialogId.backToMenuDesc,BackToMain);
                    break;
                case SceneState.About:
                case SceneState.Instrution:
                case SceneState.Option:
                case SceneState.Achievement:
                    BackToMain();
                    break;
            }
        }
    }

    void OnApplicationQuit()
    {
        WiiuSave();
    }

    void OnApplicationPause(bool hasPause)
    {
        WiiuSave();
    }

    void OnApplicationFocus(bool hasFocus)
    {
        WiiuSave();
    }

    void WiiuSave()
    {
  }

    void BackToMain()
    {
        Ego.GotoMainScene();
    }

    void Exit()
    {
        Application.Quit();
    }

    void OnLevelWasLoaded()
    {
        if (!Ego.inited)
            return;
        Ego.LevelLoaded();
    }

    public void SetVersion(string version)
    {
        m_version = version;
    }

    /// <summary>
    /// Returns false whenever no version is stored, even if the argument is also null or empty.
    /// </summary>
    public bool EqualVersion(string version)
    {
        return (!string.IsNullOrEmpty(m_version)) && m_version.Equals(version);
    }

    public string CurrentVersion
    {
        get
        {
            return m_version;
        }
    }
}
