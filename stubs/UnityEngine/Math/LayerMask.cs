// Stand-in for Unity's LayerMask: a bit mask of layers (bit n = layer n), interchangeable with int.
namespace UnityEngine
{
	public partial struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;

		public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
	}
}
