/*
 * Holds the skin settings for the about window: a done button, a text box and a link, on top of
 * the background picture and close button kept by BaseForm. Reset clears every one of them, and
 * IsValid requires each to pass its own check.
 */
namespace RRSkins
{
	public class AboutForm : BaseForm
    {
        private BaseButton m_DoneButton = new BaseButton();
        private BaseTextBox m_TextBox = new BaseTextBox();
        private BaseLink m_Link = new BaseLink();

        public override void Reset()
        {
            base.Reset();
            m_DoneButton.Reset();
            m_Link.Reset();
            m_TextBox.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // Evaluation stops at the first child that fails, so the later children are not
            // checked.
            return m_TextBox.IsValid() 
                && m_DoneButton.IsValid()
                && m_Link.IsValid();
        }
	
		#region DoneButton Property
		public BaseButton DoneButton{ 
			get{ return m_DoneButton; }
			set{ m_DoneButton = value; }
		}
		#endregion
	
		#region Link Property
		public BaseLink Link{ 
			get{ return m_Link; }
			set{ m_Link = value; }
		}
		#endregion

		#region TextBox Property
		public BaseTextBox TextBox{ 
			get{ return m_TextBox; }
			set{ m_TextBox = value; }
		}
		#endregion
	}
}
