/*
 * Carries the skin for a message box: one text box and seven buttons for Yes, No, OK, Cancel,
 * Abort, Retry and Ignore, over BaseForm's background and close button. IsValid requires all seven
 * buttons no matter which ones a given message shows, and Reset clears them together with the base
 * parts.
 */
namespace RRSkins
{
	public class MessageBoxForm : BaseForm
    {
        private BaseTextBox m_TextBox = new BaseTextBox();
        private BaseButton m_YesButton = new BaseButton();
        private BaseButton m_NoButton = new BaseButton();
        private BaseButton m_OKButton = new BaseButton();
        private BaseButton m_CancelButton = new BaseButton();
        private BaseButton m_AbortButton = new BaseButton();
        private BaseButton m_RetryButton = new BaseButton();
        private BaseButton m_IgnoreButton = new BaseButton();

        /// <summary>
        /// Calls base.Reset first, so the background and close button are cleared along with the
        /// buttons.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_TextBox.Reset();
            m_YesButton.Reset();
            m_NoButton.Reset();
            m_OKButton.Reset();
            m_CancelButton.Reset();
            m_AbortButton.Reset();
            m_RetryButton.Reset();
            m_IgnoreButton.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // Returns false as soon as one element fails; the text box is checked before any
            // button.
            return m_TextBox.IsValid()
                && m_YesButton.IsValid()
                && m_NoButton.IsValid()
                && m_OKButton.IsValid()
                && m_CancelButton.IsValid()
                && m_AbortButton.IsValid()
                && m_RetryButton.IsValid()
                && m_IgnoreButton.IsValid();
        }

		#region TextBox Property
		/// <summary>
		/// Setting a property replaces the instance this form keeps, and later Reset and IsValid
		/// calls act on the new one; a null makes both throw NullReferenceException.
		/// </summary>
		public BaseTextBox TextBox{ 
			get{ return m_TextBox; }
			set{ m_TextBox = value; }
		}
		#endregion
	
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
	
		#region AbortButton Property
		public BaseButton AbortButton{ 
			get{ return m_AbortButton; }
			set{ m_AbortButton = value; }
		}
		#endregion
	
		#region RetryButton Property
		public BaseButton RetryButton{ 
			get{ return m_RetryButton; }
			set{ m_RetryButton = value; }
		}
		#endregion
	
		#region IgnoreButton Property
		public BaseButton IgnoreButton{ 
			get{ return m_IgnoreButton; }
			set{ m_IgnoreButton = value; }
		}
		#endregion
	}
}
