/*
 * Holds the skin for the update prompt: a Yes and a No button over BaseForm's background and close
 * button. IsValid requires both buttons, and Reset clears them after the base parts.
 */
namespace RRSkins
{
	public class UpdateAvailableForm : BaseForm
    {
        private BaseButton m_YesButton = new BaseButton();
        private BaseButton m_NoButton = new BaseButton();

        public override void Reset()
        {
            base.Reset();
            m_YesButton.Reset();
            m_NoButton.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // The No button is checked only when the Yes button passes.
            return m_YesButton.IsValid()
                && m_NoButton.IsValid();
        }
	
		#region YesButton Property
		public BaseButton YesButton{ 
			get{ return m_YesButton; }
			set{ m_YesButton = value; }
		}
		#endregion
	
		#region NoButton Property
		public BaseButton NoButton{ 
			get{ return m_NoButton; }
			set{ m_NoButton = value; }
		}
		#endregion
	}
}
