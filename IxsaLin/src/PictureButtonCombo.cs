/*
 * Implements a drop-down-list ComboBox that draws its own border, text and drop-down button. The
 * button is either a per-state image or a filled rectangle with a colored arrow. OnPaint computes
 * m_rectButton each time it runs, and the mouse overrides hit-test against it to move m_state
 * between Normal, Over and Pressed. The dropdown entries are owner-drawn in OnDrawItem using the
 * selected, normal and disabled colors. Because the constructor forces DropDownList and
 * OwnerDrawFixed, both the closed control and its list are painted by this class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxsaLin
{
	[DesignerAttribute(typeof(PictureButtonComboControlDesigner)), DesignerCategory("Code"), ToolboxBitmap(typeof(PictureButtonCombo), "PictureButtonCombo.bmp")]
	public partial class PictureButtonCombo : ComboBox
	{
	#region Colors For Combo

		// Button GDI colors
		readonly Color k_colorButton = Color.Black;
		/// <summary>
		/// These fixed color pairs are used only when no image is available and DrawCustomButton
		/// draws the button.
		/// </summary>
		readonly Color k_colorButtonArrow = Color.White;

		readonly Color k_colorButtonDisabled = Color.Gray;
		readonly Color k_colorButtonArrowDisabled = Color.LightGray;

		readonly Color k_colorButtonOver = Color.Black;
		readonly Color k_colorButtonArrowOver = Color.Yellow;

		readonly Color k_colorButtonPressed = Color.Black;
		readonly Color k_colorButtonArrowPressed = Color.Red;

		/// <summary>
		/// This is the button's hit area, written by OnPaint and read by the mouse handlers. Before
		/// the first paint it is empty, so no point falls inside it.
		/// </summary>
		Rectangle m_rectButton = Rectangle.Empty;

		/// <summary>
		/// This is the width of the drawn button when there is no image. Its height is the client
		/// height minus 4.
		/// </summary>
		const int k_customButtonWidth = 16;
		const int k_customArrowOffsetX = 2;
		const int k_customArrowOffsetY = 2;

		private enum ButtonState
		{
			Normal = 1,
			Over = 2,
			Pressed = 3,
			Disabled = 4
		}

		/// <summary>
		/// OnPaint replaces the stored state with Disabled when the control is disabled.
		/// </summary>
		ButtonState m_state = ButtonState.Normal;

		Color m_colorBorder = Color.Black;
		[Category("Appearance"), Description("Color of control Border")]
		public Color ColorBorder
		{
			get { return m_colorBorder; }
			set	{ m_colorBorder = value; Invalidate(); }
		}

		Color m_colorSelectedBG = Color.Black;
		[Category("Appearance"), Description("Color of item Background when item is Selected")]
		public Color ColorBackgroundSelected
		{
			get { return m_colorSelectedBG; }
			set	{ m_colorSelectedBG = value; Invalidate(); }
		}

		Color m_colorSelectedFG = Color.White;
		[Category("Appearance"), Description("Color of item Text when item is Selected")]
		public Color ColorTextSelected
		{
			get { return m_colorSelectedFG; }
			set	{ m_colorSelectedFG = value; Invalidate(); }
		}

		Color m_colorDisabledFG = Color.Gray;
		[Category("Appearance"), Description("Color of Foreground when control is Disabled")]
		public Color ColorForegroundDisabled
		{
			get { return m_colorDisabledFG; }
			set	{ m_colorDisabledFG = value; Invalidate(); }
		}


		/// <summary>
		/// ImageNormal is also the fallback image for every other state.
		/// </summary>
		Image m_imgNormal = null;
		[Category("Appearance"), Description("The default image used for the combo button.")]
		public Image ImageNormal
		{
			get { return m_imgNormal; }
			set	{ m_imgNormal = value; Invalidate(); }
		}

		Image m_imgOver = null;
		[Category("Appearance"), Description("The image used for the combo button when the mouse cursor is over the combo button (optional).")]
		public Image ImageOver
		{
			get { return m_imgOver; }
			set	{ m_imgOver = value; Invalidate(); }
		}

		Image m_imgPressed = null;
		[Category("Appearance"),Description("The image used for the combo button when the left mouse button is pressed over the combo button (optional).")]
		public Image ImagePressed
		{
			get { return m_imgPressed; }
			set { m_imgPressed = value; Invalidate(); }
		}

		Image m_imgDisabled = null;
		[Category("Appearance"), Description("The image used for the combo button when the control is disabled (optional).")]
		public Image ImageDisabled
		{
			get { return m_imgDisabled; }
			set { m_imgDisabled = value; Invalidate(); }
		}

		#endregion

		#region Constructor
		/// <summary>
		/// DropDownList and OwnerDrawFixed are set after the styles. The designer hides both
		/// properties, and OnDrawItem is only called because of OwnerDrawFixed.
		/// </summary>
		public PictureButtonCombo()
		{
			InitializeComponent();
			try
			{
				SetStyle(ControlStyles.DoubleBuffer, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint	 ,true);
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				SetStyle(ControlStyles.StandardDoubleClick, false);
				SetStyle(ControlStyles.Selectable, true);
				ResizeRedraw = true;

			}
			catch{}
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			this.DrawMode = DrawMode.OwnerDrawFixed;
			Cursor = Cursors.Hand;
		}


		#region Component Designer generated code
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( (components != null) )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion

		#region Mouse and Paint overrides

		/// <summary>
		/// Leaving the control always clears Over or Pressed.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			m_state = ButtonState.Normal;
			Invalidate();			
			base.OnMouseLeave(e); 
		}

		/// <summary>
		/// While Pressed, mouse moves neither change the state nor reach base.OnMouseMove.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (m_state != ButtonState.Normal && m_state != ButtonState.Over)
			{
				return;
			}

			if (m_rectButton.Contains(e.X, e.Y))
			{
				// Hover is shown only if there is an Over image, or if there is no normal image so
				// the drawn button can switch to its hover colors. With a normal image but no Over
				// image, the state stays Normal.
				if (m_state != ButtonState.Over && (m_imgOver != null || m_imgNormal == null))
				{
					m_state = ButtonState.Over;
					Invalidate();
				}			
			}
			else
			{
				if (m_state != ButtonState.Normal)
				{
					m_state = ButtonState.Normal;
					Invalidate();
				}			
			}
			base.OnMouseMove (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press without the left button returns early, so it changes no state and is not
			// passed to the base.
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}

			// A press on the button area marks it Pressed. A press anywhere else returns to
			// Normal. The state change is then drawn by the unconditional Invalidate below.
			if (m_rectButton.Contains(e.X, e.Y))
			{
				if (m_state != ButtonState.Pressed)
				{
					m_state = ButtonState.Pressed;
				}
			}
			else
			{
				if (m_state != ButtonState.Normal)
				{
					m_state = ButtonState.Normal;
					Invalidate();
				}			
			}

			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if (m_state != ButtonState.Normal)
				{
					m_state = ButtonState.Normal;
					Invalidate();
				}			
			}
			base.OnMouseUp (e);
		}


		/// <summary>
		/// The paint order is: background, border, drop-down button at the right edge, and then the
		/// item text in the space left of the button.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			ButtonState stateToUse = m_state;

			if (!Enabled)
			{
				stateToUse = ButtonState.Disabled;
			}

			// Unlike PictureButton, this keeps painting with the drawn button when every image is
			// null.
			Image img		   = null;
			Color colorButton	   = k_colorButton;
			Color colorArrow	   = k_colorButtonArrow;

			switch (stateToUse)
			{
				case ButtonState.Normal:
					img = m_imgNormal;
					break;
				case ButtonState.Over:
					img = m_imgOver;
					colorButton = k_colorButtonOver;
					colorArrow = k_colorButtonArrowOver;
					break;
				case ButtonState.Disabled:
					img = m_imgDisabled;
					colorButton = k_colorButtonDisabled;
					colorArrow = k_colorButtonArrowDisabled;
					break;
				case ButtonState.Pressed:
					img = m_imgPressed;
					colorButton = k_colorButtonPressed;
					colorArrow = k_colorButtonArrowPressed;
					break;
			}

			// With the state image missing, this falls back to ImageNormal, which may itself be
			// null.
			if (img == null) 
			{
				img	= m_imgNormal;
			} 

			// get client rect and graphics context
			Rectangle rc = ClientRectangle;
			Graphics g	 = e.Graphics;

			PaintEventArgs PaintArgs = new PaintEventArgs(e.Graphics, ClientRectangle);
			this.InvokePaintBackground(this, PaintArgs);

			// get inner rect
			Rectangle rcInner = rc;
			// Shrinks the area by one pixel on each side horizontally, so the right-aligned button
			// sits inside the left and right border lines.
			rcInner.Inflate(-1, 0);
			StaticHelpers.DrawBorder(g, ClientRectangle, m_colorBorder);
			
			Size sizeOfImg;
			if (img != null)
			{
				sizeOfImg = new Size (img.Width, img.Height);
				m_rectButton = StaticHelpers.HAlignWithin(sizeOfImg, rcInner, ContentAlignment.MiddleRight);
				m_rectButton = StaticHelpers.VAlignWithin(sizeOfImg, m_rectButton, ContentAlignment.MiddleRight);
			}
			else
			{
				// For example, in a 100×21 client, rcInner is X 1 and width 98. The button gets X
				// = 1 + 98 - 16 = 83 and Y = (21 - 17 + 1) / 2 = 2, with size 16×17.
				sizeOfImg = new Size(k_customButtonWidth, ClientRectangle.Height - 4);
				m_rectButton = StaticHelpers.HAlignWithin(sizeOfImg, rcInner, ContentAlignment.MiddleRight);
				m_rectButton = StaticHelpers.VAlignWithin(sizeOfImg, m_rectButton, ContentAlignment.MiddleRight);
			}

			if (img != null)
			{
				// A disabled control without ImageDisabled shows a grayed copy of ImageNormal.
				if (!Enabled && m_imgDisabled == null)
				{
					System.Windows.Forms.ControlPaint.DrawImageDisabled(g, img, m_rectButton.Left, m_rectButton.Top, this.BackColor);
				}
				else
				{
					g.DrawImage(img, m_rectButton.Left, m_rectButton.Top, img.Width, img.Height);
				}
			} 
			else 
			{
				// Drawn one pixel left of the aligned rectangle.
				DrawCustomButton(g, m_rectButton.X - 1, m_rectButton.Y, sizeOfImg.Width, sizeOfImg.Height, colorButton, colorArrow);
			}

			// create rectangle for text
			Rectangle rcText = ClientRectangle;
			// The text area excludes the button width plus 2 pixels and is shifted 2 pixels right.
			// In the 100-pixel example, the text area is X 2 and 82 pixels wide.
			rcText.Width -= sizeOfImg.Width + 2;
			rcText.Height -= 1;
			rcText.X += 2;

			// create string format for left aligning and trimming
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.FormatFlags = StringFormatFlags.LineLimit;

			// Draw the text
			SolidBrush brush = new SolidBrush(Enabled ? ForeColor : m_colorDisabledFG);
			g.DrawString(Text, this.Font, brush, rcText, stringFormat);
			brush.Dispose();
			stringFormat.Dispose();
		}

		/// <summary>
		/// Fills the button rectangle and then draws a downward triangle roughly centered in it.
		/// </summary>
		protected void DrawCustomButton(Graphics g, int x, int y, int width, int height, Color colorButton, Color colorArrow)
		{
			Rectangle rect = new Rectangle(x, y, width, height);
			SolidBrush brushButton = new SolidBrush(colorButton);
			SolidBrush brushArrow = new SolidBrush(colorArrow);
			g.FillRectangle(brushButton, rect);

			// For a 16×17 button, halfw is 8 and arrowTop is Top + 8 - 4 = Top + 4. The triangle
			// points are (Left + 2, Top + 4), (Left + 14, Top + 4) and (Left + 8, Top + 10).
			int halfw = rect.Width / 2;
			int arrowTop = rect.Top + rect.Height / 2 - halfw / 2;
			Point[] arrDn = new Point[] {
				/* Left Top */ new Point(rect.Left + k_customArrowOffsetX, arrowTop),
				/* Right Top */ new Point(rect.Right - k_customArrowOffsetX, arrowTop),
				/* Bottom */ new Point(rect.Left + halfw, arrowTop + halfw - k_customArrowOffsetY)
			};
			g.FillPolygon(brushArrow, arrDn);

			brushButton.Dispose();
			brushArrow.Dispose();
		}

		/// <summary>
		/// Repaints after focus leaves so the control is redrawn.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{

			base.OnLostFocus(e);
			Invalidate();
		}
		#endregion

		#region Draw Combo Items
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			
			Graphics g = e.Graphics;

			Rectangle r = e.Bounds;

			SolidBrush backgroundBrush = new SolidBrush(this.BackColor);

			// A negative index, such as an empty selection, draws nothing.
			if (e.Index >= 0)
			{
				//Draw any item in the dropdown list
				string s = Items[e.Index].ToString();

				// The states are compared for exact equality, not as flags. Only these exact
				// combinations get the disabled or normal look, and every other combination is
				// drawn with the selected colors.
				if (e.State == (DrawItemState.Disabled | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect | DrawItemState.ComboBoxEdit))
				{
					//Draw the item for disabled state
					SolidBrush disabledBrush = new SolidBrush(m_colorDisabledFG);
					e.Graphics.FillRectangle(backgroundBrush,r);
					g.DrawString(s, e.Font, disabledBrush, r);
					disabledBrush.Dispose();
				}
				else if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
				{
					//Draw the item for normal state
					SolidBrush normalBrush = new SolidBrush(this.ForeColor);
					e.Graphics.FillRectangle(backgroundBrush,r);
					g.DrawString(s, e.Font, normalBrush, r);
					normalBrush.Dispose();
				}
				else
				{
					//Draw the item for selected/hot state
					SolidBrush selectedFG = new SolidBrush(m_colorSelectedFG);
					// Selected items fill with ColorBackgroundSelected and draw text in
					// ColorTextSelected.
					SolidBrush selectedBG = new SolidBrush(m_colorSelectedBG);
					e.Graphics.FillRectangle(selectedBG, r);
					g.DrawString(s, e.Font, selectedFG, r);
					selectedFG.Dispose();
					selectedBG.Dispose();
				}
			}
			backgroundBrush.Dispose();
		}

		#endregion
	}
}
