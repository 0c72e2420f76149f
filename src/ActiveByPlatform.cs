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

        bool vv = System.Array.IndexOf(activePlatforms, Application.platform) != -1;

        SetTargetActive(targets, vv);
        SetTargetActive(exceptTargets, !vv);
    }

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
