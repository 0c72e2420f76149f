/*
 * Behaviour exposing a shared static "#ego#" separator, the same value AndroidPayObject declares.
 */
using UnityEngine;

public class WechatSDK : BaseObject
{
    public static string SPLIT_SYMBOL = "#ego#";
}
