/*
 * Prop hints for props that come as a package: the six triangle pieces share one hint, shown for
 * the first piece the player owns (the same mapping PropHintUI uses for its items).
 */
using System.Collections.Generic;
using UnityEngine;

public static class HintWindow {

	private static readonly List<PropId> trianglePackage=new List<PropId>{
		PropId.Traingle_Prop_1,
		PropId.Traingle_Prop_2,
		PropId.Traingle_Prop_3,
		PropId.Traingle_Prop_4,
		PropId.Traingle_Prop_5,
		PropId.Traingle_Prop_6
	};

	/// <summary>
	/// Maps a triangle piece to the first piece of the package the player owns (the given id when
	/// none is owned); any other prop is returned unchanged.
	/// </summary>
	public static PropId CheckPackage(PropId propId){
		if(!trianglePackage.Contains(propId)){
			return propId;
		}
		foreach(PropId p in trianglePackage){
			if(UserData.HasProp(p)){
				return p;
			}
		}
		return propId;
	}
}
