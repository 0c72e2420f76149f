/*
 * Builds the achievement list screen the first time it is shown after Ego is initialised, adding
 * one item per configured achievement under the grid. Later shows only refresh the existing items.
 * In both cases the grid is told to reposition.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementUI:EgoScreen{
	public UIGrid grid;
	public GameObject achieveItemPrefab;
	private bool hasData;
	private List<AchievementItem> achItems;

	protected override void ShowIng ()
	{
		base.ShowIng ();
		if (!Ego.inited)
			return;
		
		if (!hasData) {
			// Set before building, so the items are created only once; a show that happens before
			// Ego is initialised builds nothing.
			hasData = true;
			achItems = new List<AchievementItem >();		
			EgoTool.CleanChildren(grid.transform);		
			foreach(KeyValuePair<string,AchievementVO> pair in ConfigManager.AchievementList){
				AchievementVO vo = pair.Value;
				GameObject itemObj = EgoTool.Instance(achieveItemPrefab, grid.transform);
				// An order of 0 falls back to the numeric id, so an entry with order 0 and id
				// value 7 is named "item-7".
				itemObj.name="item-"+(vo.order == 0?((int)vo.id).ToString():vo.order.ToString());
				AchievementItem item = itemObj.GetComponent<AchievementItem>();	
				item.achieveVO = vo;
				item.UpdateProperty();
				achItems.Add(item);
			}	
			grid.repositionNow = true;
		} else {
			foreach(AchievementItem item in achItems){
				item.UpdateProperty();
			}	
			grid.repositionNow = true;
		}
	}
}
