// Stand-in for Unity's UnityEngine.SocialPlatforms namespace: the game imports it but uses no member, so
// only the platform interface type is here.
namespace UnityEngine.SocialPlatforms
{
	public partial interface ISocialPlatform
	{
	}
}
