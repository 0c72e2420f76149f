/*
 * Declares achievement ids and the record for one achievement, whose title and text are dialog
 * ids; ids 36001 to 36011 equal the numbers of the matching achievement title dialog ids.
 */
using UnityEngine;

public enum AchievementId {
	none = 0,
	helper = 36001,
	lightHouseGuard = 36002,
	seaMonsterResearch = 36003,
	bestSailor = 36004,
	templeGuard = 36005,
	engineer = 36006,
	godMan1 = 36007,
	godMan2 = 36008,
	researcher = 36009, 
	/// <summary>
	/// Values 36012 to 36014 have no achievement_Title or achievement_Desc dialog id with the same
	/// number.
	/// </summary>
	toBeContinue = 36010,
	happyEnding = 36011,
	xiaoJieCode = 36012,
	lionCode = 36013,
	postTicket = 36014
}

/// <summary>
/// A default record has inited false, id none and title and desc none, since every field takes its
/// zero value.
/// </summary>
public struct AchievementVO {
	public bool inited;
	public AchievementId id;
	public DialogId title;
	public DialogId desc; 
	public bool hide;
	public int order;
}
