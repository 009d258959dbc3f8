/*
 * Holds string-valued skin settings for three kinds of control: a spin control with up/down arrow
 * pictures, a slider bar and a menu. Each is its own plain class with no shared base. Every class
 * follows the same pattern: private string fields start empty, properties store whatever string
 * they are given, a virtual Reset empties every field, and a virtual IsValid reports whether the
 * required settings are non-empty. Because a fresh or reset object fails IsValid, values must be
 * assigned through the properties before IsValid can return true. The strings are never parsed
 * here, so IsValid accepts any non-empty text, well-formed or not.
 */
namespace RRSkins
{
    /// <summary>
    /// Spin-control settings. Only the normal arrow picture and the three colours are required, so
    /// the disabled, over and pressed arrow pictures may stay empty.
    /// </summary>
    public class BaseSpin
    {
        /// <summary>
        /// Clears all nine fields, the optional arrow pictures included, so after Reset IsValid
        /// returns false until the four required values are set again. It is virtual, so an
        /// override that adds fields should call this base to keep these cleared as well.
        /// </summary>
        public virtual void Reset()
        {
            m_UpDownArrowsPicNormal = "";
            m_UpDownArrowsPicDisabled = "";
            m_UpDownArrowsPicUpOver = "";
            m_UpDownArrowsPicDownOver = "";
            m_UpDownArrowsPicUpPressed = "";
            m_UpDownArrowsPicDownPressed = "";
            m_BackColor = "";
            m_BorderColor = "";
            m_TextColor = "";
        }

        /// <summary>
        /// Checks four fields with short-circuit &amp;&amp;, stopping at the first empty one. For
        /// example, if the normal picture, BackColor, BorderColor and TextColor are set and the
        /// other five pictures are empty, the result is true; clearing TextColor alone gives false.
        /// A property set to null makes its Length access throw NullReferenceException, unless an
        /// earlier check has already failed.
        /// </summary>
        public virtual bool IsValid()
        {
            return (
                    (m_UpDownArrowsPicNormal.Length > 0) &&
                    (m_BackColor.Length > 0) &&
                    (m_BorderColor.Length > 0) &&
                    (m_TextColor.Length > 0)
                );
        }
        /// <summary>
        /// Like every property in this file, the setter stores the value unchanged, with no null or
        /// format check; checking is left to IsValid.
        /// </summary>
        public string UpDownArrowsPicNormal
        {
            get { return m_UpDownArrowsPicNormal; }
            set { m_UpDownArrowsPicNormal = value; }
        }
        /// <summary>
        /// Not checked by IsValid, so an empty value here does not make the skin invalid.
        /// </summary>
        public string UpDownArrowsPicDisabled
        {
            get { return m_UpDownArrowsPicDisabled; }
            set { m_UpDownArrowsPicDisabled = value; }
        }
        public string UpDownArrowsPicUpOver
        {
            get { return m_UpDownArrowsPicUpOver; }
            set { m_UpDownArrowsPicUpOver = value; }
        }
        public string UpDownArrowsPicDownOver
        {
            get { return m_UpDownArrowsPicDownOver; }
            set { m_UpDownArrowsPicDownOver = value; }
        }
        public string UpDownArrowsPicUpPressed
        {
            get { return m_UpDownArrowsPicUpPressed; }
            set { m_UpDownArrowsPicUpPressed = value; }
        }
        public string UpDownArrowsPicDownPressed
        {
            get { return m_UpDownArrowsPicDownPressed; }
            set { m_UpDownArrowsPicDownPressed = value; }
        }
        public string BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        public string BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        public string TextColor
        {
            get { return m_TextColor; }
            set { m_TextColor = value; }
        }
        /// <summary>
        /// The empty-string initialisers mean a new instance starts in the same state Reset
        /// produces, so IsValid returns false.
        /// </summary>
        private string m_UpDownArrowsPicNormal = "";
        private string m_UpDownArrowsPicDisabled = "";
        private string m_UpDownArrowsPicUpOver = "";
        private string m_UpDownArrowsPicDownOver = "";
        private string m_UpDownArrowsPicUpPressed = "";
        private string m_UpDownArrowsPicDownPressed = "";
        private string m_BackColor = "";
        private string m_BorderColor = "";
        private string m_TextColor = "";
    }

    /// <summary>
    /// Slider-bar settings split into bar, tracker and knob groups, each with a normal and a
    /// disabled colour. The bar and the tracker also carry a transparency, and the tracker has a
    /// border colour.
    /// </summary>
    public class BaseSliderBar
    {
        /// <summary>
        /// Blank lines separate the bar, tracker and knob groups. All ten fields are emptied, which
        /// matches the ten that IsValid requires.
        /// </summary>
        public virtual void Reset()
        {
            m_BarColor = "";
            m_BarColorDisabled = "";
            m_BarTransparency = "";

            m_TrackerColor = "";
            m_TrackerColorDisabled = "";
            m_TrackerTransparency = "";
            m_TrackerBorderColor = "";
            m_TrackerBorderColorDisabled = "";

            m_KnobColor = "";
            m_KnobColorDisabled = "";
        }

        /// <summary>
        /// Unlike BaseSpin, every field is required: all ten, including the disabled colours and
        /// transparencies, must be non-empty. For example, setting nine values and leaving
        /// KnobColorDisabled empty gives false.
        /// </summary>
        public virtual bool IsValid()
        {
            return (
                    (m_BarColor.Length > 0) &&
                    (m_BarColorDisabled.Length > 0) &&
                    (m_BarTransparency.Length > 0) &&
                    (m_TrackerColor.Length > 0) &&
                    (m_TrackerColorDisabled.Length > 0) &&
                    (m_TrackerTransparency.Length > 0) &&
                    (m_TrackerBorderColor.Length > 0) &&
                    (m_TrackerBorderColorDisabled.Length > 0) &&
                    (m_KnobColor.Length > 0) &&
                    (m_KnobColorDisabled.Length > 0)
                );
        }
        public string BarColor
        {
            get { return m_BarColor; }
            set { m_BarColor = value; }
        }
        public string BarColorDisabled
        {
            get { return m_BarColorDisabled; }
            set { m_BarColorDisabled = value; }
        }
        /// <summary>
        /// Stored as a string like the colours. Nothing here converts it to a number, so any
        /// non-empty text passes IsValid.
        /// </summary>
        public string BarTransparency
        {
            get { return m_BarTransparency; }
            set { m_BarTransparency = value; }
        }
        public string TrackerColor
        {
            get { return m_TrackerColor; }
            set { m_TrackerColor = value; }
        }
        public string TrackerColorDisabled
        {
            get { return m_TrackerColorDisabled; }
            set { m_TrackerColorDisabled = value; }
        }
        public string TrackerTransparency
        {
            get { return m_TrackerTransparency; }
            set { m_TrackerTransparency = value; }
        }
        public string TrackerBorderColor
        {
            get { return m_TrackerBorderColor; }
            set { m_TrackerBorderColor = value; }
        }
        public string TrackerBorderColorDisabled
        {
            get { return m_TrackerBorderColorDisabled; }
            set { m_TrackerBorderColorDisabled = value; }
        }
        public string KnobColor
        {
            get { return m_KnobColor; }
            set { m_KnobColor = value; }
        }
        public string KnobColorDisabled
        {
            get { return m_KnobColorDisabled; }
            set { m_KnobColorDisabled = value; }
        }
        /// <summary>
        /// Same empty-string defaults as in BaseSpin, so a new slider-bar instance fails IsValid.
        /// </summary>
        private string m_BarColor = "";
        private string m_BarColorDisabled = "";
        private string m_BarTransparency = "";
        private string m_TrackerColor = "";
        private string m_TrackerColorDisabled = "";
        private string m_TrackerTransparency = "";
        private string m_TrackerBorderColor = "";
        private string m_TrackerBorderColorDisabled = "";
        private string m_KnobColor = "";
        private string m_KnobColorDisabled = "";
    }

    /// <summary>
    /// Menu settings for text and background colours in normal, hover, pressed and disabled states,
    /// border colours in normal and hover states, and a separator colour.
    /// </summary>
    public class BaseMenu
    {
        /// <summary>
        /// Empties all ten fields. The pressed colours come last here and in IsValid, but the order
        /// has no effect because each assignment is independent.
        /// </summary>
        public virtual void Reset()
        {
            m_TextColor = "";
            m_TextColorHover = "";
            m_TextColorDisabled = "";
            m_BackColor = "";
            m_BackColorHover = "";
            m_BorderColor = "";
            m_BorderColorHover = "";
            m_SeparatorColor = "";
            m_TextColorPressed = "";
            m_BackColorPressed = "";
        }

        /// <summary>
        /// All ten settings are required. For example, a skin that sets the normal and hover
        /// colours but leaves TextColorPressed empty returns false, so pressed states need explicit
        /// values even when they match the normal ones.
        /// </summary>
        public virtual bool IsValid()
        {
            return (
                    (m_TextColor.Length > 0) &&
                    (m_TextColorHover.Length > 0) &&
                    (m_TextColorDisabled.Length > 0) &&
                    (m_BackColor.Length > 0) &&
                    (m_BackColorHover.Length > 0) &&
                    (m_BorderColor.Length > 0) &&
                    (m_BorderColorHover.Length > 0) &&
                    (m_SeparatorColor.Length > 0) &&
                    (m_TextColorPressed.Length > 0) &&
                    (m_BackColorPressed.Length > 0) 
                );
        }
        public string TextColor
        {
            get { return m_TextColor; }
            set { m_TextColor = value; }
        }
        public string TextColorHover
        {
            get { return m_TextColorHover; }
            set { m_TextColorHover = value; }
        }
        public string TextColorDisabled
        {
            get { return m_TextColorDisabled; }
            set { m_TextColorDisabled = value; }
        }
        public string BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        public string BackColorHover
        {
            get { return m_BackColorHover; }
            set { m_BackColorHover = value; }
        }
        public string TextColorPressed
        {
            get { return m_TextColorPressed; }
            set { m_TextColorPressed = value; }
        }
        public string BackColorPressed
        {
            get { return m_BackColorPressed; }
            set { m_BackColorPressed = value; }
        }
        public string BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        public string BorderColorHover
        {
            get { return m_BorderColorHover; }
            set { m_BorderColorHover = value; }
        }
        /// <summary>
        /// Required by IsValid like the other menu colours.
        /// </summary>
        public string SeparatorColor
        {
            get { return m_SeparatorColor; }
            set { m_SeparatorColor = value; }
        }
        /// <summary>
        /// Empty defaults again, so a new menu instance fails IsValid until all ten settings are
        /// assigned.
        /// </summary>
        private string m_TextColor = "";
        private string m_TextColorHover = "";
        private string m_TextColorDisabled = "";
        private string m_BackColor = "";
        private string m_BackColorHover = "";
        private string m_BorderColor = "";
        private string m_BorderColorHover = "";
        private string m_SeparatorColor = "";
        private string m_TextColorPressed = "";
        private string m_BackColorPressed = "";
    }

}
