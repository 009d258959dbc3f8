/*
 * Stores the picture names and color strings that style a dropdown, each as a plain string that
 * starts empty. Reset returns every field to empty, and IsValid reports whether the required ones
 * have been filled in.
 */
namespace RRSkins
{
	public class BaseDropdown
    {
        /// <summary>
        /// Every field starts as an empty string rather than null, so the Length checks in IsValid
        /// work on a fresh instance.
        /// </summary>
        private string m_PicNormal = "";
        private string m_PicOver = "";
        private string m_PicPressed = "";
        private string m_PicDisabled = "";
        private string m_BorderColor = "";
        private string m_TextColor = "";
        private string m_TextColorSelected = "";
        private string m_TextColorDisabled = "";
        private string m_BackColor = "";
        private string m_BackColorSelected = "";

        /// <summary>
        /// Clears all ten fields, including the three optional pictures, so a reused instance
        /// carries nothing over from a previous load.
        /// </summary>
        public virtual void Reset()
        {
            m_PicNormal = "";
            m_PicOver = "";
            m_PicPressed = "";
            m_PicDisabled = "";
            m_BorderColor = "";
            m_TextColor = "";
            m_TextColorSelected = "";
            m_TextColorDisabled = "";
            m_BackColor = "";
            m_BackColorSelected = "";
        }

        public virtual bool IsValid()
        {
            // Only PicNormal and the six colors are required; PicOver, PicPressed and PicDisabled
            // may stay empty. A field is accepted when its string has at least one character, and
            // its content is not checked, so a single space passes.
            return m_PicNormal.Length > 0
                && m_BorderColor.Length > 0
                && m_TextColor.Length > 0
                && m_TextColorSelected.Length > 0 
                && m_TextColorDisabled.Length > 0
                && m_BackColor.Length > 0
                && m_BackColorSelected.Length > 0;
        }

		#region PicNormal Property
		/// <summary>
		/// The setters store whatever they are given; a null in any required field makes IsValid
		/// throw NullReferenceException when it reaches that field.
		/// </summary>
		public string PicNormal{ 
			get{ return m_PicNormal; }
			set{ m_PicNormal = value; }
		}
		#endregion

		#region PicOver Property
		public string PicOver{ 
			get{ return m_PicOver; }
			set{ m_PicOver = value; }
		}
		#endregion

		#region PicPressed Property
		public string PicPressed{ 
			get{ return m_PicPressed; }
			set{ m_PicPressed = value; }
		}
		#endregion

		#region PicDisabled Property
		public string PicDisabled{ 
			get{ return m_PicDisabled; }
			set{ m_PicDisabled = value; }
		}
		#endregion

		#region BorderColor Property
		public string BorderColor{ 
			get{ return m_BorderColor; }
			set{ m_BorderColor = value; }
		}
		#endregion

		#region TextColor Property
		public string TextColor{ 
			get{ return m_TextColor; }
			set{ m_TextColor = value; }
		}
		#endregion

		#region TextColorSelected Property
		public string TextColorSelected{ 
			get{ return m_TextColorSelected; }
			set{ m_TextColorSelected = value; }
		}
		#endregion

		#region TextColorDisabled Property
		public string TextColorDisabled{ 
			get{ return m_TextColorDisabled; }
			set{ m_TextColorDisabled = value; }
		}
		#endregion
	
		#region BackColor Property
		public string BackColor{ 
			get{ return m_BackColor; }
			set{ m_BackColor = value; }
		}
		#endregion

		#region BackColorSelected Property
		public string BackColorSelected{ 
			get{ return m_BackColorSelected; }
			set{ m_BackColorSelected = value; }
		}
		#endregion
	
	}
}
