// Stand-in for UnityEngine.LayerMask (Unity 5.x layer bit mask value type).
using System;

namespace UnityEngine
{
	public struct LayerMask : IEquatable<LayerMask>
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.value = intVal; return m; }

		public bool Equals(LayerMask o) { return value == o.value; }
		public override bool Equals(object other) { return other is LayerMask && Equals((LayerMask)other); }
		public override int GetHashCode() { return value; }
	}
}
