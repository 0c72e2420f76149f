/*
 * Shop table row holding item count, price, icon number and a tag dialog id.
 */
using UnityEngine;

public struct ShopVO
{
	public bool inited;
	public string id;
	public int count;
	public int price;
	public int icon;
	public DialogId tagDialog;
}
