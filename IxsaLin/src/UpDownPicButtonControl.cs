/*
 * A spin-box control that hosts an UpDownTextBox child for the value and paints an up/down arrow
 * strip beside it, either from images supplied per state or as filled triangles. The mouse
 * handlers drive a small state value (normal, hover, pressed), and OnPaint turns it, or the
 * disabled state, into an image and arrow colours. OnPaint also computes the arrow hit rectangles
 * that the mouse handlers test, and lays out the text box in the space left over. Pressing an
 * arrow steps the text box once, and on success starts a timer that repeats the step at a
 * shrinking interval until release, leave or a state change. Value, limits, increment, rollover
 * and type are passed through to the text box, and its TextChanged becomes ValueChanged when the
 * value differs from the last one reported.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Windows.Forms.Design;
 
namespace IxsaLin
{
    [ToolboxBitmap(typeof(UpDownPicButtonControl), "UpDownPicButtonControl.bmp")]
    [Designer(typeof(UpDownPicButtonControlControlDesigner))]
    [DesignerCategory("Code")]
    public class UpDownPicButtonControl : System.Windows.Forms.Control
    {
        #region Event
        /// <summary>
        /// Same signature as System.EventHandler; subscribers receive this control as sender and an
        /// empty EventArgs.
        /// </summary>
        public delegate void ValueChangedEventHandler(object sender, System.EventArgs e);
        [Category("Action"), Description("Event fires when the Value changes")]
        public event ValueChangedEventHandler      ValueChanged;
        /// <summary>
        /// Raised only from m_edit_TextChanged; any exception thrown by a subscriber is caught here
        /// and shown in a message box instead of propagating back into the text box's TextChanged
        /// handling.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            try
            {
                if (this.ValueChanged != null)
                    this.ValueChanged(this, new System.EventArgs());
            }
            catch (Exception e)
            {
                MessageBox.Show("OnValueChanged Exception: " + e.Message);
            }
        }
        #endregion

        #region Designer Generated Code
		/// <summary>
		/// Besides the container, disposes the hold timer created in InitializeComponent so it
		/// cannot fire Elapsed on a disposed control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (this.timerButtonHold != null)
                    this.timerButtonHold.Dispose();
			    if( components != null )
				components.Dispose();
			}
			base.Dispose( disposing );
		}
       /// <summary>
       /// The timer is created with a 300 ms interval, which only the first hold after construction
       /// uses, because every stop resets it to k_TimerInterval (250). SynchronizingObject set to
       /// this makes Elapsed run on the control's UI thread, so OnTimerButton may touch m_state and
       /// m_edit directly.
       /// </summary>
       private void InitializeComponent()
        {
            this.timerButtonHold = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timerButtonHold)).BeginInit();
            // 
            // timerButtonHold
            // 
            this.timerButtonHold.Interval = 300D;
            this.timerButtonHold.SynchronizingObject = this;
            this.timerButtonHold.Elapsed += this.OnTimerButton;
            ((System.ComponentModel.ISupportInitialize)(this.timerButtonHold)).EndInit();
        }

        #endregion

        public UpDownPicButtonControl()
        {
            // Must run first, because the arrow actions and mouse handlers use timerButtonHold.
            InitializeComponent();
            m_edit = new UpDownTextBox();
            m_edit.TextChanged += new System.EventHandler(this.m_edit_TextChanged);
            this.Controls.Add(m_edit);
            // Double buffering with all painting in WM_PAINT avoids flicker, UserPaint lets
            // OnPaint draw the arrows, and ResizeRedraw repaints on resize, which is also when the
            // text box gets re-laid out.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #region Overrides

        /// <summary>
        /// This and the next four overrides copy the changed visibility, enabled flag, font or
        /// colour to the hosted text box so it matches the outer control.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.m_edit.Visible = base.Visible;
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.m_edit.Enabled = base.Enabled;
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            this.m_edit.Font = this.Font;
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            this.m_edit.ForeColor = this.ForeColor;
        }

        protected override void OnBackColorChanged(System.EventArgs e)
        {
            base.OnBackColorChanged(e);
            this.m_edit.BackColor = this.BackColor;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hover tracking happens only in Normal or hover states. While an arrow is pressed,
            // moving the mouse changes neither the state nor the hit rectangles, but the
            // MouseMove event is still raised.
            if (m_state == UpDownButtonState.Normal ||
                m_state == UpDownButtonState.DownArrowOver ||
                m_state == UpDownButtonState.UpArrowOver)
            {
                if (m_rectArrowUp.Contains(e.X, e.Y))
                {
                    if (m_state != UpDownButtonState.UpArrowOver)
                    {
                        // Hover is entered only if a hover image exists or no normal image is set
                        // (custom-drawn arrows). With a normal image but no hover image, the state
                        // and the painting stay as they are.
                        if (m_imgUpArrowOver != null || m_imgUpDownNormal == null)
                        {
                            m_state = UpDownButtonState.UpArrowOver;
                            this.Invalidate();
                        }
                    }
                }
                else if (m_rectArrowDown.Contains(e.X, e.Y))
                {
                    if (m_state != UpDownButtonState.DownArrowOver)
                    {
                        if (m_imgDownArrowOver != null || m_imgUpDownNormal == null)
                        {
                            m_state = UpDownButtonState.DownArrowOver;
                            this.Invalidate();
                        }
                    }
                }
                else if (m_state != UpDownButtonState.Normal)
                {
                    m_state = UpDownButtonState.Normal;
                    this.Invalidate();
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
          {
              // Leaving the control while an arrow is held stops the auto-repeat and resets the
              // ticker and interval, exactly as a button release does.
              timerButtonHold.Stop();

              m_nTicker = 0;
              timerButtonHold.Interval = k_TimerInterval;
               m_state = UpDownButtonState.Normal;
               this.Invalidate();
               base.OnMouseLeave(e);
           }

        /// <summary>
        /// Focus is handed to the text box whenever the outer control gains focus or is clicked, so
        /// keyboard input always goes to the edit.
        /// </summary>
        protected override void OnEnter(System.EventArgs e)
        {
            this.m_edit.Focus();
            base.OnEnter(e);
        }

        protected override void OnClick(System.EventArgs e)
        {
            this.m_edit.Focus();
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button steps the value; right or middle presses change nothing and do
            // not reach base.OnMouseDown.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            // The hit rectangles are set only by OnPaint, so before the first paint they are empty
            // and a press hits neither arrow.
            if (m_rectArrowUp.Contains(e.X, e.Y))
            {
                if (m_state != UpDownButtonState.UpArrowPressed)
                {
                    m_state = UpDownButtonState.UpArrowPressed;
                }
                // Steps the value once immediately; the timer then repeats the step while the
                // state stays pressed.
                OnActionUpArrow();
            }
            else if (m_rectArrowDown.Contains(e.X, e.Y))
            {
                if (m_state != UpDownButtonState.DownArrowPressed)
                {
                    m_state = UpDownButtonState.DownArrowPressed;
                }
                OnActionDownArrow();
            }
            else if (m_state != UpDownButtonState.Normal)
            {
                m_state = UpDownButtonState.Normal;
                this.Invalidate();
            }
            // Repaints unconditionally so a change into a pressed state is shown.
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The timer is stopped for a release of any button, but only a left release returns a
            // pressed or hover state to Normal.
            timerButtonHold.Stop();

            m_nTicker = 0;
            timerButtonHold.Interval = k_TimerInterval;

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                m_state != UpDownButtonState.Normal)
            {
                m_state = UpDownButtonState.Normal;
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            
            // Disabled overrides every interactive state for painting only; m_state itself is left
            // unchanged.
            UpDownButtonState curState = m_state;
            if (!base.Enabled)
            {
                curState = UpDownButtonState.Disabled;
            }            

            Color colorArrow = k_colorArrowNormal;
            Color colorDnArrow = k_colorArrowNormal;
            Color arrowBkGrnd = k_colorArrowBckg;
            Image curImage = null;
            // Only the arrow the state refers to gets a highlight colour; the other keeps the
            // normal colour. These colours matter only when no image is available and the arrows
            // are custom-drawn.
            switch (curState)
            {
                case UpDownButtonState.Normal:
                    curImage = m_imgUpDownNormal;
                    break;
                case UpDownButtonState.UpArrowPressed:
                    curImage = m_imgUpArrowPressed;
                    colorArrow = k_colorArrowPressed;
                    break;
                case UpDownButtonState.DownArrowPressed:
                    curImage = m_imgDownArrowPressed;
                    colorDnArrow = k_colorArrowPressed;
                    break;
                case UpDownButtonState.Disabled:
                    curImage = m_imgUpDownDisabled;
                    colorArrow = k_colorArrowNormalDisabled;
                    colorDnArrow = k_colorArrowNormalDisabled;
                    arrowBkGrnd = k_colorArrowBckgDisabled;
                    break;
                case UpDownButtonState.UpArrowOver:
                    curImage = m_imgUpArrowOver;
                    colorArrow = k_colorArrowOver;
                    break;
                case UpDownButtonState.DownArrowOver:
                    curImage = m_imgDownArrowOver;
                    colorDnArrow = k_colorArrowOver;
                    break;
            }

            // A state without its own image falls back to the normal image; if that is null too,
            // curImage stays null and the arrows are drawn by DrawCustomButtons.
            if (curImage == null)
                curImage = m_imgUpDownNormal;

            // Background is painted first over the whole client area, so the image, arrows and
            // border are drawn over it.
            PaintEventArgs ex = new PaintEventArgs(e.Graphics, this.ClientRectangle);

            this.InvokePaintBackground(this, ex);

            Rectangle rDest = base.ClientRectangle;
            Graphics g = e.Graphics;
            int hClient = base.ClientRectangle.Height;
            Rectangle rectImg = rDest;

            // Custom arrows occupy a strip k_customArrowWidth (18) pixels wide and as tall as the
            // client area.
            Size sizeImg = new Size(
                (curImage != null) ? curImage.Width : k_customArrowWidth, 
                (curImage != null) ? curImage.Height : hClient);
            rectImg = StaticHelpers.HAlignWithin(sizeImg, rectImg,
                (m_UpDownAlignType  == UpDownAlignType.Right) ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft);
            rectImg = StaticHelpers.VAlignWithin(sizeImg, rectImg,
                (m_UpDownAlignType  == UpDownAlignType.Right) ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft);

            // Shifts the arrow strip one pixel inward from the aligned edge: left for Right
            // alignment, right for Left alignment.
            rectImg.Offset((m_UpDownAlignType == UpDownAlignType.Right) ? -1 : 1, 0);


            if (curImage != null)
            {
                if (base.Enabled)
                {
                    g.DrawImage(curImage, rectImg.Left,rectImg.Top, curImage.Width, curImage.Height);    
                }
                else
                {
                    // Without a disabled image, curImage is the normal image here (via the
                    // fallback), so it is drawn greyed by ControlPaint; with one, the disabled
                    // image is drawn as is.
                    if (m_imgUpDownDisabled == null)
                    {
                         ControlPaint.DrawImageDisabled(g, curImage, rectImg.Left, rectImg.Top, BackColor);
                    }
                    else
                    { 
                        g.DrawImage(curImage,rectImg.Left,rectImg.Top,curImage.Width, curImage.Height);    
                    }
                }
            }
            // Hit rectangles are recomputed every paint from the image actually drawn, so state
            // images of different sizes move the clickable areas.
            m_rectArrowUp.X = rectImg.Left;
            m_rectArrowUp.Y = rectImg.Top;
            if (curImage != null)
            {
                // The up half gets the rounded-up half height and the down half starts right below
                // it. For example, a 21-pixel image gives up height 11 and down Y = top + 11 with
                // height 11, reaching one pixel past the image; a 20-pixel image gives 10 and 10.
                m_rectArrowUp.Height = (curImage.Height + 1) / 2;
                m_rectArrowUp.Width = curImage.Width;
            }
            else
            {
                m_rectArrowUp.Height = (hClient  + 1) / 2;
                m_rectArrowUp.Width = k_customArrowWidth;
            }

            m_rectArrowDown.X = rectImg.Left;
            m_rectArrowDown.Y = rectImg.Top + m_rectArrowUp.Height;
            if (curImage != null)
            {
               m_rectArrowDown.Height = (curImage.Height + 1) / 2;
                m_rectArrowDown.Width = curImage.Width;
            }
            else
            {
                m_rectArrowDown.Height = (hClient + 1) / 2;
                m_rectArrowDown.Width = k_customArrowWidth;
            }

            // Must come after the hit rectangles are set, because DrawCustomButtons positions the
            // arrows from m_rectArrowUp and m_rectArrowDown.
            if (curImage == null)
            {
                DrawCustomButtons(g, hClient, colorArrow, colorDnArrow, arrowBkGrnd);
            }


            // draw border
            StaticHelpers.DrawBorder(g, this.ClientRectangle, this.m_colorBorder);

            // The text box takes the client area minus the aligned image rectangle's width, shrunk
            // by 2 pixels on every side. For example, with a 100x24 client area and an 18-wide
            // image rectangle aligned Right, it becomes X 2, Y 2, 78x20; with Left alignment X
            // becomes 20.
            Rectangle rEdit = rDest;
            rEdit.Width  -= rectImg.Width;
            rEdit.Inflate(-2, -2);
            if (m_UpDownAlignType == UpDownAlignType.Left)
            {
                rEdit.Offset(rectImg.Width, 0);
            }

            // The child is only moved or resized when its bounds differ, so repeated paints with
            // an unchanged layout assign nothing.
            if (m_edit != null)
            if ((m_edit.Location.X != rEdit.X) ||
                (m_edit.Location.Y != rEdit.Y))
                m_edit.Location = new Point(rEdit.X, rEdit.Y);
            
            if (m_edit != null)
                if (m_edit.Width != rEdit.Width)
                    m_edit.Width = rEdit.Width;

            if (m_edit != null)
                if (m_edit.Height != rEdit.Height)
                    m_edit.Height = rEdit.Height;
        }
        #endregion

        #region Members
        /// <summary>
        /// Chooses the side of the text box on which the arrow strip is painted; the default is
        /// Right.
        /// </summary>
        public enum UpDownAlignType
        {
            Left = 1,
            Right = 2
        };
        /// <summary>
        /// Hold-repeat timing in milliseconds: the interval restored after each stop, the floor it
        /// may shrink to, and the per-tick step multiplier used in OnTimerButton.
        /// </summary>
        private const int k_TimerInterval = 250;
        const int k_TimerIntervalMin = 60; 
        const int k_TimerIntervalCoeff = 10;
        /// <summary>
        /// Geometry of the custom-drawn arrows: strip width, and the insets of the triangle corners
        /// from their background rectangles.
        /// </summary>
        const int k_customArrowWidth = 18;
        const int k_customArrowOffsetX = 3;
        const int k_customArrowOffsetY = 2;

        /// <summary>
        /// Custom arrow colours per state and the arrow background colours for the enabled and
        /// disabled states.
        /// </summary>
        readonly Color k_colorArrowNormal = Color.FromArgb(0, 0, 0);
        readonly Color k_colorArrowNormalDisabled = Color.FromArgb(140, 140, 140);
        readonly Color k_colorArrowOver = Color.FromArgb(0, 0, 200);
        readonly Color k_colorArrowPressed = Color.FromArgb(0, 0, 255);
        readonly Color k_colorArrowBckg = Color.White;
        readonly Color k_colorArrowBckgDisabled = Color.FromArgb(240, 240, 240);

        /// <summary>
        /// This and the value properties below forward directly to the hosted text box, which
        /// exists from construction on; the control keeps no copy of them.
        /// </summary>
        [Category("Appearance"), Description("Allow Value Rollover means when max is reached it will continue counting from min.")]
        public bool AllowValueRollover
        {
            get{return m_edit.AllowValueRollover;}
            set{
                this.m_edit.AllowValueRollover = value;
            }
        }      
        [Category("Appearance"), Description("Type of Control.")]
        public ControlTypeEx ControlType
        {
            get{return m_edit.ControlType;}
            set{
                this.m_edit.ControlType = value;
                base.Invalidate();
            }
        }
        /// <summary>
        /// The last value reported through ValueChanged. It starts at 0, so a text change that
        /// leaves the value at 0 raises no event.
        /// </summary>
        private float m_oldDuration;
        [Category("Values and Limits"), Description("Current Value")]
        public float CurrentValue
        {
            get{return m_edit.CurrentValue;}
            set{
               // Only a different value is written to the text box; whether ValueChanged fires
               // then depends on the text box raising TextChanged.
               if (this.m_edit.CurrentValue != value)
               {
                    this.m_edit.CurrentValue = value;
               }
            }
        }
        [Category("Values and Limits"), Description("Increment")]
        public float Increment
        {
            get{return m_edit.Increment;}
            set{
                this.m_edit.Increment = value;
            }
        }
        [Category("Values and Limits"), Description("Minimum Value")]
        public float MinValue
        {
            get{return m_edit.MinValue;}
            set{
                this.m_edit.MinValue = value;
            }
        }
        [Category("Values and Limits"), Description("Maximum Value")]
        public float MaxValue
        {
            get{return m_edit.MaxValue;}
            set{
                this.m_edit.MaxValue = value;
            }
        }                
        /// <summary>
        /// The hosted edit box that owns the value, the limits and the increment and decrement
        /// logic; it is created in the constructor and added as a child control.
        /// </summary>
        UpDownTextBox      m_edit = null;
        System.Timers.Timer timerButtonHold;
        private Color m_colorBorder  = Color.FromArgb(220, 220, 220);
        [Category("Appearance"), Description("Color of the control border.")]
        public Color BorderColor
        {
            get{return m_colorBorder;}
            set{
                m_colorBorder = value;
                base.Invalidate();
            }
        }


        /// <summary>
        /// Optional per-state images; any of them may be null. A missing state image falls back to
        /// m_imgUpDownNormal, and with no normal image the arrows are custom-drawn.
        /// </summary>
        System.Drawing.Image m_imgUpDownNormal = null;
        System.Drawing.Image m_imgUpArrowPressed = null;
        System.Drawing.Image m_imgDownArrowPressed = null;
        System.Drawing.Image m_imgUpArrowOver = null;
        System.Drawing.Image m_imgDownArrowOver = null;
        System.Drawing.Image m_imgUpDownDisabled = null;

        UpDownAlignType m_UpDownAlignType = UpDownAlignType.Right;
        [Category("Appearance"), Description("Position the up-down image on the right or on the left side of the edit control.")]
        public UpDownAlignType ImageUpDownAlign
        {
            get{return m_UpDownAlignType;}
            set{
                m_UpDownAlignType = value;
                base.Invalidate();
            }
        }

        [Category("Appearance"), Description("The default image used for the up-down control.")]
        public System.Drawing.Image ImageUpDownNormal
        {
            get{return m_imgUpDownNormal;}
            set
            {
                m_imgUpDownNormal = value;
                base.Invalidate();
            }
        }

        [Category("Appearance"), Description("The image used for the up-down control when up arrow pressed.")]
        public System.Drawing.Image ImageUpArrowPressed
        {
            get{return m_imgUpArrowPressed;}
            set
            {
                m_imgUpArrowPressed = value;
                base.Invalidate();
            }
        }

        [Category("Appearance"), Description("The image used for the up-down control when down arrow pressed.")]
        public System.Drawing.Image ImageDownArrowPressed
        {
            get{return m_imgDownArrowPressed;}
            set
            {
                m_imgDownArrowPressed = value;
                base.Invalidate();
            }
        }

        [Category("Appearance"), Description("The image used for the up-down control when cursor is over up arrow.")]
        public System.Drawing.Image ImageUpArrowOver
        {
            get{return m_imgUpArrowOver;}
            set
            {
                m_imgUpArrowOver = value;
                base.Invalidate();
            }
        }

        [Category("Appearance"), Description("The image used for the up-down control when cursor is over down arrow.")]
        public System.Drawing.Image ImageDownArrowOver
        {
            get{return m_imgDownArrowOver;}
            set
            {
                m_imgDownArrowOver = value;
                base.Invalidate();
            }
        }

        [Category("Appearance"), Description("The image used for the up-down control when disabled.")]
        public System.Drawing.Image ImageUpDownDisabled
        {
            get{return m_imgUpDownDisabled;}
            set{
                m_imgUpDownDisabled = value;
                base.Invalidate();
            }
        }

 
        /// <summary>
        /// Arrow hit areas written by OnPaint and read by the mouse handlers and DrawCustomButtons.
        /// </summary>
        Rectangle m_rectArrowUp;
        Rectangle m_rectArrowDown;
        /// <summary>
        /// Interaction state set by the mouse handlers; Disabled is never stored here, only
        /// substituted during painting.
        /// </summary>
        private UpDownButtonState m_state = UpDownButtonState.Normal;
        /// <summary>
        /// Number of timer ticks in the current hold; it drives the interval shrink and is reset to
        /// 0 whenever the timer stops.
        /// </summary>
        int m_nTicker;
        private System.ComponentModel.Container components = null;

        enum UpDownButtonState
        { 
          Normal = 1,
          UpArrowPressed = 2,
          DownArrowPressed = 3,
          UpArrowOver = 4,
          DownArrowOver = 5,
          Disabled = 6
        }

        #endregion

        #region Timer

        /// <summary>
        /// Runs on the UI thread through the timer's SynchronizingObject. Each tick repeats the
        /// step of the arrow still pressed, or stops and resets the timer if no arrow is pressed
        /// any more.
        /// </summary>
        private void OnTimerButton(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_nTicker++;

            if (m_state == UpDownButtonState.UpArrowPressed)
            {
                OnActionUpArrow();
            }
            else
            { 
            if (m_state == UpDownButtonState.DownArrowPressed)
             {
                OnActionDownArrow();
            }
            else
            {
                // Reached when the state left a pressed value, for example through a hover change;
                // the reset matches OnMouseUp so the next hold starts at 250 ms.
                timerButtonHold.Stop();

                m_nTicker = 0;
                timerButtonHold.Interval = k_TimerInterval;

                return;
            }
            }

           // The interval drops by 10 ms times the tick count, but not below 60. Starting at 250:
           // 240, 220, 190, 150, 100, then 100 - 60 = 40 is not above 60, so it stays at 60 from
           // there.
           int iSubstr = m_nTicker * k_TimerIntervalCoeff;
           if (timerButtonHold.Interval - iSubstr > k_TimerIntervalMin)
           {
               timerButtonHold.Interval -= iSubstr;
           }
           else
           {
               timerButtonHold.Interval = k_TimerIntervalMin;
           }
        }
        #endregion

        #region Actions
        /// <summary>
        /// The timer starts only when the text box reports that the step succeeded; both arrows
        /// step by 1 with false as the first argument.
        /// </summary>
        private void OnActionDownArrow()
        {
            if (m_edit.OnActionDecrement(false, 1))
            {
                timerButtonHold.Start();
            }
        }

        private void OnActionUpArrow()
        {
            if  (m_edit.OnActionIncrement(false, 1))
            {
                timerButtonHold.Start();
            }
        }
        #endregion

        /// <summary>
        /// Paints the fallback arrow strip from the hit rectangles already computed by OnPaint: a
        /// separator line, then for each arrow a filled background rectangle and a filled triangle.
        /// </summary>
        protected void DrawCustomButtons(Graphics g, int nArrowHeight, Color colorArrowUp, Color colorArrowDn, Color colorArrowBG)
        {
          // A zero-width pen draws a one-pixel line in the background colour down the left edge of
          // the strip, from the top of the up rectangle to the bottom of the down rectangle.
          Pen p = new Pen(colorArrowBG, 0);
          g.DrawLine(p,
           m_rectArrowUp.Left, m_rectArrowUp.Top, m_rectArrowUp.Left, m_rectArrowDown.Bottom);
          p.Dispose();

          // painting arrows
          int x = m_rectArrowUp.Left + 2;
          // Both background rectangles are inset 2 pixels from the left and are 3 pixels narrower
          // and shorter than the up hit rectangle; the height also uses k_customArrowOffsetX.
          int w = m_rectArrowUp.Width - k_customArrowOffsetX;
          int h = m_rectArrowUp.Height - k_customArrowOffsetX;

          // The up background starts 2 pixels below the strip top and the down background starts
          // at the top of the down hit rectangle.
          Rectangle upRect = new Rectangle(x, m_rectArrowUp.Top + 2, w, h);
          Rectangle dnRect = new Rectangle(x, m_rectArrowDown.Top, w, h);

          SolidBrush brushUp = new SolidBrush(colorArrowUp);
          SolidBrush brushDn = new SolidBrush(colorArrowDn);
          SolidBrush brushBg = new SolidBrush(colorArrowBG);

          g.FillRectangle(brushBg, upRect);
          g.FillRectangle(brushBg, dnRect);

          int halfw = upRect.Width / 2;

          // Example with an 18-wide strip at (L, T) and client height 20: upRect is (L+2, T+2,
          // 15x7) and halfw is 7, giving an up triangle (L+4, T+7), (L+15, T+7), (L+9, T+3).
          // dnRect starts at T+10, giving a down triangle (L+5, T+12), (L+14, T+12), (L+9, T+15).
          Point[] arrUp = new Point[] {
                  /* Left Bottom   */ new Point(upRect.Left + k_customArrowOffsetX - 1, 
                  upRect.Bottom - k_customArrowOffsetY),
                  /* Right Bottom  */ new Point(upRect.Right - k_customArrowOffsetX + 1, 
                  upRect.Bottom - k_customArrowOffsetY), 
                  /* Top */ new Point(upRect.Left + halfw, upRect.Top + k_customArrowOffsetY - 1)
          };

          Point[] arrDn = new Point[] {
              /* Left Top */ new Point(dnRect.Left + k_customArrowOffsetX, dnRect.Top + k_customArrowOffsetY),
              /* Right Top */ new Point(dnRect.Right - k_customArrowOffsetX, dnRect.Top + k_customArrowOffsetY),
              /* Bottom */ new Point(dnRect.Left + halfw, dnRect.Bottom - k_customArrowOffsetY)
          };

          g.FillPolygon(brushUp, arrUp);
          g.FillPolygon(brushDn, arrDn);

          // The brushes and the pen are GDI+ resources created on every paint, so each is disposed
          // explicitly here.
          brushUp.Dispose();
          brushDn.Dispose();
          brushBg.Dispose();
        }
        #region hooks
        /// <summary>
        /// Turns text edits into ValueChanged only when CurrentValue actually changes. Edits that
        /// leave the value the same, such as reformatting, raise no event.
        /// </summary>
        private void m_edit_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrentValue != this.m_oldDuration)
            {
                this.m_oldDuration = CurrentValue;
                OnValueChanged();                
            }
        }
        #endregion 
    }
}
