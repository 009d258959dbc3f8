/*
 * Removes the inherited text, image, layout and style properties from what the designer shows for
 * PictureButton, so only the class's own image and color properties remain to set.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace IxsaLin
{
	/// <summary>
	/// The inherited image properties are removed here because PictureButton paints only its own
	/// per-state images.
	/// </summary>
	public class PictureButtonControlDesigner : ControlDesigner
	{
		protected override void PreFilterProperties(IDictionary properties)
		{
			properties.Remove("BackColorDisabled");
			properties.Remove("ForeColorDisabled");
			properties.Remove("Text");
			properties.Remove("AutoSize");
			properties.Remove("FlatStyle");
			properties.Remove("BackgroundImage");
			properties.Remove("Image");
			properties.Remove("ImageIndex");
			properties.Remove("ImageList");
			properties.Remove("RightToLeft");
			properties.Remove("TextAlign");
			base.PreFilterProperties(properties);
		}
	}

}
