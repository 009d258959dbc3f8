/*
 * Implements a Button that paints itself from one of several per-state images, or, when no image
 * is set, draws a flat button in per-state colors. Mouse overrides keep m_state at Normal, Over or
 * Pressed. OnPaint turns that into the state to draw: focus gives Default, and a disabled control
 * gives Disabled. It picks the matching image, falls back to ImageNormal, and places it with the
 * StaticHelpers alignment methods using ImageAlign. With no image at all, painting goes to
 * DrawPlainButton. Every appearance setter calls Invalidate, so a change shows on the next paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxsaLin
{
	/// <summary>
	/// The designer attribute links the class to PictureButtonControlDesigner, which hides the
	/// inherited image, text and layout properties from the property grid.
	/// </summary>
	[ToolboxBitmap(typeof(PictureButton), "PictureButton.bmp"), DesignerAttribute(typeof(PictureButtonControlDesigner)), DesignerCategory("Code")]
	public class PictureButton : Button
	{
		/// <summary>
		/// These are the states OnPaint can draw. Only Normal, Over and Pressed are ever stored in
		/// m_state. Disabled and Default are worked out while painting.
		/// </summary>
		protected enum ButtonState
		{
			Normal = 1,
			Over = 2,
			Pressed = 3,
			Disabled = 4,
			Default = 5,
		}

		/// <summary>
		/// Holds the mouse-driven state, which the mouse overrides write and OnPaint reads.
		/// </summary>
		ButtonState m_state = ButtonState.Normal;

		/// <summary>
		/// ImageNormal is the base image and the fallback for every other state. If it is null and
		/// the state image is also null, the button is drawn plainly.
		/// </summary>
		Image m_imgNormal = null;
		[Category("Appearance"), Description("The default image used for the control.")]
		public Image ImageNormal
		{
			get { return m_imgNormal;  }
			set { m_imgNormal = value; Invalidate();  }
		}

		Image m_imgOver = null;
		[Category("Appearance"),Description("The image used for the control when the mouse cursor is over the control (optional).")]
		public Image ImageOver
		{
			get { return m_imgOver;  }
			set { m_imgOver = value; Invalidate();   }
		}

		Image m_imgPressed = null;
		[Category("Appearance"), Description("The image used for the control when the left mouse button is pressed over the control (optional).")]
		public Image ImagePressed
		{
			get { return m_imgPressed; }
			set { m_imgPressed = value; Invalidate(); }
		}

		Image m_imgDisabled = null;
		[Category("Appearance"), Description("The image used for the control when the control is disabled (optional).")]
		public Image ImageDisabled
		{
			get { return m_imgDisabled; }
			set { m_imgDisabled = value; Invalidate(); }
		}

		Image m_imgDefault = null;
		[Category("Appearance"), Description("The image used for the control when the control has the focus (default or selected control) (optional).")]
		public Image ImageDefault
		{
			get { return m_imgDefault; }
			set { m_imgDefault = value; Invalidate(); }
		}

		/// <summary>
		/// These color pairs are used only by DrawPlainButton, so they have no effect while any
		/// usable image is set.
		/// </summary>
		Color m_BackColorPressed = System.Drawing.Color.Blue;
		[Category("Appearance"), Description("Background color when button is Pressed.")]
		public System.Drawing.Color BackColorPressed
		{
			get { return m_BackColorPressed;  }
			set { m_BackColorPressed = value; Invalidate();   }
		}

		Color m_BackColorOver = System.Drawing.Color.DarkBlue;
		[Category("Appearance"), Description("Background color when mouse is Over the button.")]
		public System.Drawing.Color BackColorOver
		{
			get { return m_BackColorOver;  }
			set { m_BackColorOver = value; Invalidate(); }
		}

		Color m_BackColorDisabled = System.Drawing.Color.Transparent;
		[Category("Appearance"), Description("Background color when button is Disabled.")]
		public System.Drawing.Color BackColorDisabled
		{
			get { return m_BackColorDisabled;  }
			set { m_BackColorDisabled = value; Invalidate();  }
		}

		Color m_ForeColorPressed = System.Drawing.Color.Yellow;
		[Category("Appearance"), Description("Foreground color for text when button is Pressed.")]
		public System.Drawing.Color ForeColorPressed
		{
			get { return m_ForeColorPressed;  }
			set { m_ForeColorPressed = value; Invalidate();  }
		}

		Color m_ForeColorOver = System.Drawing.Color.LightYellow;
		[Category("Appearance"), Description("Foreground color for text when mouse is Over the button.")]
		public System.Drawing.Color ForeColorOver
		{
			get { return m_ForeColorOver;  }
			set { m_ForeColorOver = value; Invalidate();  }
		}

		Color m_ForeColorDisabled = System.Drawing.Color.DarkGray;
		[Category("Appearance"), Description("Foreground color for text when button is Disabled.")]
		public System.Drawing.Color ForeColorDisabled
		{
			get { return m_ForeColorDisabled;  }
			set { m_ForeColorDisabled = value; Invalidate(); }
		}

		#region Constructor

		/// <summary>
		/// Created by InitializeComponent and disposed in Dispose(true).
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Text starts empty, so a button with no images draws a border rather than text until Text
		/// is set.
		/// </summary>
		public PictureButton()
		{
			InitializeComponent(); 
			BackColor = System.Drawing.Color.Transparent;
			this.Text = "";
			this.Cursor = Cursors.Hand;
			// Any exception while setting styles is swallowed, and construction continues with
			// whatever styles were already applied. UserPaint is what makes OnPaint responsible
			// for all drawing.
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
		}


		#region Component Designer generated code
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
		/// Invalidates only on a real change into Over, so repeated enter events do not trigger
		/// extra repaints.
		/// </summary>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			if (m_state != ButtonState.Over)
			{
				m_state = ButtonState.Over;
				Invalidate();
			}
			base.OnMouseEnter(e);
		}


		protected override void OnMouseLeave(EventArgs e)
		{
			// Resets to Normal even while the button is pressed, so dragging off the control drops
			// the pressed look.
			m_state = ButtonState.Normal;
			Invalidate();			
			base.OnMouseLeave(e); 
		}


		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// Presses of buttons other than the left return before base.OnMouseDown, so they
			// change no state and are not passed to the base.
			if ((e.Button & System.Windows.Forms.MouseButtons.Left) != System.Windows.Forms.MouseButtons.Left)
			{
				return;
			}

			if (m_state != ButtonState.Pressed)
			{
				m_state = ButtonState.Pressed;
				Invalidate();
			}			
			base.OnMouseDown (e);
		}

		/// <summary>
		/// Any release that includes the left button returns the state to Normal, whether the
		/// pointer is inside or outside the control.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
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
		/// Picks the image in this order: the state image, then ImageNormal, then plain drawing.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			ButtonState stateToUse = m_state;
			// Focus switches to the Default image only if one is set and the button is not
			// pressed. Without ImageDefault, a focused button paints by m_state.
			if ((Focused) && (stateToUse != ButtonState.Pressed) && m_imgDefault != null)
			{
				stateToUse = ButtonState.Default;
			}

			// Disabled is checked last, so it overrides both the Default state and the mouse
			// state.
			if (!Enabled)
			{
				stateToUse = ButtonState.Disabled;
			}

			Image imgToUse = null;

			switch (stateToUse)
			{
				case ButtonState.Normal:
					imgToUse = m_imgNormal;
					break;
				case ButtonState.Pressed:
					imgToUse = m_imgPressed;
					break;
				case ButtonState.Over:
					imgToUse = m_imgOver;
					break;
				case ButtonState.Disabled:
					imgToUse = m_imgDisabled;
					break;
				case ButtonState.Default:
					imgToUse = m_imgDefault;
					break;
			}

			// For example, in the Over state with only ImageNormal set, imgToUse ends up as
			// ImageNormal.
			if (imgToUse == null)
			{
				imgToUse = m_imgNormal;
			}

			// Reached only when ImageNormal is null and the state has no image of its own.
			if (imgToUse == null)
			{
				DrawPlainButton(stateToUse, e);
				return;
			}

			// get client rect and graphics context
			Rectangle rc = ClientRectangle;
			Graphics g	 = e.Graphics;

			// Paints the parent-provided background first. This matters because the control
			// supports a transparent BackColor and images may not cover the whole client area.
			PaintEventArgs PaintArgs = new PaintEventArgs(e.Graphics, ClientRectangle);
			this.InvokePaintBackground(this, PaintArgs);

			// The image is placed at its natural size inside the client rectangle. For example, a
			// 20-pixel-wide image in a 50-pixel-wide control with a centered ImageAlign gets X =
			// (50 - 20 + 1) / 2 = 15.
			Rectangle outerRect = rc;
			Size sizeOfImg		= new Size(imgToUse.Width, imgToUse.Height);
			outerRect			= StaticHelpers.HAlignWithin(sizeOfImg, outerRect, this.ImageAlign);
			outerRect			= StaticHelpers.VAlignWithin(sizeOfImg, outerRect, this.ImageAlign);

			// When disabled without ImageDisabled, imgToUse has already fallen back to
			// ImageNormal, so a grayed copy of it is drawn using BackColor.
			if (!Enabled && m_imgDisabled == null)
			{
				System.Windows.Forms.ControlPaint.DrawImageDisabled(g, imgToUse, outerRect.Left, outerRect.Top, this.BackColor);
			}
			else
			{
				g.DrawImage(imgToUse, outerRect.Left, outerRect.Top, imgToUse.Width, imgToUse.Height);
			}
		}

		#endregion

		/// <summary>
		/// Normal and Default use the inherited BackColor and ForeColor. Only Pressed, Over and
		/// Disabled switch to the dedicated color properties.
		/// </summary>
		protected void DrawPlainButton(ButtonState currState, System.Windows.Forms.PaintEventArgs e)
		{
			PaintEventArgs PaintArgs = new PaintEventArgs(e.Graphics, ClientRectangle);
			this.InvokePaintBackground(this, PaintArgs);

			// These start as the base colors, so any state not handled by the switch keeps them.
			Color backColorToUse	= BackColor;
			Color foreColorToUse	= ForeColor;
			
			switch (currState)
			{
				case ButtonState.Pressed:
					backColorToUse	= BackColorPressed;
					foreColorToUse	= ForeColorPressed;
					break;
				case ButtonState.Over:
					backColorToUse	= BackColorOver;
					foreColorToUse	= ForeColorOver;
					break;
				case ButtonState.Disabled:
					backColorToUse	= BackColorDisabled;
					foreColorToUse	= ForeColorDisabled;
					break;
			}

			// A Transparent back color skips the fill, leaving only the background painted by
			// InvokePaintBackground.
			Rectangle rc	   = ClientRectangle;
			Graphics g		   = e.Graphics;

			// Draw the background
			if (backColorToUse != System.Drawing.Color.Transparent)
			{
				SolidBrush bkB = new SolidBrush(backColorToUse);
				g.FillRectangle(bkB, rc);
				bkB.Dispose();
			}

			// Text is centered both ways in the full client rectangle. LineLimit drops any line
			// that would only partly fit.
			if (this.Text.Length > 0)
			{
				// create string format for centering and trimming
				StringFormat szTextFormat = new StringFormat();
				szTextFormat.Alignment = StringAlignment.Center;
				szTextFormat.LineAlignment = StringAlignment.Center;
				szTextFormat.FormatFlags = StringFormatFlags.LineLimit;

				// Draw the text
				SolidBrush frgB = new SolidBrush(foreColorToUse);
				g.DrawString(Text, this.Font, frgB, rc, szTextFormat);
				frgB.Dispose();
				szTextFormat.Dispose();

			}
			else 
			{
				// With no text, a one-pixel border in the state's fore color is what outlines the
				// button.
				StaticHelpers.DrawBorder(g, rc, foreColorToUse);
			}
		}
	}
}
