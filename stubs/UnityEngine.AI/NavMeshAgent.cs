// Stand-in for Unity's UnityEngine.AI namespace: the game imports it but uses no member, so only the
// agent component type is here.
namespace UnityEngine.AI
{
	public partial class NavMeshAgent : Behaviour
	{
	}
}
