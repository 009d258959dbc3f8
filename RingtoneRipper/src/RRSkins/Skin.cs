/*
 * Ties a complete skin together: it owns one instance of each of the eight window skins and passes
 * Reset and IsValid down through them, after the parts handled by BaseSkin. One Reset call on this
 * object reaches every form, and each form then passes the call on to its own elements. An IsValid
 * result of true means BaseSkin, every window and, through the windows, every element passed its
 * own check.
 */
namespace RRSkins
{
	public class Skin : BaseSkin
    {
        private MainForm m_MainForm = new MainForm();
        private SelectCDTrackForm m_SelectCDTrackForm = new SelectCDTrackForm();
        private SettingsForm m_SettingsForm = new SettingsForm();
        private AboutForm m_AboutForm = new AboutForm();
        private UpdateNotificationForm m_UpdateNotificationForm = new UpdateNotificationForm();
        private UpdateAvailableForm m_UpdateAvailableForm = new UpdateAvailableForm();
        private MessageBoxForm m_MessageBoxForm = new MessageBoxForm();
        private RegistrationForm m_RegistrationForm = new RegistrationForm();

		public override void Reset()
		{
            // BaseSkin's part is cleared before any form, matching the order in which IsValid
            // checks them.
            base.Reset();
            m_MainForm.Reset();
            m_SelectCDTrackForm.Reset();
            m_SettingsForm.Reset();
            m_AboutForm.Reset();
            m_UpdateNotificationForm.Reset();
            m_UpdateAvailableForm.Reset();
            m_MessageBoxForm.Reset();
            m_RegistrationForm.Reset();
		}

        /// <summary>
        /// BaseSkin is checked first; the forms are then checked in declaration order, and the
        /// first one that fails ends the check.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            return m_MainForm.IsValid()
                && m_SelectCDTrackForm.IsValid()
                && m_SettingsForm.IsValid()
                && m_AboutForm.IsValid()
                && m_UpdateNotificationForm.IsValid()
                && m_UpdateAvailableForm.IsValid()
                && m_MessageBoxForm.IsValid()
                && m_RegistrationForm.IsValid();
        }

		#region MainForm Property
		/// <summary>
		/// Assigning a form replaces the one this skin owns, and later Reset and IsValid calls act
		/// on the replacement; a null makes both throw NullReferenceException.
		/// </summary>
		public MainForm MainForm{ 
			get{ return m_MainForm; }
			set{ m_MainForm = value; }
		}
		#endregion
	
		#region SelectCDTrackForm Property
		public SelectCDTrackForm SelectCDTrackForm{ 
			get{ return m_SelectCDTrackForm; }
			set{ m_SelectCDTrackForm = value; }
		}
		#endregion

		#region SettingsForm Property
		public SettingsForm SettingsForm{ 
			get{ return m_SettingsForm; }
			set{ m_SettingsForm = value; }
		}
		#endregion
	
		#region AboutForm Property
		public AboutForm AboutForm{ 
			get{ return m_AboutForm; }
			set{ m_AboutForm = value; }
		}
		#endregion
	
		#region UpdateNotificationForm Property
		public UpdateNotificationForm UpdateNotificationForm{ 
			get{ return m_UpdateNotificationForm; }
			set{ m_UpdateNotificationForm = value; }
		}
		#endregion
	
		#region UpdateAvailableForm Property
		public UpdateAvailableForm UpdateAvailableForm{ 
			get{ return m_UpdateAvailableForm; }
			set{ m_UpdateAvailableForm = value; }
		}
		#endregion
	
		#region MessageBoxForm Property
		public MessageBoxForm MessageBoxForm{ 
			get{ return m_MessageBoxForm; }
			set{ m_MessageBoxForm = value; }
		}
		#endregion
	
		#region RegistrationForm Property
		public RegistrationForm RegistrationForm{ 
			get{ return m_RegistrationForm; }
			set{ m_RegistrationForm = value; }
		}
		#endregion
	}
}
