/*
 * Keeps references to a logout button and its parent transform; startup only runs the base-class
 * hook.
 */
using UnityEngine;

public class PlatformLogic : BaseObject {

    #region MyRegion
    public GameObject logoutBtn;
    public Transform logoutBtnParent;
    #endregion MyRegion

    protected override void OnStart()
    {
        base.OnStart();
    }

    public void Logout()
    {
    }

}
