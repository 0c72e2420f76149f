/*
 * Holds only the user id string, which is null by default.
 */
using UnityEngine;

public struct UserInfo
{
	public string userId;

	
}
