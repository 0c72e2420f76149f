/*
 * Names each piece of dialogue and interface text by number and declares records that carry a text
 * and where to show it. Ids group by thousands: the value divided by 1000 picks a block, such as
 * one speaker's lines or the shop labels, and the last three digits count from 1 inside it.
 * AchievementVO refers to its title and description through these ids.
 */
using UnityEngine;

public enum DialogId {
	/// <summary>
	/// As value 0 this is the default for an unset DialogId field; no block uses its own x000
	/// number.
	/// </summary>
	none = 0,
	manTalk1 = 1001,
	manTalk2 = 1002,
	manTalk3 = 1003,
	manTalk4 = 1004,
	manTalk5 = 1005,
	/// <summary>
	/// Worked example: priestTalk10 is 2010, block 2 and item 10.
	/// </summary>
	priestTalk1 = 2001,
	priestTalk2 = 2002,
	priestTalk3 = 2003,
	priestTalk4 = 2004,
	priestTalk5 = 2005,
	priestTalk6 = 2006,
	priestTalk7 = 2007,
	priestTalk8 = 2008,
	priestTalk9 = 2009,
	priestTalk10 = 2010,
	astronautTalk1 = 3001,
	astronautTalk2 = 3002,
	astronautTalk3 = 3003,
	astronautTalk4 = 3004,
	astronautTalk5 = 3005,
	astronautTalk6 = 3006,
	astronautTalk7 = 3007,
	/// <summary>
	/// captainTalkA to D sit in block 4, apart from captainTalk1 to 7 in block 5, so the two sets
	/// cannot be told apart by value range alone.
	/// </summary>
	captainTalkA = 4001,
	captainTalkB = 4002,
	captainTalkC = 4003,
	captainTalkD = 4004,
	captainTalk1 = 5001,
	captainTalk2 = 5002,
	captainTalk3 = 5003,
	captainTalk4 = 5004,
	captainTalk5 = 5005,
	captainTalk6 = 5006,
	captainTalk7 = 5007,
	dogTalk1 = 6001,
	dogTalk2 = 6002,
	dogTalk3 = 6003,
	dogTalk4 = 6004,
	dogTalk5 = 6005,
	dogTalk6 = 6006,
	letter_Boat = 7001,
	rockWorld = 7002,
	watchText1 = 8001,
	watchText2 = 8002,
	watchText3 = 8003,
	watchText4 = 8004,
	watchText5 = 8005,
	watchText6 = 8006,
	watchText7 = 8007,
	watchText8 = 8008,
	watchText9 = 8009,
	watchText10 = 8010,
	watchText11 = 8011,
	watchText12 = 8012,
	watchText13 = 8013,
	/// <summary>
	/// label11_1 and label25_1 each fill a whole block, 9 and 10, with one entry.
	/// </summary>
	label11_1 = 9001,
	label25_1 = 10001,
	startTitle = 11001,
	creditTitle	= 12001,
	creditName = 12002,
	endTitle = 13001,
	endContent = 13002,
	newGame = 14001,
	continueGame = 14002,
	option = 14003,
	credit = 14004,
	confirm = 14005,
	cancle = 14006,
	newGameAlert = 14007,
	musicTitle = 14008,
	audioTitle = 14009,
	propTab = 14010,
	secretTab = 14011,
	watchShowHint = 14012,
	isoland = 14013,
	achievement = 14014,
	costHintLabel = 14015,
	watchBtn = 14016,
	/// <summary>
	/// map1 to map8 run 15001 to 15008.
	/// </summary>
	map1 = 15001,
	map2 = 15002,
	map3 = 15003,
	map4 = 15004,
	map5 = 15005,
	map6 = 15006,
	map7 = 15007,
	map8 = 15008,
	/// <summary>
	/// Book blocks follow bookN_k = (15 + N) * 1000 + k: book1_1 is 16001 and book18_1 is 33001,
	/// since 15 + 18 = 33.
	/// </summary>
	book1_1 = 16001,
	book1_2 = 16002,
	book2_1 = 17001,
	book2_2 = 17002,
	book2_3 = 17003,
	book3_1 = 18001,
	book3_2 = 18002,
	book3_3 = 18003,
	book4_1 = 19001,
	book4_2 = 19002,
	book5_1 = 20001,
	book5_2 = 20002,
	book6_1 = 21001,
	book6_2 = 21002,
	book7_1 = 22001,
	book8_1 = 23001,
	book9_1 = 24001,
	book9_2 = 24002,
	book10_1 = 25001,
	book10_2 = 25002,
	book11_1 = 26001,
	book11_2 = 26002,
	book12_1 = 27001,
	/// <summary>
	/// book13_1 to book18_1 each hold only page 1.
	/// </summary>
	book13_1 =28001,
	book14_1 =29001,
	book15_1 =30001,
	book16_1 =31001,
	book17_1 =32001,
	book18_1 =33001,
	trailEndAlert = 34001,
	endText = 34002,
	doctorTalk_1 = 35001,
	doctorTalk_2 = 35002,
	doctorTalk_3 = 35003,
	/// <summary>
	/// Title and description blocks 36 and 37 end at item 11, matching AchievementId values up to
	/// 36011.
	/// </summary>
	achievement_Title_1 = 36001,
	achievement_Title_2 = 36002,
	achievement_Title_3 = 36003,
	achievement_Title_4 = 36004,
	achievement_Title_5 = 36005,
	achievement_Title_6 = 36006,
	achievement_Title_7 = 36007,
	achievement_Title_8 = 36008,
	achievement_Title_9 = 36009,
	achievement_Title_10 = 36010,
	achievement_Title_11 = 36011,
	achievement_Desc_1 = 37001,
	achievement_Desc_2 = 37002,
	achievement_Desc_3 = 37003,
	achievement_Desc_4 = 37004,
	achievement_Desc_5 = 37005,
	achievement_Desc_6 = 37006,
	achievement_Desc_7 = 37007,
	achievement_Desc_8 = 37008,
	achievement_Desc_9 = 37009,
	achievement_Desc_10 = 37010,
	achievement_Desc_11 = 37011,
	/// <summary>
	/// Blocks 38 and 39 each hold three lines.
	/// </summary>
	xiaojieTalk_1 = 38001,
	xiaojieTalk_2 = 38002,
	xiaojieTalk_3 = 38003,
	lionTalk_1 = 39001,
	lionTalk_2 = 39002,
	lionTalk_3 = 39003,
	guide_1 = 40001,
	guide_2 = 40002,
	guide_3 = 40003,
	guide_4 = 40004,
	guide_5 = 40005,
	guide_6 = 40006,
	guide_7 = 40007,
	guide_8 = 40008,
	guide_9 = 40009,
	guide_10 = 40010,
	guide_11 = 40011,
	/// <summary>
	/// Forty prop names, 41001 to 41040, against thirty-nine numbered prop hints in block 44.
	/// </summary>
	propName_1 = 41001,
	propName_2 = 41002,
	propName_3 = 41003,
	propName_4 = 41004,
	propName_5 = 41005,
	propName_6 = 41006,
	propName_7 = 41007,
	propName_8 = 41008,
	propName_9 = 41009,
	propName_10 = 41010,
	propName_11 = 41011,
	propName_12 = 41012,
	propName_13 = 41013,
	propName_14 = 41014,
	propName_15 = 41015,
	propName_16 = 41016,
	propName_17 = 41017,
	propName_18 = 41018,
	propName_19 = 41019,
	propName_20 = 41020,
	propName_21 = 41021,
	propName_22 = 41022,
	propName_23 = 41023,
	propName_24 = 41024,
	propName_25 = 41025,
	propName_26 = 41026,
	propName_27 = 41027,
	propName_28 = 41028,
	propName_29 = 41029,
	propName_30 = 41030,
	propName_31 = 41031,
	propName_32 = 41032,
	propName_33 = 41033,
	propName_34 = 41034,
	propName_35 = 41035,
	propName_36 = 41036,
	propName_37 = 41037,
	propName_38 = 41038,
	propName_39 = 41039,
	propName_40 = 41040,
	thankTitle = 42001,
	thankNames = 42002,
	/// <summary>
	/// The hidden title and description sit in block 42 beside the thanks texts, not in blocks 36
	/// and 37.
	/// </summary>
	achievement_title_Hidden = 42003,
	achievement_desc_Hidden = 42004,
	/// <summary>
	/// Block 43 holds sixteen place hints, 43001 to 43016, in an order that does not follow the
	/// places' names.
	/// </summary>
	lightHouse_Door1_Hint = 43001,
	lightHouse_Door2_Hint = 43002,
	factory_Door1_Hint = 43003,
	factory_Door2_Hint = 43004,
	sea_Box_Hint = 43005,
	temple_Door1_Hint = 43006,
	temple_Door2_Hint = 43007,
	temple_Door3_Hint = 43008,
	rocket_Door1_Hint = 43009,
	rocket_2F_Game_Hint = 43010,
	captain_Door_Hint = 43011,
	pyramid_Head_Game_Hint = 43012,
	pyramid_Coffin_Game_Hint = 43013,
	pyramid_Pointer_Game_Hint = 43014,
	lightHouse_3F_Hint = 43015,
	pyramid_Door2_Hint = 43016,
	prop_Hint1 = 44001,
	prop_Hint2 = 44002,
	prop_Hint3 = 44003,
	prop_Hint4 = 44004,
	prop_Hint5 = 44005,
	prop_Hint6 = 44006,
	prop_Hint7 = 44007,
	prop_Hint8 = 44008,
	prop_Hint9 = 44009,
	prop_Hint10 = 44010,
	prop_Hint11 = 44011,
	prop_Hint12 = 44012,
	prop_Hint13 = 44013, 
	prop_Hint14 = 44014,
	prop_Hint15 = 44015,
	prop_Hint16 = 44016,
	prop_Hint17 = 44017,
	prop_Hint18 = 44018,
	prop_Hint19 = 44019,
	prop_Hint20 = 44020,
	prop_Hint21 = 44021,
	prop_Hint22 = 44022,
	prop_Hint23 = 44023,
	prop_Hint24 = 44024,
	prop_Hint25 = 44025,
	prop_Hint26 = 44026,
	prop_Hint27 = 44027,
	prop_Hint28 = 44028,
	prop_Hint29 = 44029,
	prop_Hint30 = 44030,
	prop_Hint31 = 44031,
	prop_Hint32 = 44032,
	prop_Hint33 = 44033,
	prop_Hint34 = 44034,
	prop_Hint35 = 44035,
	prop_Hint36 = 44036,
	prop_Hint37 = 44037,
	prop_Hint38 = 44038,
	prop_Hint39 = 44039,	
	/// <summary>
	/// The 9990 to 9992 hint names do not follow their values, which run 45001 to 45003 in block
	/// 45.
	/// </summary>
	prop_Hint9990 = 45001,
	prop_Hint9991 = 45002,
	prop_Hint9992 = 45003,
	/// <summary>
	/// Block 46 gathers menu, purchase and skip texts, and block 47 the answer, cost and shop
	/// texts.
	/// </summary>
	restoreBtn = 46001,
	freeViewBtn = 46002,
	buyReadyTitle = 46003,
	buyReadyDesc = 46004,
	iapAlert = 46005,
	requestIapInfo = 46006,
	backToMenuDesc = 46007,
	quitGameDesc = 46008,
	skipGameLabel = 46009,
	skipGameAlert = 46010,
	tapeInstallDesc = 47001,
	simpleAnswerCostAlert = 47002,
	viewSimpleAnswer = 47003,
	fullAnswerCostAlert = 47004,
	viewFullAnswer = 47005,
	ShopName = 47006,
	Buy = 47007,
	DiscountDesc = 47008,
	PriceDesc = 47009,
	DiscountPriceDesc = 47010,
	OldPriceDesc = 47011,
	BuyComplete = 47012,
	ShopHotTag = 47013,
	ShopBargainTag = 47014,
	Tape = 47015,
	BuyFail = 47016,
	/// <summary>
	/// boyDialog1 to boyDialog5, 48001 to 48005, are the highest ids.
	/// </summary>
	boyDialog1 = 48001,
	boyDialog2 = 48002,
	boyDialog3 = 48003,
	boyDialog4 = 48004,
	boyDialog5 = 48005
}

/// <summary>
/// A default record has inited false and null strings.
/// </summary>
public struct DialogVO {
	public bool inited;
	/// <summary>
	/// Holds the id as a string rather than a DialogId, so any match against DialogId values must
	/// convert one side.
	/// </summary>
	public string id;
	public string dialog;
}

/// <summary>
/// Bundles a position with a DialogUI.Direction value for showing one dialog.
/// </summary>
public struct DialogParam
{
	public Vector3 position;
	public DialogUI.Direction direction;
}
