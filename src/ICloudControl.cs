/*
 * When the base reports an iCloud change, its handling runs first and UserData is resynchronized
 * after it.
 */
using UnityEngine;

public class ICloudControl : ICloudBase
{
	void Start ()
	{}

	protected override void IcloudChanged ()
	{
		base.IcloudChanged ();
		UserData.SynchronizeUserData ();
	}
}
