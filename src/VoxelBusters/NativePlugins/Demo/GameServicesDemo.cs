/*
 * Declares only fields for a leaderboard and achievement demo on NPDisabledFeatureDemo; nothing
 * shown here reads or writes them.
 */
using UnityEngine;

namespace VoxelBusters.NativePlugins.Demo
{
	public class GameServicesDemo : NPDisabledFeatureDemo
	{
		#region Fields

		/// <summary>
		/// The indices start at -1 and the ID lists start empty, so at first no index points into a
		/// list.
		/// </summary>
		private int									m_curLeaderboardGIDIndex			= -1;
		private string								m_curLeaderboardGID;
		private string[]							m_leaderboardGIDList				= new string[0];

		/// <summary>
		/// Serialized so the inspector can change the default of 20.
		/// </summary>
		[SerializeField]
		private int							m_maxScoreResults				= 20;
		[Header ("Leaderboard Properties")]
		[SerializeField]
		private eLeaderboardTimeScope				m_timeScope;
		
		private Leaderboard							m_curLeaderboard;
		
		private int									m_curAchievementGIDIndex			= -1;
		private string								m_curAchievementGID;
		private string[]							m_achievementGIDList				= new string[0];
		#endregion
	}
}
