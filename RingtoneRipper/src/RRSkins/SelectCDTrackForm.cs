/*
 * Holds the skin for the CD track picker: a drive dropdown, a track list box and OK and Cancel
 * buttons over BaseForm's background and close button. Reset and IsValid walk through the base
 * parts and then these four elements in order.
 */
namespace RRSkins
{
	public class SelectCDTrackForm : BaseForm
    {
        private BaseDropdown m_CDDriveDropdown = new BaseDropdown();
        private BaseListBox m_TrackList = new BaseListBox();
        private BaseButton m_OKButton = new BaseButton();
        private BaseButton m_CancelButton = new BaseButton();

        public override void Reset()
        {
            base.Reset();
            m_CDDriveDropdown.Reset();
            m_TrackList.Reset();
            m_OKButton.Reset();
            m_CancelButton.Reset();
        }

        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            // The dropdown is checked first, so a missing normal picture or any missing one of its
            // six colors fails the form before the list box's back color is looked at.
            return m_CDDriveDropdown.IsValid()
                && m_TrackList.IsValid()
                && m_OKButton.IsValid()
                && m_CancelButton.IsValid();
        }

		#region CDDriveDropdown Property
		public BaseDropdown CDDriveDropdown{ 
			get{ return m_CDDriveDropdown; }
			set{ m_CDDriveDropdown = value; }
		}
		#endregion
	
		#region TrackList Property
		public BaseListBox TrackList{ 
			get{ return m_TrackList; }
			set{ m_TrackList = value; }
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
	}
}
