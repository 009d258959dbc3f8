/*
 * Describes the skin of the main window as fifteen child elements on top of BaseForm's background
 * and close button: a link, a minimize button, two radio button states, two spin controls, a text
 * box, a slider, five action buttons and two menus. Reset calls base.Reset and then each child's
 * Reset. IsValid checks BaseForm first and then each child, so the skin counts as complete only
 * when every element passes. The children are created along with the form and can be swapped out
 * through the properties.
 */
namespace RRSkins
{
	public class MainForm : BaseForm
    {
        private BaseLink m_Link = new BaseLink();
        private BaseButton m_MinButton = new BaseButton();
        /// <summary>
        /// The checked and unchecked states are held as two separate BaseRadioButton instances, and
        /// each is reset and validated on its own.
        /// </summary>
        private BaseRadioButton m_RadioButtonUnchecked = new BaseRadioButton();
        private BaseRadioButton m_RadioButtonChecked = new BaseRadioButton();
        private BaseSpin m_SpinStartTime = new BaseSpin();
        private BaseSpin m_SpinDuration = new BaseSpin();
        private BaseTextBox m_TextBox = new BaseTextBox();
        private BaseSliderBar m_SliderBar = new BaseSliderBar();
        private BaseButton m_SelectAudioFileButton = new BaseButton();
        private BaseButton m_ConvertToToneButton = new BaseButton();
        private BaseButton m_PreviewButton = new BaseButton();
        private BaseButton m_SendToPhoneButton = new BaseButton();
        private BaseButton m_ExitButton = new BaseButton();
        /// <summary>
        /// The bar and its items use the same BaseMenu type as two independent instances.
        /// </summary>
        private BaseMenu m_MenuBar = new BaseMenu();
        private BaseMenu m_MenuItems = new BaseMenu();

        /// <summary>
        /// Each field is reset in place rather than recreated, so any instance a caller assigned
        /// through a setter is kept and cleared.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_Link.Reset();
            m_MinButton.Reset();
            m_RadioButtonUnchecked.Reset();
            m_RadioButtonChecked.Reset();
            m_SpinStartTime.Reset();
            m_SpinDuration.Reset();
            m_TextBox.Reset();
            m_SliderBar.Reset();
            m_SelectAudioFileButton.Reset();
            m_ConvertToToneButton.Reset();
            m_PreviewButton.Reset();
            m_SendToPhoneButton.Reset();
            m_ExitButton.Reset();
            m_MenuBar.Reset();
            m_MenuItems.Reset();
        }

        public override bool IsValid()
        {
            // A failing background or close button returns false before any child here is
            // evaluated.
            if (!base.IsValid())
                return false;

            // The && chain stops at the first child that fails, so the result only says that
            // something is missing, not which element. The link is tested last even though it is
            // declared first.
            return m_MinButton.IsValid()
                && m_RadioButtonUnchecked.IsValid()
                && m_RadioButtonChecked.IsValid()
                && m_SpinStartTime.IsValid()
                && m_SpinDuration.IsValid()
                && m_TextBox.IsValid()
                && m_SliderBar.IsValid()
                && m_SelectAudioFileButton.IsValid()
                && m_ConvertToToneButton.IsValid()
                && m_PreviewButton.IsValid()
                && m_SendToPhoneButton.IsValid()
                && m_ExitButton.IsValid()
                && m_MenuBar.IsValid()
                && m_MenuItems.IsValid()
                && m_Link.IsValid();
        }

		#region Link Property
		/// <summary>
		/// The setters store the reference they are given without copying it, so assigning one
		/// instance to two properties makes them share state. A null makes Reset and IsValid throw
		/// NullReferenceException.
		/// </summary>
		public BaseLink Link{ 
			get{ return m_Link; }
			set{ m_Link = value; }
		}
		#endregion
	
		#region MinButton Property
		public BaseButton MinButton{ 
			get{ return m_MinButton; }
			set{ m_MinButton = value; }
		}
		#endregion
	
		#region RadioButtonUnchecked Property
		public BaseRadioButton RadioButtonUnchecked{ 
			get{ return m_RadioButtonUnchecked; }
			set{ m_RadioButtonUnchecked = value; }
		}
		#endregion
	
		#region RadioButtonChecked Property
		public BaseRadioButton RadioButtonChecked{ 
			get{ return m_RadioButtonChecked; }
			set{ m_RadioButtonChecked = value; }
		}
		#endregion
	
		#region SpinStartTime Property
		public BaseSpin SpinStartTime{ 
			get{ return m_SpinStartTime; }
			set{ m_SpinStartTime = value; }
		}
		#endregion
	
		#region SpinDuration Property
		public BaseSpin SpinDuration{ 
			get{ return m_SpinDuration; }
			set{ m_SpinDuration = value; }
		}
		#endregion
	
		#region TextBox Property
		public BaseTextBox TextBox{ 
			get{ return m_TextBox; }
			set{ m_TextBox = value; }
		}
		#endregion
	
		#region SliderBar Property
		public BaseSliderBar SliderBar{ 
			get{ return m_SliderBar; }
			set{ m_SliderBar = value; }
		}
		#endregion
	
		#region SelectAudioFileButton Property
		public BaseButton SelectAudioFileButton{ 
			get{ return m_SelectAudioFileButton; }
			set{ m_SelectAudioFileButton = value; }
		}
		#endregion
	
		#region ConvertToToneButton Property
		public BaseButton ConvertToToneButton{ 
			get{ return m_ConvertToToneButton; }
			set{ m_ConvertToToneButton = value; }
		}
		#endregion
	
		#region PreviewButton Property
		public BaseButton PreviewButton{ 
			get{ return m_PreviewButton; }
			set{ m_PreviewButton = value; }
		}
		#endregion
	
		#region SendToPhoneButton Property
		public BaseButton SendToPhoneButton{ 
			get{ return m_SendToPhoneButton; }
			set{ m_SendToPhoneButton = value; }
		}
		#endregion
	
		#region ExitButton Property
		public BaseButton ExitButton{ 
			get{ return m_ExitButton; }
			set{ m_ExitButton = value; }
		}
		#endregion
	
		#region MenuBar Property
		public BaseMenu MenuBar{ 
			get{ return m_MenuBar; }
			set{ m_MenuBar = value; }
		}
		#endregion
	
		#region MenuItems Property
		public BaseMenu MenuItems{ 
			get{ return m_MenuItems; }
			set{ m_MenuItems = value; }
		}
		#endregion
	}
}
