/*
 * Holds normal, over and disabled picture name strings for a skinned radio button; unlike
 * BaseButton, it has no pressed picture.
 */
using RRHelpers;

namespace RRSkins
{
	public class BaseRadioButton
	{
		#region members
		private string m_PicNormal		= "";
		private string m_PicOver		= "";
		private string m_PicDisabled	= "";
		#endregion

		virtual public void Reset()
		{
			m_PicNormal		= "";
			m_PicOver		= "";
			m_PicDisabled	= "";
		}

		/// <summary>
		/// The button is valid as soon as the normal picture name is non-empty, and the other two
		/// are optional.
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
	

		public BaseRadioButton()
		{
		}
	}
}
