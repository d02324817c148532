// Stand-in for libraries the game's files import but use nothing from (checked against src): their namespaces
// must exist for the using lines to compile. Each holds only an internal marker type.
namespace Rewired.Integration.UnityUI
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace RewiredConsts
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace EnhancedUI
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace Pathfinding.RVO
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace TMPro
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace DragonBones
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace I2.Loc
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace PigeonCoopToolkit.Effects.Trails
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace CustomOutline
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace DialogToolKit
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace AlienFX_SDK
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace AlienFXMC
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace XboxCtrlrInput
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace pumpkin.input
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace XGamingRuntime
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace DBTypes
{
	internal static partial class NamespaceMarker
	{
	}
}

namespace SonyPS4.SavedGames
{
	internal static partial class NamespaceMarker
	{
	}
}
