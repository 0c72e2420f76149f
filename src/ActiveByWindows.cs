/*
 * Shows or hides a group of objects as listed windows open and close, by listening to the static
 * GUIControl window events. The subscription lasts only while the component is enabled. No initial
 * state is set, so targets keep their scene state until the first matching open or close event.
 */
using UnityEngine;

public class ActiveByWindows : BaseObject
{
    public WindowState[] activeWindows;
    public GameObject[] targets;
    public bool reverse = true;

    /// <summary>
    /// Subscribing in OnEnable and removing the same handlers in OnDisable keeps the static events
    /// from holding a disabled or destroyed component.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        GUIControl.On_OpenWindowHandle += OnOpenWindowHandle;
        GUIControl.On_CloseWindowHandle += OnCloseHandle;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        GUIControl.On_OpenWindowHandle -= OnOpenWindowHandle;
        GUIControl.On_CloseWindowHandle -= OnCloseHandle;
    }

    /// <summary>
    /// With reverse at its default of true, opening a listed window hides the targets and closing
    /// it shows them again; with reverse false the effect is the other way round.
    /// </summary>
    private void OnOpenWindowHandle(WindowState state)
    {
        if (System.Array.IndexOf(activeWindows, state) != -1)
        {
            SetTargetActive(!reverse);
        }
    }

    private void OnCloseHandle(WindowState state)
    {
        if (System.Array.IndexOf(activeWindows, state) != -1)
        {
            SetTargetActive(reverse);
        }
    }

    private void SetTargetActive(bool value)
    {
        foreach (GameObject _t in targets)
        {
            if (_t == null)
            {
                continue;
            }

            _t.SetActive(value);
        }
    }
}
