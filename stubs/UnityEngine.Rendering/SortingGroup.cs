// Stand-in for Unity's UnityEngine.Rendering namespace: the game imports it but uses no member, so only
// the sorting group component type is here.
namespace UnityEngine.Rendering
{
	public partial class SortingGroup : Behaviour
	{
	}
}
