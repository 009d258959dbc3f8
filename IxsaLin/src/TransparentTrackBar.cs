/*
 * Draws a horizontal slider control in three layers: a translucent bar filling the client area, a
 * tracker block of fixed pixel width that slides along it, and a narrower knob that slides inside
 * the tracker. The tracker and the knob each hold an integer value in their own range, and
 * positions and values are converted both ways by linear integer mapping. Property setters
 * validate or clamp their input and clear the cached tracker and knob rectangles, and OnPaint then
 * rebuilds those rectangles from the values. Mouse handlers instead move the cached rectangles
 * directly and derive values from them, raising ValueChanged or ValueChangedKnob when a value
 * differs. Hit testing uses the rectangles left by the last paint.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;

namespace IxsaLin
{
	/// <summary>
	/// A control that paints itself with user paint over a transparent back color. It has no child
	/// controls and keeps all its state in the fields below.
	/// </summary>
	[ToolboxBitmap(typeof(TransparentTrackBar), "TransparentTrackBar.bmp"), 
	DesignerCategoryAttribute("Code"),
	Designer(typeof(TransparentTrackBarDesigner))]
	public class TransparentTrackBar : System.Windows.Forms.Control
	{
		/// <summary>
		/// Chooses whether OnPaint clips the control to the capsule outline from
		/// GetRoundedCornersPath (Rounded) or draws it unclipped (Square).
		/// </summary>
		public enum CornerStyles
		{
			Rounded = 0,
			Square = 1
		}

		/// <summary>
		/// Which end of the bar stands for Maximum. Left mirrors the position-to-value mapping, so
		/// the leftmost tracker position gives Maximum.
		/// </summary>
		public enum MaximumSide
		{
			Left = 0,
			Right = 1
		}

		/// <summary>
		/// Signature shared by ValueChanged and ValueChangedKnob; handlers receive an empty
		/// EventArgs.
		/// </summary>
		public delegate void ValueChangedEventHandler(object sender, EventArgs e);
		#region Variables
		#region Duration Knob
		/// <summary>
		/// Knob width in pixels; the KnobWidth setter checks it against the tracker width when it
		/// is set.
		/// </summary>
		int m_nKnobWidth = 10;
		int m_nKnobMin = 0;
		int m_nKnobMax = 30;
		int m_nKnobValue = 20;
		Color m_colorKnob = Color.LightBlue;
		Color m_colorKnobDisabled = Color.Gray;
		/// <summary>
		/// Knob bounds from the last paint, rebuilt on every OnPaint and used by the mouse handlers
		/// for hit testing.
		/// </summary>
		Rectangle m_rectKnob = Rectangle.Empty;
		bool m_bLeftButtonDownOverKnob = false;
		/// <summary>
		/// Horizontal distance from the knob's left edge to the point where the drag began, so the
		/// knob keeps that grip offset while it is dragged.
		/// </summary>
		int m_nMouseStartPosKnob = -1;
		#endregion
		#region TrackBar
		/// <summary>
		/// Tracker width in pixels; the tracker spans the full control height.
		/// </summary>
		int m_nTrackSize = 100;
		MaximumSide m_MaxSide = MaximumSide.Right;
		CornerStyles m_CornerStyle = CornerStyles.Rounded;
		/// <summary>
		/// Tracker bounds. Empty means OnPaint must place the tracker from m_nTrackerValue;
		/// otherwise the tracker stays where the last drag or click left it.
		/// </summary>
		Rectangle m_rectTracker = Rectangle.Empty;
		Color m_colorBar = Color.Green;
		Color m_colorTracker = Color.LightGreen;
		Color m_colorTrackBorder = Color.White;
		Color m_colorBarDisabled = Color.Transparent;
		Color m_colorTrackerDisabled = Color.DarkGray;
		Color m_colorTrackBorderDisabled = Color.Gray;
		/// <summary>
		/// Alpha values, 0 to 255, applied to the bar and tracker colors when painting.
		/// </summary>
		int m_nBGTransparency = 30;
		int m_nTrackerTransparency = 30;
		int m_nTrackerValue = 0;
		int m_nBarMinimum = 0;
		int m_nBarMaximum = 100;
		/// <summary>
		/// Grip offset for tracker drags, used like m_nMouseStartPosKnob.
		/// </summary>
		int m_nMouseStartPos = -1;
		bool m_bLeftButtonDown = false;
		/// <summary>
		/// Pen width of the tracker's left and right edge lines.
		/// </summary>
		readonly int m_nTrackerBorderWidth	= 2;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Properties
		#region Duration Knob

		[CategoryAttribute("TransparentTrackBar - Duration Knob"), Description("Knob Width")]
		public int KnobWidth
		{
			set
			{
				// Widths of zero or less, or of the tracker width or more, throw; widths from half
				// the tracker width up are cut to half. With a tracker of 100, a width of 60
				// becomes 50 and a width of 100 throws.
				if ((value <= 0) || (value >= m_nTrackSize))
					throw new ArgumentException("value must be greater then zero and less than Track Size diveded by 2");
				if (value >= (m_nTrackSize / 2))
				{
					value = m_nTrackSize / 2;
				}
				m_rectKnob = Rectangle.Empty;
				m_nKnobWidth = value;
				Invalidate();
			}
			get
			{
				return m_nKnobWidth;
			}
		}

		[CategoryAttribute("TransparentTrackBar - Duration Knob"), Description("Knob Color")]
		public Color KnobColor
		{
			set
			{
				m_colorKnob = value;
				Invalidate();
			}
			get
			{
				return m_colorKnob;
			}
		}

		[CategoryAttribute("TransparentTrackBar - Duration Knob"), Description("Knob Color Disabled")]
		public Color KnobColorDisabled
		{
			set
			{
				m_colorKnobDisabled = value;
				Invalidate();
			}
			get
			{
				return m_colorKnobDisabled;
			}
		}

		[CategoryAttribute("TransparentTrackBar - Duration Knob"),RefreshProperties(RefreshProperties.All), Description("Knob Minimum Value")]
		public int KnobMinimum
		{
			set
			{
				// Keeps the knob minimum below the knob maximum, which OnPaint and the drag
				// mapping divide by. A knob value below the new minimum is raised to it.
				if (value >= m_nKnobMax)
				{
					throw new ArgumentException("'" + value + "' is not a valid value for 'Mimimum'.\n'Minimum' must be less than 'Maximum'.");
				}
				m_nKnobMin = value;
				if (m_nKnobValue < m_nKnobMin)
				{
					m_nKnobValue = value;
				}
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_nKnobMin;
			}
		}
		
		[RefreshProperties(RefreshProperties.All), CategoryAttribute("TransparentTrackBar - Duration Knob"), Description("Knob Maximum Value")]
		public int KnobMaximum
		{
			set
			{
				// Rejects a maximum at or below the minimum, and lowers the knob value first if it
				// exceeds the new maximum.
				if (value <= m_nKnobMin)
				{
					throw new ArgumentException("'" + value + "' is not a valid value for 'Maximum'.\n'Maximum' must be greater than 'Minimum'.");
				}
				if (m_nKnobValue > value)
				{
					m_nKnobValue = value;
				}
				m_nKnobMax = value;
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_nKnobMax;
			}
		}

		[CategoryAttribute("TransparentTrackBar - Duration Knob"),RefreshProperties(RefreshProperties.All), Description("Knob Current Value")]
		public int KnobValue
		{
			set
			{
				// Out-of-range values are clamped rather than rejected. No ValueChangedKnob is
				// raised here; that event comes from knob drags.
				if (m_nKnobValue != value)
				{
					if (value <= m_nKnobMin)
					{
						value = m_nKnobMin;
					}
					if (value >= m_nKnobMax)
					{
						value = m_nKnobMax;
					}
					m_nKnobValue = value;
					m_rectKnob = Rectangle.Empty;
					Invalidate();
				}
			}
			get
			{
				return m_nKnobValue;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Set Bar Background Transparency")]
		public int TransparencyBar
		{
			set
			{
				// The value becomes the alpha of the bar fill in PaintBackground; anything outside
				// 0 to 255 throws.
				if (value < 0 || value > 255)
					throw new ArgumentException("Value must be between 0 and 255");
				if (value > 255)
					value = 255;
				else if (value < 0)
					value = 0;
				m_nBGTransparency = value;
				Invalidate();
			}
			get
			{
				return m_nBGTransparency;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Set Bar Background Transparency")]
		public int TransparencyTracker
		{
			set
			{
				// Alpha for the tracker fill. At 255, with the control enabled, PaintTracker
				// switches to its opaque two-tone style.
				if (value < 0 || value > 255)
					throw new ArgumentException("Value must be between 0 and 255");
				if (value > 255)
					value = 255;
				else if (value < 0)
					value = 0;
				m_nTrackerTransparency = value;
				Invalidate();
			}
			get
			{
				return m_nTrackerTransparency;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Set Trackbar size")]
		public int TrackerSize
		{
			set
			{
				if (value <= 0)
					throw new ArgumentException("value must be greater then zero");
				// Sizes above half the client width are cut down; at the default width of 350, the
				// tracker can be at most 175 pixels. Both cached rectangles are cleared so the
				// next paint places them for the new size.
				if (value > (ClientRectangle.Width / 2))
				{
					value = ClientRectangle.Width / 2;
				}
				m_nTrackSize = value;
				m_rectTracker = Rectangle.Empty;
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_nTrackSize;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), RefreshProperties(RefreshProperties.All), Description("Set Minimum value of the Track Bar")]
		public int Minimum
		{
			set
			{
				// Keeps Minimum below Maximum, since OnPaint divides by their difference. A
				// tracker value below the new minimum is raised to it.
				if (value >= m_nBarMaximum)
				{
					throw new ArgumentException("'" + value + "' is not a valid value for 'Mimimum'.\n'Minimum' must be less than 'Maximum'.");
				}
				m_nBarMinimum = value;
				if (m_nTrackerValue < m_nBarMinimum)
				{
					m_nTrackerValue = value;
				}
				m_rectTracker = Rectangle.Empty;
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_nBarMinimum;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), RefreshProperties(RefreshProperties.All), Description("Set Maximum value of the Track bar")]
		public int Maximum
		{
			set
			{
				if (value <= m_nBarMinimum)
				{
					throw new ArgumentException("'" + value + "' is not a valid value for 'Maximum'.\n'Maximum' must be greater than 'Minimum'.");
				}
				// A tracker value above the new maximum is lowered to it before the limit changes.
				if (m_nTrackerValue > value)
				{
					m_nTrackerValue = value;
				}
				m_nBarMaximum = value;
				m_rectTracker = Rectangle.Empty;
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_nBarMaximum;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Select the side of the control to represent the maximum range value")]
		public MaximumSide MaximumValueSide
		{
			set
			{
				// Clearing the tracker rectangle makes the next paint place the tracker by the
				// mirrored or unmirrored mapping.
				m_MaxSide = value;
				m_rectTracker = Rectangle.Empty;
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_MaxSide;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Bar color")]
		public Color BarColor
		{
			set
			{
				m_colorBar = value;
				Invalidate();
			}
			get
			{
				return m_colorBar;
			}
		}
		
		[CategoryAttribute("TransparentTrackBar"), Description("Bar color when Disabled")]
		public Color BarColorDisabled
		{
			set
			{
				m_colorBarDisabled = value;
				Invalidate();
			}
			get
			{
				return m_colorBarDisabled;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Tracker border color when Disabled")]
		public Color TrackerBorderColorDisabled
		{
			set
			{
				m_colorTrackBorderDisabled = value;
				Invalidate();
			}
			get
			{
				return m_colorTrackBorderDisabled;
			}
		}
		
		[CategoryAttribute("TransparentTrackBar"), Description("Tracker color")]
		public Color TrackerColorDisabled
		{
			set
			{
				m_colorTrackerDisabled = value;
				Invalidate();
			}
			get
			{
				return m_colorTrackerDisabled;
			}
		}

		[RefreshProperties(RefreshProperties.All), CategoryAttribute("TransparentTrackBar"), Description("Set the shape of the control's corners")]
		public CornerStyles ControlCornerStyle
		{
			set
			{
				m_CornerStyle = value;
				m_rectTracker = Rectangle.Empty;
				m_rectKnob = Rectangle.Empty;
				Invalidate();
			}
			get
			{
				return m_CornerStyle;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Tracker border color")]
		public Color TrackerBorderColor
		{
			set
			{
				m_colorTrackBorder = value;
				Invalidate();
			}
			get
			{
				return m_colorTrackBorder;
			}
		}

		[CategoryAttribute("TransparentTrackBar"), Description("Tracker color")]
		public Color TrackerColor
		{
			set
			{
				m_colorTracker = value;
				Invalidate();
			}
			get
			{
				return m_colorTracker;
			}
		}
		
		[CategoryAttribute("TransparentTrackBar"), Description("Set or get the Tracker position")]
		public int Value
		{
			set
			{
				// The value is clamped into Minimum to Maximum, and the tracker is re-placed on
				// the next paint. Unlike mouse input, setting the value raises no ValueChanged.
				if (m_nTrackerValue != value)
				{
					if (value <= m_nBarMinimum)
					{
						value = m_nBarMinimum;
					}
					if (value >= m_nBarMaximum)
					{
						value = m_nBarMaximum;
					}
					m_nTrackerValue = value;
					m_rectTracker = Rectangle.Empty;
					m_rectKnob = Rectangle.Empty;
					Invalidate();
				}
			}
			get
			{
				return m_nTrackerValue;
			}
		}
		#endregion
		#endregion

		#region Events

		/// <SUMMARY>
		/// ValueChanged.
		/// <PARAM name="sender">Object that send the event</PARAM>
		/// <PARAM name="e">Arguments of the event</PARAM>
		/// </SUMMARY>
		[CategoryAttribute("Action"), Description("Event fires when the Value property changes")]
		public event ValueChangedEventHandler ValueChanged;

		/// <summary>
		/// Raises ValueChanged. An exception thrown by a handler is caught and shown in a message
		/// box instead of reaching the mouse handler.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			try
			{
				if (ValueChanged != null)
				{
					ValueChanged(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("OnValueChanged Exception: " + ex.Message);
			}
		}

		[CategoryAttribute("Action"), Description("Event fires when the Knob Value property changes")]
		public event ValueChangedEventHandler ValueChangedKnob;

		/// <summary>
		/// Same as OnValueChanged, for the knob event.
		/// </summary>
		protected virtual void OnValueChangedKnob()
		{
			try
			{
				if (ValueChangedKnob != null)
				{
					ValueChangedKnob(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("OnValueChangedKnob Exception: " + ex.Message);
			}
		}

		#endregion

		#region Mouse functions

		/// <summary>
		/// A left press on the knob or the tracker starts a drag by recording the grip offset and
		/// capturing the mouse. The knob is tested first because it lies inside the tracker, and a
		/// press elsewhere jumps the tracker.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}
			Point point = new Point(e.X, e.Y);
			if (m_rectKnob.Contains(point))
			{
				if (!m_bLeftButtonDownOverKnob)
				{
					m_bLeftButtonDownOverKnob = true;
					m_nMouseStartPosKnob = point.X - m_rectKnob.X;
					Capture = true;
				}
			}
			else if (m_rectTracker.Contains(point))
			{
				if (!m_bLeftButtonDown)
				{
					m_bLeftButtonDown = true;
					m_nMouseStartPos = point.X - m_rectTracker.X;
					Capture = true;
				}
			}
			else
			{
				// A click outside the tracker moves it so its center lands on the click, but no
				// closer than one pixel to either edge.
				int nOriginalValue = m_nTrackerValue;
				int nMove = 0;
				// Example with width 350 and tracker 100: a click at x 330 would push the right
				// edge past 349, so nMove sets Right to 349 and X to 249.
				if (m_rectTracker.Right + (point.X - m_rectTracker.X - (m_rectTracker.Width / 2)) >= Width)
				{
					nMove = Width - m_rectTracker.Right -1;
				}
				else if (m_rectTracker.Left + (point.X - m_rectTracker.X - (m_rectTracker.Width / 2)) <= 0)
				{
					nMove = 1 - m_rectTracker.Left;
				}
				else//--------------------------------we are in the middle of the track---------------------------
				{
					nMove = point.X - m_rectTracker.X - (m_rectTracker.Width / 2);
				}
				m_rectTracker.Offset(nMove, 0);
				// Maps the tracker's left edge, which runs from 1 to Width-TrackSize-1, onto 0 to
				// the range. With width 350, tracker 100 and range 0 to 100, the divisor is 248,
				// so X 249 gives 100 and X 125 gives 50.
				m_nTrackerValue = ((m_rectTracker.X - 1) * (m_nBarMaximum - m_nBarMinimum)) / (Width - m_nTrackSize - 2);
				if (m_MaxSide == MaximumSide.Left)
				{
					// With the maximum on the left, the offset is mirrored: in a range of 100, an
					// offset of 100 becomes 0 and 30 becomes 70.
					m_nTrackerValue = -(m_nTrackerValue - (m_nBarMaximum - m_nBarMinimum));
				}
				m_nTrackerValue += m_nBarMinimum;
				Invalidate();
				if (nOriginalValue != m_nTrackerValue)
				{
					OnValueChanged();
				}
			}
			// Any left click gives the control focus.
			Focus();
		}
				
		/// <summary>
		/// While a tracker or knob drag is active, moves that element to follow the pointer minus
		/// its grip offset and re-derives its value; otherwise it only sets the hover cursor.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			Point point = new Point(e.X, e.Y);
			if (m_bLeftButtonDown)
			{
				int nOriginalValue = m_nTrackerValue;
				int nMove = 0;
				try 
				{
					// Same edge clamping as the click path, but the tracker keeps the grip offset
					// instead of centering on the pointer.
					if (m_rectTracker.Right + (point.X - m_rectTracker.X - m_nMouseStartPos) >= Width)
					{
						nMove = Width - m_rectTracker.Right - 1;
					}
					else if (m_rectTracker.Left + (point.X - m_rectTracker.X - m_nMouseStartPos) <= 0)
					{
						nMove = 1 - m_rectTracker.Left;
					}
					else//--------------------------------we are in the middle of the track---------------------------
					{
						nMove = point.X - m_rectTracker.X - m_nMouseStartPos;
					}
					m_rectTracker.Offset(nMove, 0);
					// Uses the same mapping as the click path. If Width-TrackSize-2 is zero, this
					// throws divide-by-zero. The catch then keeps the original value, to which
					// finally adds the minimum back.
					m_nTrackerValue = ((m_rectTracker.X - 1) * (m_nBarMaximum - m_nBarMinimum)) / (Width - m_nTrackSize - 2);
					if (m_MaxSide == MaximumSide.Left)
					{
						m_nTrackerValue = -(m_nTrackerValue - (m_nBarMaximum - m_nBarMinimum));
					}
				}
				catch (Exception)
				{
					m_nTrackerValue = nOriginalValue - m_nBarMinimum;
				}
				finally
				{
					m_nTrackerValue += m_nBarMinimum;
					Invalidate();
					if (nOriginalValue != m_nTrackerValue)
					{
						OnValueChanged();
					}
				}
			}
			else if (m_bLeftButtonDownOverKnob)
			{
				// The knob's new left edge, clamped so the knob stays within the tracker.
				int nNewLeft = point.X - m_nMouseStartPosKnob;
				int nOriginalValue = m_nKnobValue;
				try
				{
					if (nNewLeft + m_rectKnob.Width > m_rectTracker.Right)
					{
						nNewLeft = m_rectTracker.Right - m_nKnobWidth;
					}
					else if (nNewLeft < m_rectTracker.Left)
					{
						nNewLeft = m_rectTracker.Left;
					}
					
					// The pixel range of the knob's left edge inside the tracker, and its value
					// range; the conversion truncates. With tracker width 100, knob width 10 and
					// range 0 to 30, an offset of 45 pixels gives 45 * 30 / 90 = 15.
					int nNRange = m_rectTracker.Width - m_nKnobWidth;
					int nVRange = m_nKnobMax - m_nKnobMin;
					// A knob as wide as the tracker has no room to move, so the value is then left
					// unchanged.
					if (nNRange > 0)
					{
						m_nKnobValue = m_nKnobMin + (int)((nNewLeft - m_rectTracker.Left) * ((float)nVRange / (float)nNRange));
					}
				}
				catch(Exception)
				{
				}
				finally
				{
					// The knob rectangle is not moved here. The repaint places it from the new
					// value, so it snaps to the position that value maps to.
					if (nOriginalValue != m_nKnobValue)
					{
						Invalidate();
						OnValueChangedKnob();
					}
				}
			}
			else//------------------------------Knob and Track not clicked, just moves mouse-------------------
			{
				// The hover cursor shows what a press would do: VSplit over the knob, NoMoveHoriz
				// over the tracker, and Hand over the rest of the bar.
				if (m_rectKnob.Contains(point))
				{
					Cursor = Cursors.VSplit;
				}
				else if (m_rectTracker.Contains(point))
				{
					Cursor = Cursors.NoMoveHoriz;
				}				
				else 
				{
					Cursor = Cursors.Hand;
				}
			}
		}

		/// <summary>
		/// Ends any drag and releases capture; the cursor returns to the hand used outside the
		/// tracker and knob.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			m_bLeftButtonDown = false;
			m_bLeftButtonDownOverKnob = false;
			Capture = false;
			Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Leaving the control ends any drag but leaves Capture as it was.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			m_bLeftButtonDown = false;
			m_bLeftButtonDownOverKnob = false;
		}
		#endregion
		#region Constructor / destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public TransparentTrackBar()
		{
			// Default size of 350 by 20.
			base.Size = new System.Drawing.Size(350, 20);			
			try
			{
				// User painting with double buffering. SupportsTransparentBackColor must be set
				// before the BackColor assignment below, because Windows Forms rejects a
				// transparent back color otherwise; ResizeRedraw repaints the whole control on
				// resize.
				SetStyle( ControlStyles.AllPaintingInWmPaint, true);				
				SetStyle( ControlStyles.UserPaint, true);				
				SetStyle( ControlStyles.DoubleBuffer, true);
				SetStyle( ControlStyles.SupportsTransparentBackColor, true);
				ResizeRedraw = true;
			}
			catch {;}	
			Cursor = Cursors.Hand;
			BackColor = Color.Transparent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, if one exists, before the base control.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Clears both cached rectangles so the next paint recomputes positions for the new width
		/// from the current values.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{			
			m_rectTracker = Rectangle.Empty;
			m_rectKnob = Rectangle.Empty;
			base.OnSizeChanged(e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The tracker is placed from its value only when its rectangle was cleared; after a
			// drag or click it is kept where the mouse left it.
			if (m_rectTracker.IsEmpty)
			{
				// The inverse of the value mapping in OnMouseDown and OnMouseMove.
				int nOffset = (m_MaxSide == MaximumSide.Left) ? (m_nBarMaximum - m_nTrackerValue) : (m_nTrackerValue - m_nBarMinimum);
				// With width 350, tracker 100, range 0 to 100 and value 50: nLeft = 1 + 50 * 248 /
				// 100 = 125.
				int nLeft = 1 + (nOffset * (Width - m_nTrackSize - 2)) / (m_nBarMaximum - m_nBarMinimum);
				m_rectTracker = new Rectangle(nLeft, 0, m_nTrackSize, Height);
			}
			// The knob follows the tracker and the knob value, whichever of them moved.
			int nKnobLeft = m_rectTracker.Left + ((m_nKnobValue - m_nKnobMin) * (m_rectTracker.Width - m_nKnobWidth)) / (m_nKnobMax - m_nKnobMin);
			// With the tracker at 125, tracker width 100, knob 10, knob range 0 to 30 and value
			// 20: nKnobLeft = 125 + 20 * 90 / 30 = 185.
			m_rectKnob = new Rectangle(nKnobLeft, m_rectTracker.Top, m_nKnobWidth, m_rectTracker.Height);

			if (m_CornerStyle == CornerStyles.Rounded)
			{
				// Clips all three layers to the capsule outline; the clip is reset after drawing.
				g.SetClip(GetRoundedCornersPath(ClientRectangle));
			}
			// Layers are painted back to front: bar, tracker, then knob, using the disabled colors
			// when Enabled is false.
			PaintBackground(m_nBGTransparency, ClientRectangle, Enabled ? m_colorBar : m_colorBarDisabled, g);
			PaintTracker(m_nTrackerTransparency, m_rectTracker, Enabled ? m_colorTracker : m_colorTrackerDisabled,
				Enabled ? m_colorTrackBorder : m_colorTrackBorderDisabled, g);
			SolidBrush brushKnob = new SolidBrush(Enabled ? m_colorKnob : m_colorKnobDisabled);
			g.FillRectangle(brushKnob, m_rectKnob);
			brushKnob.Dispose();
			g.ResetClip();
			base.OnPaint(e);
		}

		/// <summary>
		/// Fills with the color's RGB and the given alpha, ignoring the color's own alpha. A color
		/// equal to Color.Transparent, the default disabled bar color, draws nothing.
		/// </summary>
		protected void PaintBackground(int nTransparency, Rectangle rectBG, Color colorBG, Graphics g)
		{
			if (colorBG == Color.Transparent)
			{
				return;
			}
			
			Color color = Color.FromArgb(nTransparency, colorBG.R, colorBG.G, colorBG.B);
			SolidBrush brush = new SolidBrush(color);
			g.FillRectangle(brush, rectBG);
			brush.Dispose();
		}
				
		/// <summary>
		/// Flat tracker style: a translucent fill plus border lines on the left and right edges
		/// only. When disabled, an alpha above 200 is lowered to 120 so the tracker still looks
		/// faded.
		/// </summary>
		protected void PaintTrackerVer1(int nTransparency, Rectangle rectTracker, Color colorTracker, Color colorTrackerBorder, Graphics g)
		{
			if (!Enabled && (nTransparency > 200))
			{
				nTransparency = 120;
			}
			if (colorTracker != Color.Transparent)
			{
				Color color = Color.FromArgb(nTransparency, colorTracker.R, colorTracker.G, colorTracker.B);
				SolidBrush brush = new SolidBrush(color);
				g.FillRectangle(brush, rectTracker);
				brush.Dispose();
			}
			if (colorTrackerBorder != Color.Transparent)
			{
				Pen pen = new Pen(colorTrackerBorder, m_nTrackerBorderWidth);
				g.DrawLine(pen, rectTracker.Left, rectTracker.Top, rectTracker.Left, rectTracker.Bottom);
				g.DrawLine(pen, rectTracker.Right, rectTracker.Top, rectTracker.Right, rectTracker.Bottom);
				pen.Dispose();
			}
		}
		
		/// <summary>
		/// Any translucent or disabled tracker gets the flat style. An enabled, fully opaque
		/// tracker gets a two-tone fill with a lighter top half, drawn with the color's alpha as
		/// given.
		/// </summary>
		protected void PaintTracker(int nTransparency, Rectangle rectTracker, Color colorTracker, Color colorTrackerBorder, Graphics g)
		{
			if ((nTransparency < 255) || !Enabled)
			{
				PaintTrackerVer1(nTransparency, rectTracker, colorTracker, colorTrackerBorder, g);
				return;
			}
			if (colorTracker != Color.Transparent)
			{
				SolidBrush brushLow = new SolidBrush(ControlPaint.Light(colorTracker));
				SolidBrush brushHigh = new SolidBrush(colorTracker);
				Rectangle rectHigh = rectTracker;
				Rectangle rectLow = rectTracker;
				// With height 20, the top band covers rows 0 to 10 and the bottom band starts at
				// row 10. The two overlap by one row, which the bottom fill paints last.
				rectHigh.Height = (rectTracker.Height / 2) + 1;
				rectLow.Y = rectHigh.Bottom-1;
				rectLow.Height = rectTracker.Bottom - rectLow.Y;
				g.FillRectangle(brushLow, rectHigh);
				g.FillRectangle(brushHigh, rectLow);
				brushLow.Dispose();
				brushHigh.Dispose();
			}
			if (colorTrackerBorder != Color.Transparent)
			{
				Pen pen = new Pen(colorTrackerBorder, m_nTrackerBorderWidth);
				g.DrawLine(pen, rectTracker.Left, rectTracker.Top, rectTracker.Left, rectTracker.Bottom);
				g.DrawLine(pen, rectTracker.Right, rectTracker.Top, rectTracker.Right, rectTracker.Bottom);
				pen.Dispose();
			}
		}
		
		/// <summary>
		/// Builds a capsule outline from two half-circle arcs at the ends, each as wide as the
		/// control is high, joined by lines along the top and bottom. For a 350 by 20 client area,
		/// the arc boxes are (0,1,19,18) and (330,1,19,18). The left arc sweeps from its bottom
		/// round to its top, and the right arc from its top round to its bottom.
		/// </summary>
		protected GraphicsPath GetRoundedCornersPath(Rectangle Rect)
		{
			GraphicsPath gPath = new GraphicsPath();
			try 
			{
				Rectangle rect1 = new Rectangle(Rect.X, Rect.Y + 1, Rect.Height - 1, Rect.Height - 2);
				Rectangle rect2 = new Rectangle(Rect.X + (Rect.Width - Rect.Height), Rect.Y + 1, Rect.Height - 1, Rect.Height - 2);
				gPath.AddArc(rect1, 90, 180);
				gPath.AddLine(rect1.X + rect1.Width / 2 + 2, rect1.Top + 1, rect2.X + rect2.Width / 2 - 1, rect2.Top + 1);
				gPath.AddArc(rect2, 270, 180);
				gPath.AddLine(rect2.X + rect2.Width / 2, rect2.Bottom, rect1.X + rect1.Width / 2, rect1.Bottom);
				gPath.CloseFigure();
			} 
			catch (Exception ex) 
			{
				// Any failure is rethrown with the method name prefixed to its message.
				throw new Exception("GetRoundedCornersPath: " + ex.Message);
			}
			return gPath;
		}
	}
}
