/*
 * Holds the state the provider keeps per menu item and the per-paint snapshot DrawItem works from.
 * DrawItemInfo reads the DrawItemState flags once and copies the bounds, so DrawItem can shrink
 * Rct without altering e.Bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxsaLin
{
	internal class MenuItemInfo
	{
		/// <summary>
		/// Tells SetMenuGlyph whether clearing the glyph may also drop the entry.
		/// </summary>
		public bool NewStyle=false;
		public Image Glyph=null;
		public MenuItemInfo (bool newstyle, Image glyph)
		{
			this.NewStyle=newstyle;
			this.Glyph=glyph;
		}
	}

	internal class DrawItemInfo
	{
		public Image Glyph=null;
		public bool HotLight=false;
		public bool Selected=false;
		public bool Disabled=false;
		public bool Checked=false;
		public Rectangle Rct;
		public MenuItem Item=null;
		public DrawItemInfo(object sender, DrawItemEventArgs e, Image glyph)
		{
			this.Item=(MenuItem)sender;
			this.Glyph=glyph;
			// Each flag is tested on its own, so several can be set at once, such as Selected and
			// HotLight.
			Disabled= ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled);
			Selected= ((e.State & DrawItemState.Selected) == DrawItemState.Selected);
			Checked = ((e.State & DrawItemState.Checked) == DrawItemState.Checked);
			HotLight= ((e.State & DrawItemState.HotLight) == DrawItemState.HotLight);
			this.Rct=e.Bounds;
		}

		public bool IsTopItem {
			get {
				// True when the item sits directly on the menu bar.
				return (Item.Parent==Item.Parent.GetMainMenu());
			}
		}

		public MainMenu MainMenu {
			get {
				return Item.Parent.GetMainMenu();
			}
		}

	}
}
