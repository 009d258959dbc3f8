/*
 * Describes one skin by four strings: its ID, a default marker, a name and a logo picture. They
 * stay empty until they are set through the properties or the four-argument constructor.
 */
using RRHelpers;

namespace RRSkins
{
	public class BaseSkin
	{
		#region members
		private string m_ID				= "";
		private string m_Default		= "";
		private string m_Name			= "";
		private string m_SkinLogoPicture		= "";
		#endregion

		virtual public void Reset()
		{
			m_ID				= "";
			m_Default			= "";
			m_Name				= "";
			m_SkinLogoPicture	= "";
		}

		virtual public bool IsValid()
		{
			// Unlike the button types, every one of the four fields must be non-empty for the skin
			// to count as valid.
			return ((m_ID.Length > 0) && (m_Default.Length > 0) && (m_Name.Length > 0) && (m_SkinLogoPicture.Length > 0));
		}

		#region Properties
		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}
		public string Default
		{
			get
			{
				return m_Default;
			}
			set
			{
				m_Default = value;
			}
		}
		
		public string SkinLogoPicture
		{
			get
			{
				return m_SkinLogoPicture;
			}
			set
			{
				m_SkinLogoPicture = value;
			}
		}
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		#endregion
	

		public BaseSkin()
		{
		}

		public BaseSkin(string strSkinID, string strDefault, 
						string strName, string strSkinLogoPicture)
		{
			// Assigns through the property setters, which store the values in the backing fields
			// without any checks.
			ID						= strSkinID;
			Default					= strDefault;
			Name					= strName;
			SkinLogoPicture			= strSkinLogoPicture;
		}
	}
}
