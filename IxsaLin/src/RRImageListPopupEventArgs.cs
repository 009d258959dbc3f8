/*
 * Event data carrying one selected-item index, set by the constructor.
 */
using System;
using System.Windows.Forms;

namespace IxsaLin
{
	public class RRImageListPopupEventArgs : System.EventArgs
	{
		public int SelectedItem;

		public RRImageListPopupEventArgs(int selectedItem)
		{
			SelectedItem = selectedItem;
		}
	}
}
