// Stand-in for Unity's UnityEngine.Analytics namespace: the game imports it but sends no event, so only
// the type is here (nothing is ever sent anywhere).
namespace UnityEngine.Analytics
{
	public static partial class Analytics
	{
	}
}
