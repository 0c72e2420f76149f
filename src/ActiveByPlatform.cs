/*
 * Switches two groups of scene objects on or off once, when the component wakes, depending on
 * whether the running platform appears in activePlatforms. Objects in targets are active only on a
 * listed platform, and objects in exceptTargets are active only on any other platform.
 */
using UnityEngine;

public class ActiveByPlatform : BaseObject
{
    public bool strongShowInEditor;
    //Trigger when is current platform
    public RuntimePlatform[] activePlatforms;
    [Tooltip("当前平台显示的对象")]
    public GameObject[] targets;
    [Tooltip("非当前平台显示的对象")]
    public GameObject[] exceptTargets;
    protected override void OnAwake()
    {
        base.OnAwake();

        // Array.IndexOf returns -1 when Application.platform is not in the list, so an empty
        // activePlatforms array counts every platform as inactive.
        bool isActivePlatform = System.Array.IndexOf(activePlatforms, Application.platform) != -1;

        SetTargetActive(targets, isActivePlatform);
        SetTargetActive(exceptTargets, !isActivePlatform);
    }

    /// <summary>
    /// Null entries are skipped, so empty inspector slots do no harm; a null array, however, throws
    /// in the foreach.
    /// </summary>
    private void SetTargetActive(GameObject[] objs, bool value)
    {
        foreach (GameObject _t in objs)
        {
            if (_t == null)
            {
                continue;
            }

            _t.SetActive(value);
        }
    }
}
