/*
 * A label-derived Windows Forms control that shows activity as a row of items, with one item
 * highlighted and the highlight stepping along at a fixed interval. A System.Timers.Timer, set up
 * in InitializeComponent, raises ticks on the control's thread; each tick advances the shared
 * current-item index and invalidates. OnPaint then lays the items out across the client width, and
 * DrawBox and DrawBoxBorder fill and outline each item in the active or inactive color. The
 * appearance setters check their values and invalidate, so changes show at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;

namespace IxsaLin
{
	[ToolboxBitmap(typeof(ProgressAnimation), "ProgressAnimation.bmp")]
	[Designer(typeof(ProgressAnimationDesigner))]
	[DesignerCategory("Code")]

	public class ProgressAnimation :  Label
	{
		public enum ItemShapeEnum{Square, Rectangele, Circle, Ellipse}

		private System.Timers.Timer m_Timer;
		private int m_NumberOfItems = 5;
		private int m_Gap = 2;
		private int m_ItemBorderWidth = 2;
		private Color m_ItemBorder = Color.Black;
		private Color m_ItemActive = Color.Red;
		private Color m_ItemInActive = Color.Gray;
		private ItemShapeEnum m_ItemShape = ItemShapeEnum.Square;
		/// <summary>
		/// One-based index of the highlighted item. The tick handler keeps it between 1 and
		/// m_NumberOfItems. If NumberOfItems is lowered below it, no item is highlighted until the
		/// next tick wraps it back to 1.
		/// </summary>
		private int m_CurrentItemID = 1;

		private System.ComponentModel.Container components = null;

		#region Constructor
		public ProgressAnimation()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// eliminate flickering		
			try
			{
				// Double buffering, with all painting done in OnPaint, avoids flicker.
				// SupportsTransparentBackColor must be on before BackColor is set to Transparent
				// below, because Windows Forms rejects a transparent back color otherwise.
				this.SetStyle(ControlStyles.DoubleBuffer , true);
				this.SetStyle(ControlStyles.AllPaintingInWmPaint , true);
				this.SetStyle(ControlStyles.UserPaint , true);
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				this.ResizeRedraw = true;
			}
			catch{}

			this.BackColor = Color.Transparent;			
		}
		#endregion
	
		#region AnimationSpeed	
		[DescriptionAttribute("Gets or sets the animation speed in milliseconds. Higher the number, slower the speed."),Category("Appearance")]
		public double AnimationSpeed
		{
			get {return m_Timer.Interval;}
			set
			{
				// Zero or negative values are ignored, not thrown, so the interval keeps its
				// previous value (700 ms by default).
				if (value > 0)
					m_Timer.Interval = value;
			}
		}
		#endregion

		#region NumberOfItems	    
		[DescriptionAttribute("Number Of Items"), Category("Appearance")]
		public int NumberOfItems
		{
			get { return m_NumberOfItems;}
			set 
			{
				// At least two items are needed. OnPaint also returns early below two.
				if (value < 2) throw(new ArgumentException("Number of Items must be greater than 1!"));
				m_NumberOfItems = value;
				Invalidate();
			}
		}
		#endregion
		
		#region Gap
		[DescriptionAttribute("Gap between Items"), Category("Appearance")]
		public int Gap
		{
			get { return m_Gap;}
			set 
			{
				if (value < 0) throw(new ArgumentException("Gap must be greater or equal 0!"));
				m_Gap = value;
				Invalidate();
			}
		}	
		#endregion

		#region ItemBorderWidth
		[DescriptionAttribute("Item Border Width"), Category("Appearance")]
		public int ItemBorderWidth
		{
			get { return m_ItemBorderWidth;}
			set 
			{
				if (value < 0) throw(new ArgumentException("Item Border Width must be greater or equal 0!"));
				m_ItemBorderWidth = value;
				Invalidate();
			}
		}	
		#endregion

		#region ItemShape
		[DescriptionAttribute("Select the shape of the Items"), Category("Appearance")]
		public ItemShapeEnum ItemShape
		{
			get {return m_ItemShape;}
			set
			{
				m_ItemShape = value;
				Invalidate();
			}
		}
		#endregion

		#region ItemBorderColor
		[DescriptionAttribute("Item Border Color"), Category("Appearance")]
		public Color ItemBorderColor
		{
			get {return m_ItemBorder;}
			set 
			{
				m_ItemBorder = value;
				Invalidate();
			}
		}
		#endregion

		#region ItemActive
		[DescriptionAttribute("Item Active Color"), Category("Appearance")]
		public Color ItemActive
		{
			get {return m_ItemActive;}
			set 
			{
				m_ItemActive = value;
				Invalidate();
			}
		}
		#endregion

		#region ItemInactive
		[DescriptionAttribute("Item Inactive Color"), Category("Appearance")]
		public Color ItemInactiveColor		
		{
			get {return m_ItemInActive;}
			set 
			{
				m_ItemInActive = value;
				Invalidate();
			}
		}
		#endregion

		#region Methods

		#region AnimationRunning
		public bool AnimationRunning
		{
			// True while the timer is running, between StartAnimation and StopAnimation.
			get {return m_Timer.Enabled;}
		}
		#endregion

		#region StartAnimation
		public void StartAnimation()
		{			
			// Repeat calls do nothing. Invalidate repaints so the current highlight shows straight
			// away.
			if (m_Timer.Enabled) return;
			m_Timer.Start();
			Invalidate();
		}
		#endregion

		#region StopAnimation
		public void StopAnimation()
		{			
			if (! m_Timer.Enabled) return;
			m_Timer.Stop();
			Invalidate();
		}
		#endregion

		#region ResetAnimation
		public void ResetAnimation()
		{						
			// The timer keeps its state, so if it is running the next tick moves the highlight to
			// item 2.
			m_CurrentItemID = 1;						
			Invalidate();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The timer is not held in components, so it must be disposed here on its own.
				m_Timer.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// SynchronizingObject set to the control makes Elapsed run on the control's UI thread
		/// through its Invoke. This lets the tick handler change fields and call Invalidate without
		/// touching the control from a worker thread.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_Timer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.m_Timer)).BeginInit();
			// 
			// m_Timer
			// 
			this.m_Timer.Interval = 700;
			this.m_Timer.SynchronizingObject = this;
			this.m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(this.m_Timer_Tick);
			((System.ComponentModel.ISupportInitialize)(this.m_Timer)).EndInit();

		}
		#endregion

		#region OnPaint
		// Paint the control.
		protected override void OnPaint(PaintEventArgs e)
		{			
			if (m_NumberOfItems < 2)
			{
				base.OnPaint(e);
				return;
			}
			
			Rectangle thisRect = this.ClientRectangle;
			Graphics g = e.Graphics;
						
			// need to find what width and height of each box
			int nWidthOfGaps = (m_NumberOfItems - 1) * m_Gap;
			// Integer division drops the remainder. For example, width 100, 5 items and gap 2 give
			// gaps of 8 and boxes (100 - 8) / 5 = 18 wide, which leaves 2 spare pixels on the
			// right.
			int nBoxWidth = (thisRect.Width - nWidthOfGaps) / m_NumberOfItems;			
			int nBoxHeight = thisRect.Height - 1;

			// One or more boxes dont fit into the client rectangle?
			if ((nBoxWidth <= 0) || (nBoxWidth <= m_ItemBorderWidth))					
			{
				// When the items cannot fit, only the base label paint runs. For example, width
				// 10, 5 items and gap 2 give (10 - 8) / 5 = 0. The same happens when a box is no
				// wider than its border.
				base.OnPaint(e);
				return;
			}

			// make shape square with length of small side
			if (m_ItemShape == ItemShapeEnum.Circle || m_ItemShape == ItemShapeEnum.Square)
			{
				// Square and Circle use the smaller side for both dimensions, so 18x29 becomes
				// 18x18. The items stay packed from the left and are not spread over the width.
				nBoxHeight = Math.Min(nBoxWidth, nBoxHeight); 
				nBoxWidth = nBoxHeight;
			}

			// Clear the screen
			InvokePaintBackground(this, new PaintEventArgs(e.Graphics, ClientRectangle));
		
			// Now, draw all the boxes, 1 at a time			
			int nBoxX = 0; // always start at 0
			// Every item is top-aligned at Y 0.
			int nBoxY = 0;			
			for (int i = 1; (i <= m_NumberOfItems); i++)
			{
				DrawBox(g, i, nBoxX, nBoxY, nBoxWidth, nBoxHeight);

				// move X to the next box position
				nBoxX = nBoxX + nBoxWidth + m_Gap;
			}			
		}

		// Does the actual drawing of the box
		protected void DrawBox(Graphics g, int nBoxID, int nPosX, int nPosY, int nBoxWidth, int nBoxHeight)
		{			
			// Calculate the background color of the box...
			Color BoxColor = ((nBoxID == m_CurrentItemID) ? m_ItemActive : m_ItemInActive);
			// A transparent fill color skips the fill so the background shows through, while the
			// border may still be drawn.
			if (BoxColor != Color.Transparent)
			{
				SolidBrush Brush = new SolidBrush(BoxColor);
				// Fill the whole box (no border)
				if ((m_ItemShape == ItemShapeEnum.Square) || (m_ItemShape == ItemShapeEnum.Rectangele))
					g.FillRectangle(Brush, nPosX, nPosY, nBoxWidth, nBoxHeight);
				else if ((m_ItemShape == ItemShapeEnum.Circle) || (m_ItemShape == ItemShapeEnum.Ellipse))
					g.FillEllipse(Brush, nPosX, nPosY, nBoxWidth, nBoxHeight);
				Brush.Dispose();
			}

			// Only paint borders if enabled			
			if ((m_ItemBorder != Color.Transparent) && (m_ItemBorderWidth > 0))
			{
				DrawBoxBorder(g, nBoxID, nPosX, nPosY, nBoxWidth, nBoxHeight, m_ItemBorder);
			}
		}
					
		protected void DrawBoxBorder(Graphics g, int nBoxID, int nPosX, int nPosY, int nBoxWidth, int nBoxHeight, Color color)
		{			
			using (Pen BorderPen = new Pen(color, this.m_ItemBorderWidth))
			{				
				// Inset alignment keeps the whole stroke inside the item bounds, so a thick border
				// does not spill into the gap or a neighbouring item.
				BorderPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;				
				if ((m_ItemShape == ItemShapeEnum.Square) || (m_ItemShape == ItemShapeEnum.Rectangele))
					g.DrawRectangle(BorderPen, nPosX, nPosY, nBoxWidth, nBoxHeight);
				else if ((m_ItemShape == ItemShapeEnum.Circle) || (m_ItemShape == ItemShapeEnum.Ellipse))
					g.DrawEllipse(BorderPen, nPosX, nPosY, nBoxWidth, nBoxHeight);
			}
		}
		#endregion
		#region Timer Event
		// *private* member to handle the Boxes position
		private void m_Timer_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{		
			// With 5 items the highlight runs 1, 2, 3, 4, 5, 1 and so on. The comparison also
			// resets any index left above a reduced count.
			m_CurrentItemID++;
			if (m_CurrentItemID > m_NumberOfItems)
				m_CurrentItemID = 1;
			
			Invalidate();
		}
		#endregion

		#endregion
		
	}
}
