/*
 * Moves this object to where a finger touches down, listening to the global finger-down event only
 * while enabled.
 */
using UnityEngine;

public class MoveToFinger : MonoBehaviour
{
	void OnEnable()
	{
		FingerGestures.OnFingerDown += OnFingerDown;
	}

	void OnDisable()
	{
		FingerGestures.OnFingerDown -= OnFingerDown;
	}

	void OnFingerDown( int fingerIndex, Vector2 fingerPos )
	{
		transform.position = GetWorldPos( fingerPos );
	}

	Vector3 GetWorldPos( Vector2 screenPos )
	{
		Camera cam = Camera.main;
		// The depth passed in is the z distance between the object and the main camera, so the
		// object keeps its z.
		return cam.ScreenToWorldPoint( new Vector3( screenPos.x, screenPos.y, Mathf.Abs( transform.position.z - cam.transform.position.z ) ) );
	}
}
