/*
 * Holds the skin for the registration window: a text box, six buttons and a link, on top of
 * BaseForm's background and close button. Reset clears the base parts and then each element, and
 * IsValid accepts the skin only when the base parts and all eight elements pass.
 */
namespace RRSkins
{
	public class RegistrationForm : BaseForm
    {
        private BaseTextBox m_TextBox = new BaseTextBox();
        private BaseButton m_OKButton = new BaseButton();
        private BaseButton m_NextButton = new BaseButton();
        private BaseButton m_ContinueButton = new BaseButton();
        private BaseButton m_AgreeButton = new BaseButton();
        private BaseButton m_DisagreeButton = new BaseButton();
        private BaseLink m_Link = new BaseLink();
        private BaseButton m_FinishSendButton = new BaseButton();

        /// <summary>
        /// Clears the base parts first, then each element in the order the elements are declared.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_TextBox.Reset();
            m_OKButton.Reset();
            m_NextButton.Reset();
            m_ContinueButton.Reset();
            m_AgreeButton.Reset();
            m_DisagreeButton.Reset();
            m_Link.Reset();
            m_FinishSendButton.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // Short-circuits on the first failure, so when the text box skin fails, none of the
            // buttons or the link are asked.
            return m_TextBox.IsValid()
                && m_OKButton.IsValid()
                && m_NextButton.IsValid()
                && m_ContinueButton.IsValid()
                && m_AgreeButton.IsValid()
                && m_DisagreeButton.IsValid()
                && m_Link.IsValid()
                && m_FinishSendButton.IsValid();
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
	
		#region NextButton Property
		public BaseButton NextButton{ 
			get{ return m_NextButton; }
			set{ m_NextButton = value; }
		}
		#endregion
	
		#region ContinueButton Property
		public BaseButton ContinueButton{ 
			get{ return m_ContinueButton; }
			set{ m_ContinueButton = value; }
		}
		#endregion
	
		#region AgreeButton Property
		public BaseButton AgreeButton{ 
			get{ return m_AgreeButton; }
			set{ m_AgreeButton = value; }
		}
		#endregion

		#region DisagreeButton Property
		public BaseButton DisagreeButton{ 
			get{ return m_DisagreeButton; }
			set{ m_DisagreeButton = value; }
		}
		#endregion

		#region Link Property
		/// <summary>
		/// The link is a BaseLink, so it passes only once its LinkColor string is non-empty.
		/// </summary>
		public BaseLink Link{ 
			get{ return m_Link; }
			set{ m_Link = value; }
		}
		#endregion
	
		#region FinishSendButton Property
		/// <summary>
		/// Like the other properties, the setter stores the given instance as it is; a null leaves
		/// Reset and IsValid to throw NullReferenceException.
		/// </summary>
		public BaseButton FinishSendButton{ 
			get{ return m_FinishSendButton; }
			set{ m_FinishSendButton = value; }
		}
		#endregion
	}
}
