/*
 * Shop window that sends one fixed analytics event through EgoCountly each time it is shown and
 * another when it closes.
 */
using UnityEngine;

public class ShopWindow : EgoScreen
{
    public UIGrid gridList;

    public GameObject item4;

    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void ShowIng()
    {
        base.ShowIng();
        EgoCountly.SendEvent("jinrucidaidian");
    }

    protected override void Closing()
    {
        base.Closing();
        EgoCountly.SendEvent("tuichucidaidian");
    }

}
