/// <summary>
/// Lists six Traingle_Place keys after None, which as value 0 is the default.
/// </summary>
public enum ExtraKey
{
	None,
	Traingle_Place_1,
	Traingle_Place_2,
	Traingle_Place_3,
	Traingle_Place_4,
	Traingle_Place_5,
	Traingle_Place_6
}
