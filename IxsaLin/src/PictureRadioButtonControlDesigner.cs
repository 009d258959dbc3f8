/*
 * Hides inherited properties such as text, font, colours and image settings from the design-time
 * property grid, since the picture radio button paints only its own image or radio mark.
 */
using System.Collections;
using System.Windows.Forms.Design;

namespace IxsaLin
{
	internal class PictureRadioButtonControlDesigner : System.Windows.Forms.Design.ControlDesigner 
	{
		/// <summary>
		/// Removing a name that is not in the dictionary does nothing.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties)
		{
			properties.Remove("BackgroundImage");
			properties.Remove("CheckAlign");
			properties.Remove("FlatStyle");
			properties.Remove("Font");
			properties.Remove("BackColor");
			properties.Remove("ForeColor");
			properties.Remove("Image");
			properties.Remove("RightToLeft");
			properties.Remove("TextAlign");
			properties.Remove("Text");
			properties.Remove("ImageIndex");
			properties.Remove("ImageList");
		}
	}
}
