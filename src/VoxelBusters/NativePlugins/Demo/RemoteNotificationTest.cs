/*
 * Declares a remote notification test on NPDisabledFeatureDemo whose only field is an
 * inspector-set notification type mask.
 */
using UnityEngine;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class RemoteNotificationTest:NPDisabledFeatureDemo
	{
		#region Fields
		[EnumMaskField(typeof(NotificationType))]
		[SerializeField]
		private NotificationType 	m_notificationType;
		#endregion
	}
}
