/*
 * On show, places the map marker on the pointParent child named by the level's text before '-', so
 * "3-2" picks "3"; with no match the marker is hidden.
 */
using UnityEngine;

public class MapWindow : EgoScreen 
{
	public Transform mapPoint;
	public Transform pointParent;

	protected override void ShowIng()
	{
		base.ShowIng();
	    string level = UserData.CurrentLevel;

	    string first = level.Split(new[] {'-'})[0];

	   Transform parent = pointParent.FindChild(first);
	    if (parent != null)
	    {
	        mapPoint.position = parent.position;
	        mapPoint.gameObject.SetActive(true);
	    }
        else
        {
            mapPoint.gameObject.SetActive(false);
        }
        Debug.Log("map:"+first);
	}

}
