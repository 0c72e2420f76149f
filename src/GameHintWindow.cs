/*
 * The puzzle hint that TVHintWindow shows in game-hint mode: the hint text is the gameHintText of
 * the mini-game being played (the active BaseMiniGame, preferring one marked isMiniGame), and the
 * level being played names the answer image (gameHint/<level>) and the bought-answer keys.
 */
using UnityEngine;

public static class GameHintWindow {

	/// <summary>
	/// Hint text of the puzzle being played, DialogId.none when no puzzle is in the scene.
	/// </summary>
	public static DialogId gameHintTextId{
		get{
			BaseMiniGame game=CurrentGame;
			return game==null?DialogId.none:game.gameHintText;
		}
	}

	/// <summary>
	/// The level being played, as stored by Ego when the level was loaded.
	/// </summary>
	public static string curLevel{
		get{return UserData.CurrentLevel;}
	}

	private static BaseMiniGame CurrentGame{
		get{
			BaseMiniGame found=null;
			foreach(Object obj in Object.FindObjectsOfType(typeof(BaseMiniGame))){
				BaseMiniGame game=obj as BaseMiniGame;
				if(game==null){
					continue;
				}
				if(game.isMiniGame){
					return game;
				}
				if(found==null){
					found=game;
				}
			}
			return found;
		}
	}
}
