/*
 * Declares only inspector-set fields for an image and video demo on NPDisabledFeatureDemo, with no
 * methods.
 */
using UnityEngine;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class MediaLibraryDemo : NPDisabledFeatureDemo 
	{

		#region Properties definition

		[Header ("Image Section")]
		[SerializeField]
		private UnityEngine.Texture2D 		m_texture;

		/// <summary>
		/// The tooltip asks for a direct link to the video file itself.
		/// </summary>
		[Header ("Video Section")]
        [Tooltip("This needs to be direct link to the video file. ex: http://www.google.com/video.mp4")]
		[SerializeField]
		private string						m_videoURL;
		[SerializeField]
		private string						m_youtubeVideoID;
		[SerializeField]
		private string						m_embedHTMLString;

		#endregion
	}
}
