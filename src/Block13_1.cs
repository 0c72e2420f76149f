/*
 * Hexagonal crystal tile: for each of six slots whose state is BLUE or YELLOW it instantiates a
 * CystaluxItem using that colour's dark and light sprites, rotated a further 60 degrees clockwise
 * per slot and drawn one order above the tile's background. The background sprite shows selection,
 * SetLight lights single slots, and IsAllLight counts empty slots as lit. It also runs in edit
 * mode, so a state layout can be previewed.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class Block13_1 : BaseObject {
	
	public GameObject prefab;
	public Sprite[] yellow;
	public Sprite[] blue;
	public Transform parent;
	public SpriteRenderer spRender;
	public Sprite[] background;
	public GameObject child;
	public PlayUITweens playTweens;
	
	[HideInInspector]
	public EgoPoint2 index;
	[HideInInspector]
	public CystaluxState[] states = new CystaluxState[6];
	
	[NonSerialized]
	public String stateStr;
	
	private bool isSelected;
	
	private CystaluxItem[] items;
	
	protected override void OnStart()
	{
		base.OnStart();
		if (parent == null) {
			parent = transform;
		}
		SetSelected(isSelected);
		UpdateState();
	}
	
	public void UpdateState ()
	{
		if (prefab == null) {
			return;
		}
		EgoTool.CleanChildren(parent);
		// Slots whose state is neither colour stay null, which SetLight and IsAllLight skip.
		items = new CystaluxItem[6];
		
		for (int i = 0, length = states.Length; i < length; i++) {
			CreateBy(i, states[i]);
		}
	}
	
	private void CreateBy(int i, CystaluxState state)
	{
		Sprite[] sprs;
		switch (state)
		{
		case CystaluxState.BLUE:
			sprs = blue;
			break;
		case CystaluxState.YELLOW:
			sprs = yellow;
			break;
		default:
			return;
		}
		
		GameObject obj = EgoTool.Instance(prefab, parent);
		CystaluxItem item = obj.GetComponent<CystaluxItem>();
		
		item.darkSp = sprs[0];
		item.lightSp = sprs[1];
		
		item.transform.localPosition = Vector3.zero;
		// Slot 0 points at 0 degrees, slot 1 at -60, and so on up to slot 5 at -300.
		item.transform.localEulerAngles = new Vector3(0, 0, -i * 60);
		item.SetLight(false);
		item.SetOrder(spRender.sortingLayerName, spRender.sortingOrder + 1);

		items[i] = item;
	}
	
	public void SetSelected (bool selected)
	{
		isSelected = selected;
		spRender.sprite = selected? background[1] : background[0];
	}
	
	public void SetToTop ()
	{
		spRender.sortingLayerName = "ForeLayer";
		spRender.sortingOrder = 0;
	}
	
	public void SetLight(int index, bool light)
	{
		if (items[index] != null) {
			items[index].SetLight(light);
		}
	}
	
	public void Switched ()
	{
		playTweens.PlayTweens(true);
	}
	
	public bool IsAllLight ()
	{
		for (int i = 0, length = items.Length; i < length; i++) {
			if (items[i] != null && !items[i].isLight) {
				return false;
			}
		}
		return true;
	}
	
	public void SetShow (bool show)
	{
		child.SetActive(show);
	}
}
