/*
 * Provides what every skinned window shares, a background picture and a close button, along with
 * the Reset and IsValid steps that the derived forms call first through base.
 */
namespace RRSkins
{
	public class BaseForm
    {
        private string m_BackgroundPicture = "";
        private BaseButton m_CloseButton = new BaseButton();

        public virtual void Reset()
        {
            m_BackgroundPicture = "";
            m_CloseButton.Reset();
        }

        public virtual bool IsValid()
        {
            // Fails on an empty background name before the close button is asked.
            return m_BackgroundPicture.Length > 0
                && m_CloseButton.IsValid();
        }

		#region BackgroundPicture Property
		public string BackgroundPicture{ 
			get{ return m_BackgroundPicture; }
			set{ m_BackgroundPicture = value; }
		}
		#endregion
	
		#region CloseButton Property
		public BaseButton CloseButton{ 
			get{ return m_CloseButton; }
			set{ m_CloseButton = value; }
		}
		#endregion
	}
}
