/*
 * Holds the skin for the settings window: a text box, OK and Cancel buttons and a link, plus
 * BaseForm's background and close button.
 */
namespace RRSkins
{
	public class SettingsForm : BaseForm
    {
        private BaseTextBox m_TextBox = new BaseTextBox();
        private BaseButton m_OKButton = new BaseButton();
        private BaseButton m_CancelButton = new BaseButton();
        private BaseLink m_Link = new BaseLink();

        /// <summary>
        /// Clears the base parts and then the four elements of this form.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_TextBox.Reset();
            m_OKButton.Reset();
            m_CancelButton.Reset();
            m_Link.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // Requires all four elements after the base check and stops at the first failure; the
            // link passes once its color string is non-empty.
            return m_TextBox.IsValid()
                && m_OKButton.IsValid()
                && m_CancelButton.IsValid()
                && m_Link.IsValid();
        }

		#region TextBox Property
		public BaseTextBox TextBox{ 
			get{ return m_TextBox; }
			set{ m_TextBox = value; }
		}
		#endregion
	
		#region OKButton Property
		public BaseButton OKButton{ 
			get{ return m_OKButton; }
			set{ m_OKButton = value; }
		}
		#endregion
	
		#region CancelButton Property
		public BaseButton CancelButton{ 
			get{ return m_CancelButton; }
			set{ m_CancelButton = value; }
		}
		#endregion
	
		#region Link Property
		public BaseLink Link{ 
			get{ return m_Link; }
			set{ m_Link = value; }
		}
		#endregion
	}
}
