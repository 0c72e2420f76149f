/*
 * Destroys its own GameObject when the inherited PlayAfter behaviour calls PlayHandle.
 */
using UnityEngine;

public class DestroyAfter : PlayAfter {
	protected override void PlayHandle (){
		Destroy(gameObject);
	}
}
