/*
 * Stores a text box's back and text colours as strings; both start empty, and Reset empties them
 * again.
 */
using RRHelpers;

namespace RRSkins
{
	public class BaseTextBox
	{
		#region members
		private string m_BackColor	= "";
		private string m_TextColor	= "";
		#endregion

		virtual public void Reset()
		{
			m_BackColor	= "";
			m_TextColor	= "";
		}

		virtual public bool IsValid()
		{
			// Both colours must be set, and either one left empty makes the text box invalid.
			return ((m_BackColor.Length > 0)
					&& (m_TextColor.Length > 0));
		}

		#region Properties
		public string BackColor
		{
			get
			{
				return m_BackColor;
			}
			set
			{
				m_BackColor = value;
			}
		}
		public string TextColor
		{
			get
			{
				return m_TextColor;
			}
			set
			{
				m_TextColor = value;
			}
		}
		#endregion
	

		public BaseTextBox()
		{
		}
	}
}
