/*
 * Declares a demo class on NPDisabledFeatureDemo with an empty constants region and no members.
 */
using UnityEngine;

namespace VoxelBusters.NativePlugins.Demo
{
	public class NetworkConnectivityDemo : NPDisabledFeatureDemo 
	{		
		#region Constants
		#endregion	
	}
}
