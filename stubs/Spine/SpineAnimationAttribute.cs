// Stand-in for spine-unity's [SpineAnimation] inspector attribute (marks string fields holding animation names).
using System;

[AttributeUsage (AttributeTargets.Field)]
public class SpineAnimation : Attribute
{
	public SpineAnimation (string startsWith = "", string dataField = "", string unused = "")
	{
	}
}
