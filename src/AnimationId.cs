/*
 * Assigns a fixed number to each scene animation, from ANIM_NONE at 0 up to 84 with no gaps or
 * repeats. Most names carry the scene number that the trailing label repeats, and a few pairs or
 * triples share one label but stay separate ids.
 */
using UnityEngine;
public enum AnimationId {
	/// <summary>
	/// As value 0 this is what an unset AnimationId field holds; casting any int outside 0 to 84
	/// gives an unnamed value without an error.
	/// </summary>
	ANIM_NONE = 0,
	/// <summary>
	/// Every member has an explicit number, so reordering these lines changes no value, but
	/// renumbering one changes what any stored number refers to; new entries take 85 onward.
	/// </summary>
	ANIM_GAME2_DOOR = 1,                                    //     拓展2少女铜门
	ANIM_GAME3_DOOR = 2,                                    //     拓展3大钟中间前门
	ANIM_GAME5_LIGHT = 3,                                   //     拓展5灯（后门）
	ANIM_GAME5_STORE = 4,                                   //     拓展5仓库门（后门）
	/// <summary>
	/// ANIM_GAME1_SHIP, ANIM_GAME6_LIGHT, ANIM_GAME8_1_HEART, ANIM_GAME21_SHIP, ANIM_GAME7_2 and
	/// ANIM_GAME_26_1 are the entries with no trailing label.
	/// </summary>
	ANIM_GAME1_SHIP = 5,
	ANIM_GAME6_DOOR = 6,                                    //     拓展6前门
	ANIM_GAME6_LIGHT = 7,
	ANIM_GAME7_DOOR = 8,                                    //     拓展7豪宅顶层前门
	ANIM_GAME9_DOOR = 9,                                    //     拓展9义庄后门
	ANIM_GAME21_FISH = 10,                                  //     拓展21陶瓷鱼到是出现
	ANIM_GAME8_1_HEART = 11,
	/// <summary>
	/// ANIM_GAME8_1_EYE carries the 8 in its name, while its label names both 8.1 and 12.1.
	/// </summary>
	ANIM_GAME8_1_EYE = 12,                                  //     拓展8.1拓展12.1眼睛睁开
	ANIM_GAME21_SHIP = 13,
	ANIM_GAME10_DOOR1 = 14,                                 //     拓展10左侧前门
	ANIM_GAME10_DOOR2 = 15,                                 //     拓展10右侧后门
	ANIM_GAME11_STONE_DOOR = 16,                            //     拓展11石门开
	ANIM_GAME11_HEAD = 17,                                  //     拓展11去头像底部的动画
	ANIM_GAME12_PROP = 18,                                  //     拓展12得到道具
	ANIM_GAME13_LAND = 19,                                  //     拓展13升到右侧角落
	ANIM_GAME15_DOOR = 20,                                  //     拓展15监狱门打开
	ANIM_GAME16_DOOR_A = 21,                                //     拓展16A大门
	ANIM_GAME16_DOOR_B = 22,                                //     拓展16B大门
	ANIM_GAME16_DOOR_C = 23,                                //     拓展16C大门
	ANIM_GAME17_DOOR = 24,                                  //     拓展17闸门
	/// <summary>
	/// UP and DOWN share one label, so only the name tells the two gate animations apart.
	/// </summary>
	ANIM_GAME13_DOOR_UP = 25,                               //     拓展13闸门
	ANIM_GAME13_DOOR_DOWN = 26,                             //     拓展13闸门
	ANIM_GAME13_FLOWER = 27,                                //     拓展13花朵张开
	ANIM_GAME18_PYRAMID = 28,                               //     拓展18金字塔开启
	ANIM_GAME20_DOOR = 29,                                  //     拓展20后门
	ANIM_GAME24_BOTTLE = 30,                                //     拓展24瓶子
	ANIM_GAME17_PYRAMID = 31,                               //     拓展17金字塔底座
	/// <summary>
	/// GOLD, COPPER and SILVER share one label yet are three ids, 32 to 34, one per coin.
	/// </summary>
	ANIM_GAME12_1_GOLD = 32,                                //     拓展12.1得到金币铜币银币动画
	ANIM_GAME12_1_COPPER = 33,                              //     拓展12.1得到金币铜币银币动画
	ANIM_GAME12_1_SILVER = 34,                              //     拓展12.1得到金币铜币银币动画
	ANIM_GAME20_1_ARROW = 35,                               //     拓展20.1箭头指示动画
	/// <summary>
	/// ANIM_GAME18_PYRAMID at 28 and ANIM_GAME18_PAYMID at 36 are distinct ids for the same scene
	/// number; use the name as spelled.
	/// </summary>
	ANIM_GAME18_PAYMID = 36,                                //     拓展18金字塔动画
	ANIM_GAME14_BOX = 37,                                   //     拓展14箱子
	ANIM_GAME13_PYRMID = 38,                                //     拓展13金字塔
	ANIM_GAME7_DOOR_1 = 39,                                 //     拓展7出去前门
	ANIM_GAME7_LOCK = 40,                                   //     拓展7锁
	ANIM_GAME7_2 = 41,
	ANIM_GAME7_LIGHT = 42,                                  //     拓展7点亮灯
	ANIM_GAME22_DOOR = 43,                                  //     拓展22门动画
	ANIM_GAME10_SPRING = 44,                                //     拓展10弹簧
	ANIM_GAME13_TOWER = 45,                                 //     拓展13.3塔灯盏移动
	ANIM_GAME16_STOVE = 46,                                 //     拓展16炉子门
	ANIM_GAME11_PRIEST = 47,                                //     拓展11.2法师头部
	ANIM_GAME21_BOX = 48,                                   //     拓展21箱子
	ANIM_GAME0_1_LETTER = 49,                               //     拓展0.1信封
	ANIM_GAME3_2_BOX = 50,                                  //     拓展3.2箱子
	ANIM_GAME12_FIRE = 51,                                  //     拓展12火盆动画
	ANIM_GAME19_BOX = 52,                                   //     拓展19箱子动画
	ANIM_GAME11_1_DOOR = 53,                                //     拓展11.1门动画
	/// <summary>
	/// Stone numbers run one behind the labels: STONE1 is labelled 25.2 and STONE3 is 25.4, while
	/// the eye at 57 is 25.1 and the henge at 58 is 25.7.
	/// </summary>
	ANIM_GAME25_STONE1 = 54,                                //     拓展25.2
	ANIM_GAME25_STONE2 = 55,                                //     拓展25.3
	ANIM_GAME25_STONE3 = 56,                                //     拓展25.4
	ANIM_GAME25_EYE = 57,                                   //     拓展25.1
	ANIM_GAME25_STONE_HENGE = 58,                           //     拓展25.7
	ANIM_GAME25_STONE_SWITCH = 59,                          //     拓展25.5静态
	ANIM_GAME20_COFFIN = 60,                                //     拓展20棺材
	ANIM_GAME4_FIRE = 61,                                   //     拓展4火盆
	/// <summary>
	/// The name has no scene number, though its label gives 0.7.
	/// </summary>
	ANIM_GAME_BARREL = 62,                                  //     拓展0.7桶
	ANIM_GAME3_LEAF = 63,                                   //     拓展3 树叶动画
	/// <summary>
	/// From here the ANIM_GAMEn pattern ends and names mix cases and put the scene in the middle,
	/// as in Key_0_1_ANIM and DOOR_11_2_ANIM.
	/// </summary>
	Key_0_1_ANIM = 64,                                      //     到0_1点亮的钥匙
	box_0_1_ANIM = 65,                                      //     到0_1的箱子盖住点亮的钥匙
	ANIM_11_2_GAME = 66,                                    //     拓展11_2的祭祀
	DOOR_11_2_ANIM = 67,                                    //     拓展11_2的铜门
	/// <summary>
	/// Traingle_1 to Traingle_6, at 68 to 73, share their spelling with ExtraKey's Traingle_Place_1
	/// to Traingle_Place_6, though nothing here maps one to the other.
	/// </summary>
	Traingle_1_ANIM = 68,                                   //     拓展11_2的三角（1）
	Traingle_2_ANIM = 69,                                   //     拓展11_2的三角（2）
	Traingle_3_ANIM = 70,                                   //     拓展11_2的三角（3）
	Traingle_4_ANIM = 71,                                   //     拓展11_2的三角（4）
	Traingle_5_ANIM = 72,                                   //     拓展11_2的三角（5）
	Traingle_6_ANIM = 73,                                   //     拓展11_2的三角（6）
	ANIM_GAME_26_1 = 74,
	ANIM_GAME7_3 = 75,                                      //     4F
	ANIM_GAME7_3_PROP = 76,                                 //     拓展7_3四层作画
	/// <summary>
	/// Its label ties it to scene 11_2 although the name does not.
	/// </summary>
	MOVIE_CONE_ANIM = 77,                                   //     拓展11_2非道具状态的动画
	Hole_17_1_ANIM = 78,                                    //     17_1呕吐动画
	Kesulu_27_ANIM = 79,                                    //     27克苏鲁蹦字动画
	Door_19_ANIM = 80,                                      //     19上升门动画
	/// <summary>
	/// The last four entries, 81 to 84, are named by their object with an _ANIM suffix rather than
	/// by a scene number.
	/// </summary>
	Tape_Install_ANIM = 81,                                 //     观看模式安装录音带
	TicketBoxGame_ANIM = 82,                                //     投票箱的动画
	MailBoxAbout_ANIM = 83,                                 //     关于邮箱晃动
	MailBox_ANIM = 84,                                      //     主邮箱晃动
}
