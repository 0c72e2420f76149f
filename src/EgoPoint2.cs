/*
 * A pair of floats used as a grid index (column a, row b), a 0..1 ratio or a (min, max) range.
 * It is a value type: copies are independent, equality compares a and b, and ToString gives a
 * different text for different values (Game13_1 keys its tiles by it).
 */
using System;
using System.Globalization;

[Serializable]
public struct EgoPoint2 : IEquatable<EgoPoint2> {

	public float a;
	public float b;

	public EgoPoint2(float a, float b){
		this.a = a;
		this.b = b;
	}

	public bool Equals(EgoPoint2 other){
		return a.Equals(other.a) && b.Equals(other.b);
	}

	public override bool Equals(object obj){
		return obj is EgoPoint2 && Equals((EgoPoint2)obj);
	}

	public override int GetHashCode(){
		return (a + 0f).GetHashCode() * 397 ^ (b + 0f).GetHashCode();
	}

	public override string ToString(){
		// Adding 0 turns -0 into 0, so values that compare equal also print the same.
		return "(" + (a + 0f).ToString(CultureInfo.InvariantCulture) + "," + (b + 0f).ToString(CultureInfo.InvariantCulture) + ")";
	}
}
