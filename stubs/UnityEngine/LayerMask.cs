// Stand-in for UnityEngine.LayerMask (Unity 5.x layer bit mask value type).
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.value = intVal; return m; }
	}
}
