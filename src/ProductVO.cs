/*
 * Table row pairing an id with a productId; a default instance leaves inited false.
 */
using UnityEngine;

public struct ProductVO
{
	public bool inited;
	public string id;
	public string productId;
}
