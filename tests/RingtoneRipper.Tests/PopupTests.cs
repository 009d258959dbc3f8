/*
 * Tests the popup that Change Theme shows, using three blank 20 by 10 images in a two-by-two grid.
 * Each cell is the image size plus twice the horizontal and vertical padding, so a click position
 * maps to a cell index. A click raises ItemClick with that index, or nothing for an empty cell;
 * either way the popup hides.
 */
using System.Drawing;
using System.Windows.Forms;
using IxsaLin;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// The Change Theme popup: one cell a skin logo, two columns.
	/// </summary>
	public class PopupTests
	{
		static RRImageListPopup NewPopup(out System.Collections.Generic.List<int> clicks)
		{
			ImageList images = new ImageList();
			images.ImageSize = new Size(20, 10);
			for (int i = 0; i < 3; i++)
				images.Images.Add(new Bitmap(20, 10));
			RRImageListPopup popup = new RRImageListPopup();
			// Drag and drop is turned off, so a click is taken only as a choice.
			popup.EnableDragDrop = false;
			// Cells are 20 + 2 * 16 wide and 10 + 2 * 14 high; the fourth cell is empty.
			popup.Init(images, 16, 14, 2, 2);
			System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
			popup.ItemClick += delegate(object sender, RRImageListPopupEventArgs e) { list.Add(e.SelectedItem); };
			clicks = list;
			popup.Show(10, 10);
			return popup;
		}

		[Fact]
		public void ClickingACellRaisesItsIndexAndCloses()
		{
			System.Collections.Generic.List<int> clicks;
			RRImageListPopup popup = NewPopup(out clicks);
			Assert.Equal(new Size(2 * 52 + 1, 2 * 38 + 1), popup.ClientSize);
			// x = 60 is in the second column and y = 5 in the first row, giving index 1.
			Ui.Click(popup, 60, 5);
			Assert.Equal(new[] { 1 }, clicks.ToArray());
			Assert.False(popup.Visible);
			popup.Show(10, 10);
			// x = 5 and y = 45 are in the first column of the second row, giving index 2.
			Ui.Click(popup, 5, 45);
			Assert.Equal(new[] { 1, 2 }, clicks.ToArray());
			popup.Dispose();
		}

		[Fact]
		public void EmptyCellAndEscapeCloseWithoutAChoice()
		{
			System.Collections.Generic.List<int> clicks;
			RRImageListPopup popup = NewPopup(out clicks);
			// The fourth cell has no image, so the popup closes and no index is raised.
			Ui.Click(popup, 60, 45);
			Assert.False(popup.Visible);
			popup.Show(10, 10);
			Ui.Call(popup, "OnKeyDown", new KeyEventArgs(Keys.Escape));
			Assert.False(popup.Visible);
			Assert.Empty(clicks);
			popup.Dispose();
		}
	}
}
