/*
 * Fills one row of the achievement list from its config. The eye texture shows whether the
 * achievement is finished, and a hidden achievement that is not finished shows placeholder text.
 */
using System;
using UnityEngine;

public class AchievementItem:BaseObject{
	public UITexture eyeTex;
	public Texture[] eyeTexs;
	public SceneLabel titleLabel;
	public SceneLabel descLabel;
	[NonSerialized]
	public AchievementVO achieveVO;
	
	public void UpdateProperty(){
		
		if (!Ego.inited)
			return;

		if (!achieveVO.inited)
			return;

		bool isFinished = AchievementManager.GetInstance ().IsFinish (achieveVO.id);
		DialogId title = achieveVO.title;
		DialogId desc = achieveVO.desc;
		if (achieveVO.hide && !isFinished) {
			title = DialogId.achievement_title_Hidden;
			desc = DialogId.achievement_desc_Hidden;
		}
		// Index 1 is used for finished and index 0 otherwise, so eyeTexs needs at least two
		// entries.
		eyeTex.mainTexture = isFinished?eyeTexs[1]:eyeTexs[0];
		eyeTex.MakePixelPerfect ();
		titleLabel.ChangeDialog (title);
		descLabel.ChangeDialog (desc);



	}
}
