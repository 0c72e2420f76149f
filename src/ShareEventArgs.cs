/*
 * Event argument that carries the share text, an image URL and a completion action.
 */
using UnityEngine;

#region 分享结果回调
public class ShareEventArgs : System.EventArgs
{
    public string content;
    public string imageURL;
    public System.Action complete;
}
#endregion
