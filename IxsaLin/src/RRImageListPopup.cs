/*
 * Init stores the image list, padding and grid and sizes the window to them, so it must come
 * before Show(x, y), which places the popup, clears the highlight and activates it. Painting,
 * hover tracking and clicks all map points to cells through CellSize and CellAt, and share
 * m_nOverItem as the highlighted cell. The popup hides rather than closes on Escape, a left click
 * or losing activation, so the same instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaLin
{
	/// <summary>
	/// Borderless popup that shows the images of an ImageList in a grid of columns x rows cells; a
	/// click on a cell that holds an image closes it and raises ItemClick with the cell's index,
	/// counted row by row.
	/// </summary>
	[DesignerCategory("Code")]
	public class RRImageListPopup : Form
	{
		/// <summary>
		/// Null until Init; without a list, cells are only padding and no cell can be chosen.
		/// </summary>
		private ImageList m_ImageList = null;
		/// <summary>
		/// Padding on each side of an image, so a cell is the image size plus twice this.
		/// </summary>
		private int m_nHSpace = 0;
		private int m_nVSpace = 0;
		/// <summary>
		/// Kept at least 1 by Init, which clamps zero or negative counts.
		/// </summary>
		private int m_nColumns = 1;
		private int m_nRows = 1;
		/// <summary>
		/// Highlighted cell index, or -1 for none.
		/// </summary>
		private int m_nOverItem = -1;
		private Color m_colorHLines = Color.Gray;
		private Color m_colorVLines = Color.Gray;
		private Color m_colorBorder = Color.Black;
		private Color m_colorBackground = Color.White;
		private Color m_colorBackgroundOver = Color.LightGray;
		private bool m_bEnableDragDrop = true;

		public event RRImageListPopupEventHandler ItemClick;

		public RRImageListPopup()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			// Lets OnKeyDown see Escape even while a child control has focus.
			this.KeyPreview = true;
			// Together these make OnPaint draw everything into a back buffer, so the repaint on
			// each hover change doesn't flicker.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		#region Properties
		public Color HLinesColor
		{
			get { return m_colorHLines; }
			set { m_colorHLines = value; Invalidate(); }
		}

		public Color VLinesColor
		{
			get { return m_colorVLines; }
			set { m_colorVLines = value; Invalidate(); }
		}

		public Color BorderColor
		{
			get { return m_colorBorder; }
			set { m_colorBorder = value; Invalidate(); }
		}

		public Color BackgroundColor
		{
			get { return m_colorBackground; }
			set { m_colorBackground = value; Invalidate(); }
		}

		public Color BackgroundOverColor
		{
			get { return m_colorBackgroundOver; }
			set { m_colorBackgroundOver = value; Invalidate(); }
		}

		public bool EnableDragDrop
		{
			get { return m_bEnableDragDrop; }
			// Drops are accepted only while this is true.
			set { m_bEnableDragDrop = value; this.AllowDrop = value; }
		}
		#endregion

		public void Init(ImageList imageList, int horizontalSpace, int verticalSpace, int columns, int rows)
		{
			m_ImageList = imageList;
			m_nHSpace = horizontalSpace;
			m_nVSpace = verticalSpace;
			m_nColumns = Math.Max(1, columns);
			m_nRows = Math.Max(1, rows);
			Size cell = CellSize;
			// The extra pixel fits the closing edge: 16x16 images, spacing 2 and 3 columns give
			// 20-pixel cells and a client width of 61.
			this.ClientSize = new Size(m_nColumns * cell.Width + 1, m_nRows * cell.Height + 1);
		}

		public void Show(int x, int y)
		{
			// Clears a highlight left over from the last time the popup was shown.
			m_nOverItem = -1;
			this.Location = new Point(x, y);
			Show();
			Activate();
		}

		private Size CellSize
		{
			get
			{
				Size img = (m_ImageList != null) ? m_ImageList.ImageSize : Size.Empty;
				return new Size(img.Width + 2 * m_nHSpace, img.Height + 2 * m_nVSpace);
			}
		}

		/// <summary>
		/// Index of the cell under the point, or -1 outside the grid.
		/// </summary>
		private int CellAt(int x, int y)
		{
			Size cell = CellSize;
			// Negative points are rejected first because integer division truncates toward zero,
			// so x = -5 would land in column 0; a zero-size cell would divide by zero.
			if (x < 0 || y < 0 || cell.Width <= 0 || cell.Height <= 0)
			{
				return -1;
			}
			int nCol = x / cell.Width;
			int nRow = y / cell.Height;
			if (nCol >= m_nColumns || nRow >= m_nRows)
			{
				return -1;
			}
			// Counted row by row: with 4 columns, row 1, column 2 is cell 6.
			return nRow * m_nColumns + nCol;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Size cell = CellSize;
			SolidBrush brushBG = new SolidBrush(m_colorBackground);
			SolidBrush brushOver = new SolidBrush(m_colorBackgroundOver);
			for (int i = 0; i < m_nColumns * m_nRows; i++)
			{
				Rectangle rectCell = new Rectangle((i % m_nColumns) * cell.Width, (i / m_nColumns) * cell.Height, cell.Width, cell.Height);
				g.FillRectangle((i == m_nOverItem) ? brushOver : brushBG, rectCell);
				// Cells past the last image are drawn as plain background.
				if (m_ImageList != null && i < m_ImageList.Images.Count)
				{
					g.DrawImage(m_ImageList.Images[i], rectCell.X + m_nHSpace, rectCell.Y + m_nVSpace, m_ImageList.ImageSize.Width, m_ImageList.ImageSize.Height);
				}
			}
			brushBG.Dispose();
			brushOver.Dispose();

			Pen penH = new Pen(m_colorHLines);
			Pen penV = new Pen(m_colorVLines);
			// Only the inner grid lines are drawn; the outer edge is left to the border.
			for (int nRow = 1; nRow < m_nRows; nRow++)
			{
				g.DrawLine(penH, 0, nRow * cell.Height, m_nColumns * cell.Width, nRow * cell.Height);
			}
			for (int nCol = 1; nCol < m_nColumns; nCol++)
			{
				g.DrawLine(penV, nCol * cell.Width, 0, nCol * cell.Width, m_nRows * cell.Height);
			}
			penH.Dispose();
			penV.Dispose();
			StaticHelpers.DrawBorder(g, ClientRectangle, m_colorBorder);
			base.OnPaint(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			int nItem = CellAt(e.X, e.Y);
			// Repaints only when the hovered cell changes, not on every move.
			if (nItem != m_nOverItem)
			{
				m_nOverItem = nItem;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_nOverItem = -1;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Raises MouseUp while the popup is still visible.
			base.OnMouseUp(e);
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}
			int nItem = CellAt(e.X, e.Y);
			// The popup is already hidden when ItemClick handlers run.
			Hide();
			// A cell with no image closes the popup without a choice.
			if (nItem >= 0 && m_ImageList != null && nItem < m_ImageList.Images.Count && ItemClick != null)
			{
				ItemClick(this, new RRImageListPopupEventArgs(nItem));
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Hide();
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			// Clicking anywhere outside the popup deactivates it, which hides it.
			Hide();
			base.OnDeactivate(e);
		}
	}
}
