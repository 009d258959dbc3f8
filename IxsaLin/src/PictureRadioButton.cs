using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxsaLin
{
	[DesignerCategory("Code")]
	[ToolboxBitmap(typeof(PictureRadioButton), "PictureRadioButton.bmp")]
	[Designer(typeof(PictureRadioButtonControlDesigner))]
	public class PictureRadioButton : System.Windows.Forms.RadioButton
	{
		/// <summary>
		/// These colours are used only by the drawn mark, when no image resolves for the current
		/// state.
		/// </summary>
		private readonly Color k_colorRadio  			= Color.Black;
		private readonly Color k_colorRadioCheck    	= Color.Black;
		private readonly Color k_colorRadioDisabled		= Color.Gray;
		private readonly Color k_colorRadioCheckDisabled= Color.Gray;

		/// <summary>
		/// The yellow hover fill appears only if OnMouseEnter actually switches to Over.
		/// </summary>
		private readonly Color k_colorRadioBckgNormal   = Color.White;
		private readonly Color k_colorRadioBckgOver  	= Color.Yellow;
		private readonly Color k_colorRadioBckgDisabled = Color.LightGray;

		/// <summary>
		/// The outer circle is 13 pixels, and the 9-pixel dot is inset by 2 on each side: 2 + 9 + 2
		/// = 13, so the dot sits centred.
		/// </summary>
		private const int k_customRadioBorderSize = 13;
		private const int k_customRadioCheckSize  = 9;

		// Control settings

		[Description("The default image used for the control when status is checked.")]
		[Category("Appearance")]
		public System.Drawing.Image ImageNormalChecked
		{
			get { return this.m_imgNormalChecked; }
			set
			{
				this.m_imgNormalChecked = value;
				this.Invalidate();
			}
		}

		[Description("The image used for the control when the mouse cursor is over the control and " + 
			" status is checked (optional).")]
		[Category("Appearance")]
		public System.Drawing.Image ImageOverChecked
		{
			get { return this.m_imgOverChecked; }
			set
			{
				this.m_imgOverChecked = value;
				this.Invalidate();
			}
		}

		[Description("The image used for the control when the control is disabled and " + 
			" status is checked (optional).")]
		[Category("Appearance")]
		public System.Drawing.Image ImageDisabledChecked
		{
			get { return this.m_imgDisabledChecked; }
			set
			{
				this.m_imgDisabledChecked = value;
				this.Invalidate();
			}
		}

		[Description("The default image used for the control when status is unchecked.")]
		[Category("Appearance")]
		public System.Drawing.Image ImageNormalUnChecked
		{
			get { return this.m_imgNormalUnChecked; }
			set
			{
				this.m_imgNormalUnChecked = value;
				this.Invalidate();
			}
		}

		[Description("The image used for the control when the mouse cursor is over the control and " + 
			" status is unchecked (optional).")]
		[Category("Appearance")]
		public System.Drawing.Image ImageOverUnChecked
		{
			get { return this.m_imgOverUnChecked; }
			set
			{
				this.m_imgOverUnChecked = value;
				this.Invalidate();
			}
		}

		[Description("The image used for the control when the control is disabled and " + 
			" status is unchecked (optional).")]
		[Category("Appearance")]
		public System.Drawing.Image ImageDisabledUnChecked
		{
			get { return this.m_imgDisabledUnChecked; }
			set
			{
				this.m_imgDisabledUnChecked = value;
				this.Invalidate();
			}
		}

		// Button states enumeration

		private enum ButtonState
		{
			/// <summary>
			/// Values start at 1, so default(ButtonState) is not a named member; m_state is
			/// therefore initialised explicitly.
			/// </summary>
			Normal		=1,
			Over		=2,
			Disabled	=3
		}


		/// <summary>
		/// Holds only Normal or Over; Disabled is worked out from Enabled at paint time and never
		/// stored.
		/// </summary>
		private ButtonState m_state = ButtonState.Normal;

		private System.Drawing.Image m_imgNormalChecked = null;
		private System.Drawing.Image m_imgOverChecked = null; 
		private System.Drawing.Image m_imgDisabledChecked = null;
		private System.Drawing.Image m_imgNormalUnChecked = null;
		private System.Drawing.Image m_imgOverUnChecked = null;
		private System.Drawing.Image m_imgDisabledUnChecked = null;

		private System.ComponentModel.Container components = null;


		public PictureRadioButton()
		{
			// This call is required by the Windows.Forms Designer.
		InitializeComponent();


			// Set control default colors and text values
			this.BackColor = Color.Transparent;
			this.Text = "";
		this.Cursor = System.Windows.Forms.Cursors.Hand;

			// Cause the control not to draw its background first,
			// then call its paint method (this reduces flash)
			try
			{
				// If possible, set various draw style options
				this.SetStyle(ControlStyles.DoubleBuffer, true);
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(ControlStyles.UserPaint, true);
				this.SetStyle(ControlStyles.ResizeRedraw, true);
				this.SetStyle(ControlStyles.Opaque, false);

				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

				this.ResizeRedraw = true;
			}
			catch
			{
			}

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Over is entered only when both hover images exist, or when either normal image is
		/// missing (&amp;&amp; binds before ||). With just the two normal images set, hovering
		/// changes nothing.
		/// </summary>
		protected override void OnMouseEnter(System.EventArgs e) 
		{
			// If the button state has changed, update the control
			if (m_state != ButtonState.Over)
			{
				// Set the state and update the control
				if (this.m_imgOverUnChecked != null && this.m_imgOverChecked != null || 
					this.m_imgNormalChecked == null || this.m_imgNormalUnChecked == null)
				{

					m_state = ButtonState.Over;
					this.Invalidate();
				}
			}
			base.OnMouseEnter(e);
		}

	
		/// <summary>
		/// Resets and repaints on every leave, even when Over was never entered.
		/// </summary>
		protected override void OnMouseLeave(System.EventArgs e) 
		{
			// Set the state and force an update
			m_state = ButtonState.Normal;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			// A disabled control always paints as Disabled, whatever the hover state.
			ButtonState drawingState = m_state;

			// Get the current state
			if (this.Enabled == false) 
				drawingState = ButtonState.Disabled;
	
			// Select the current image
			Image imgToDraw = null;

			// Set the default colors
			Color colorBG     = k_colorRadioBckgNormal;
			Color colorLine   = k_colorRadio;
			Color colorCheck  = k_colorRadioCheck;
	
			// Set the image
			switch (drawingState) 
			{
				case ButtonState.Normal:

					imgToDraw = (this.Checked == true) ? this.m_imgNormalChecked 
													   : this.m_imgNormalUnChecked;

					break;

				case ButtonState.Over:

					imgToDraw = (this.Checked == true) ? this.m_imgOverChecked 
													   : this.m_imgOverUnChecked;

					// Background and line colours affect only the drawn mark; images ignore them.
					colorBG   = this.k_colorRadioBckgOver;
					break;


				case ButtonState.Disabled:

					imgToDraw = (this.Checked == true) ? this.m_imgDisabledChecked 
													   : this.m_imgDisabledUnChecked;

					colorBG   = this.k_colorRadioBckgDisabled;
					colorLine = this.k_colorRadioDisabled;
					colorCheck= this.k_colorRadioCheckDisabled;
					break;
			}

			// Fall back to normal style image is others not specified
			if (imgToDraw == null)
				imgToDraw = (this.Checked == true) ? this.m_imgNormalChecked 
												   : this.m_imgNormalUnChecked;

			// Get the control drawing rectangle
			Rectangle rcFrame = base.ClientRectangle;
			Graphics g = e.Graphics;

			// Draw the parent control's image as a background so that we get
			// transparency effects...
			base.InvokePaintBackground(this, 
				new PaintEventArgs(e.Graphics, base.ClientRectangle));

			// Now calculate the correct position within the control to draw the button
			Rectangle rc = rcFrame;
			// A null image at this point means the drawn mark, so the 13-pixel constant gives the
			// size used for alignment.
			Size rcSize = new Size(((imgToDraw != null) ? imgToDraw.Width  : k_customRadioBorderSize),
								   ((imgToDraw != null) ? imgToDraw.Height : k_customRadioBorderSize));

			rc = StaticHelpers.HAlignWithin(rcSize, rc, this.ImageAlign);
			rc = StaticHelpers.VAlignWithin(rcSize, rc, this.ImageAlign);

			// If disabled with no disabled image for the current Checked value, imgToDraw is the
			// normal fallback, so it is greyed. A supplied disabled image is drawn unchanged.
			if (imgToDraw != null)
			{
				// OK... now draw the image
				if (this.Enabled == false && 
					(this.Checked == true ? this.m_imgDisabledChecked==null : 
					 this.m_imgDisabledUnChecked==null))
				{
					ControlPaint.DrawImageDisabled(g, imgToDraw, rc.Left, rc.Top, this.BackColor);
				}
				else
				{
					// Drawn at the image's own pixel size; it is not scaled to the control.
					g.DrawImage(imgToDraw, rc.Left, rc.Top, imgToDraw.Width, imgToDraw.Height);
				}			
			}
			else
			{
				// Cannot find an image to draw so draw a custom radio mark
				DrawCustomRadio(g, rc.X, rc.Y, colorBG, colorLine, colorCheck);
			}
		}

		/// <summary>
		/// Fill first, then the dot if checked, then the outline last, so the 2-pixel pen covers
		/// the fill edge.
		/// </summary>
		private void DrawCustomRadio(Graphics g, int nX, int nY, Color colorBG, Color colorLine, Color colorCheck)
		{
			// X and Y are the top left corner of the radio mark

			Pen penMarker       = new Pen(colorLine, 2.0F);
			SolidBrush brushChecked = new SolidBrush(colorCheck);
			SolidBrush brushBG      = new SolidBrush(colorBG);

			// Add the background fill area
			Rectangle rcInner   = new Rectangle(nX, nY, k_customRadioBorderSize, k_customRadioBorderSize);
			g.FillEllipse(brushBG, rcInner);

			// Add the middle check mark

			int nLineWidth = 2;
			Rectangle rcMiddle  = new Rectangle(nX+nLineWidth, nY+nLineWidth, k_customRadioCheckSize, k_customRadioCheckSize);
			// Checked is the base RadioButton state, so grouping and auto-check behave as normal.
			if(Checked)
			{
				g.FillEllipse(brushChecked, rcMiddle);
			}

			// Add the paint outer marker
			g.DrawEllipse(penMarker, rcInner);

			// Ensure resources are cleaned up...
			penMarker.Dispose();
			brushChecked.Dispose();
			brushBG.Dispose();
		}

	}
}
