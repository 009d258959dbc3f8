/*
 * Keeps the background color string for a list box; Reset empties it and IsValid requires at least
 * one character.
 */
namespace RRSkins
{
	public class BaseListBox
    {
        private string m_BackColor = "";

        public virtual void Reset()
        {
            m_BackColor = "";
        }

        public virtual bool IsValid()
        {
            return m_BackColor.Length > 0;
        }

		#region BackColor Property
		public string BackColor{ 
			get{ return m_BackColor; }
			set{ m_BackColor = value; }
		}
		#endregion
	}
}
