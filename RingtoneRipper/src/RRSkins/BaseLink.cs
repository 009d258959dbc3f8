/*
 * Stores one link color string; IsValid accepts it once it is non-empty, and Reset empties it
 * again.
 */
namespace RRSkins
{
	public class BaseLink
    {
        private string m_LinkColor = "";

        public virtual void Reset()
        {
            m_LinkColor = "";
        }

        public virtual bool IsValid()
        {
            return m_LinkColor.Length > 0;
        }

		#region LinkColor Property
		public string LinkColor{ 
			get{ return m_LinkColor; }
			set{ m_LinkColor = value; }
		}
		#endregion
	}
}
