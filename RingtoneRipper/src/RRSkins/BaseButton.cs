/*
 * Holds four picture name strings for a skinned button's normal, over, pressed and disabled
 * states; all of them are empty at start and again after Reset.
 */
using RRHelpers;

namespace RRSkins
{
	public class BaseButton
	{
		#region members
		private string m_PicNormal		= "";
		private string m_PicOver		= "";
		private string m_PicPressed		= "";
		private string m_PicDisabled	= "";
		#endregion

		virtual public void Reset()
		{
			m_PicNormal		= "";
			m_PicOver		= "";
			m_PicPressed	= "";
			m_PicDisabled	= "";
		}

		/// <summary>
		/// Only the normal picture is required, and the over, pressed and disabled names may stay
		/// empty. The method is virtual, so a derived type can add its own checks.
		/// </summary>
		virtual public bool IsValid()
		{
			return (m_PicNormal.Length > 0);
		}

		#region Properties
		public string PicNormal
		{
			get
			{
				return m_PicNormal;
			}
			set
			{
				m_PicNormal = value;
			}
		}
		public string PicOver
		{
			get
			{
				return m_PicOver;
			}
			set
			{
				m_PicOver = value;
			}
		}
		public string PicPressed
		{
			get
			{
				return m_PicPressed;
			}
			set
			{
				m_PicPressed = value;
			}
		}
		public string PicDisabled
		{
			get
			{
				return m_PicDisabled;
			}
			set
			{
				m_PicDisabled = value;
			}
		}
		#endregion
	

		public BaseButton()
		{
		}
	}
}
