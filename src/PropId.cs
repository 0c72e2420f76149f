/// <summary>
/// Numbers every inventory item explicitly, from PROP_KEY at 1001 up to PROP_STRONG at 1042, with
/// PROP_NONE as zero. Because each value is fixed, members can be reordered without being
/// renumbered. A new item needs the next unused number, currently 1043, since C# accepts two names
/// with the same value without complaint.
/// </summary>
public enum PropId
{
	PROP_NONE,
	
	PROP_KEY			= 1001,
	PROP_KNIFE			= 1002,
	PROP_SCISSORS		= 1003,
	PROP_HEART			= 1004,
	PROP_GOLD			= 1005,
	PROP_COPPER			= 1006,
	PROP_SILVER			= 1007,
	PROP_HEAD			= 1008,
	PROP_CABOCHON		= 1009,
	PROP_STARFISH		= 1010,
	PROP_FLOWER			= 1011,
	PROP_BLUE_JEWEL		= 1012,
	PROP_BONE 			= 1013,
	PROP_SHOVEL 		= 1014,
	PROP_RED_ARROW 		= 1015,
	PROP_GOLD_KEY 		= 1016,
	PROP_HAMMER 		= 1017,
	PROP_FORCEPS 		= 1018,
	PROP_PLASTER		= 1019,
	PROP_GRAIL_EMPTY	= 1020,
	PROP_GRAIL_WATER	= 1021,
	PROP_KNOB			= 1022,
	PROP_BALL			= 1023,
	PROP_NAIL_HAMMER	= 1024,
	PROP_STONE1			= 1025,	
	PROP_STONE2			= 1026,
	PROP_STONE3			= 1027,	
	PROP_BLACK_STONE	= 1028,
	PROP_BARREL_EMPTY	= 1029,	
	PROP_BARREL_FULL	= 1030,
    BOAT_KEY_PROP       = 1031,
    Traingle_Prop_1     = 1032,
    Traingle_Prop_2     = 1033,
    Traingle_Prop_3     = 1034,
    Traingle_Prop_4     = 1035,
    Traingle_Prop_5     = 1036,
    Traingle_Prop_6     = 1037,
    Eye_Block_Prop      = 1038,
    Movie_Cone_Prop     = 1039,

    Tape = 1040,
    ShipTicket = 1041,
    PROP_STRONG = 1042,

}
