// Stand-in for the native plugin's types that its demo components name (VoxelBusters.NativePlugins and
// VoxelBusters.Utility): types only, since nothing calls them.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public class NPDisabledFeatureDemo : MonoBehaviour { }

	public class AddressBookContact { }

	public class Leaderboard { }

	public enum eLeaderboardTimeScope { }

	[Flags]
	public enum NotificationType { }
}

namespace VoxelBusters.Utility
{
	public class GUIScrollView { }

	public class EnumMaskFieldAttribute : Attribute
	{
		public EnumMaskFieldAttribute (Type type) { }
	}
}
