/*
 * Single crystal segment that shows lightSp or darkSp according to isLight and can move to another
 * sorting layer and order to draw over its tile.
 */
using System;
using UnityEngine;

public class CystaluxItem : BaseObject {
	
	public SpriteRenderer spRender;
	
	[HideInInspector]
	public Sprite darkSp;
	[HideInInspector]
	public Sprite lightSp;
	
	[HideInInspector]
	public bool isLight;
	
	protected override void OnStart()
	{
		base.OnStart();
		SetLight(isLight);
	}
	
	public void SetLight (bool light)
	{
		isLight = light;
		spRender.sprite = light? lightSp : darkSp;
	}
	
	public void SetOrder (String layer, int order)
	{
		spRender.sortingLayerName = layer;
		spRender.sortingOrder = order;
	}
}
