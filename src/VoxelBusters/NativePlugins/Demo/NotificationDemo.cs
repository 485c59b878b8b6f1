/*
 * Declares a notification demo on NPDisabledFeatureDemo that holds a notification type and an
 * initially empty ArrayList.
 */
using UnityEngine;
using System.Collections;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class NotificationDemo : NPDisabledFeatureDemo 
	{		
		#region Fields

		/// <summary>
		/// EnumMaskField lets the inspector set several NotificationType flags at once.
		/// </summary>
		[EnumMaskField(typeof(NotificationType))]
		[SerializeField]
		private NotificationType 	m_notificationType;

		private ArrayList			m_scheduledNotificationIDList = new ArrayList();
		#endregion	
	}
}
