/*
 * Declares only the private fields of a contacts demo screen on NPDisabledFeatureDemo; this code
 * defines no behavior for them.
 */
namespace VoxelBusters.NativePlugins.Demo
{
	public class AddressBookDemo : NPDisabledFeatureDemo
	{
		#region Fields
		private 	float						m_eachColumnWidth;
		private     float						m_eachRowHeight			= 150f;
		private 	int							m_maxContactsToRender   = 50;
		private 	AddressBookContact[]		m_contactsInfo;
		private 	UnityEngine.Texture[]		m_contactPictures;
		private     VoxelBusters.Utility.GUIScrollView	m_contactsScrollView;
		#endregion
	}
}
