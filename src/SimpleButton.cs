/*
 * Menu button actions. New Game switches to the start scene and fades in; after 2 s it deletes the
 * game data and fades out, and level "0" loads 1.5 s later. Continue jumps to the saved level.
 */
using UnityEngine;

public class SimpleButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void NewGame()
    {
        GUIControl.CloseAllWindow();
        // Cancelling both pending steps lets a repeated click restart the sequence instead of
        // running it twice.
        CancelInvoke("StartUIDismiss");
        CancelInvoke("StartGame");
        GUIControl.ChangeSceneUI(SceneState.Start);
        Ego.DarkToLight(1);
        Invoke("StartUIDismiss", 2);
    }

    public void Restore()
    {
        IAPManager.RestoreProduct();
    }
    void StartUIDismiss()
    {
        UserData.DeleteGameData();
        Ego.LightToDark(1);
        Invoke("StartGame", 1.5f);
    }

    public void ShowPropHintWindow()
    {
        GUIControl.OpenWindow(WindowState.TVHintWindow, true, 1);
    }

    public void ShowGameHintWindow()
    {
        GUIControl.OpenWindow(WindowState.TVHintWindow, true, 2);
    }

    void StartGame()
    {
        Ego.GotoLevel("0");
    }

    public void ContinueGame()
    {
        Ego.GotoLevel(UserData.CurrentLevel);
    }

    public void BacktoMainScene()
    {
        Ego.GotoMainScene();
    }

}
