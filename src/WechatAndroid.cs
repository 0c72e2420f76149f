/*
 * Declares an empty WechatAndroid class with no members.
 */
using UnityEngine;

public class WechatAndroid
{

}
