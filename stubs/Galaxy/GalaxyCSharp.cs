// Stand-in for the GalaxyCSharp namespace of the GOG Galaxy C# SDK: the game only imports it, so it holds no public type.
namespace GalaxyCSharp
{
	// Keeps the namespace present in the stand-in assembly for the game's `using GalaxyCSharp;`.
	internal static partial class NamespaceAnchor
	{
	}
}
