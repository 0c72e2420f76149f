/*
 * Button that switches the UI to another scene through GUIControl (NGUI sends OnClick), with the
 * same fade from dark that Ego uses when it changes scene.
 */
using UnityEngine;

public class SceneControll : MonoBehaviour {

	public SceneState scene=SceneState.Instrution;
	public float fadeTime=0.5f;

	public void OnClick(){
		GUIControl.ChangeSceneUI(scene);
		Ego.DarkToLight(fadeTime);
	}
}
