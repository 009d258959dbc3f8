/*
 * Removes text, style, auto-complete and other properties from what the designer shows for
 * PictureButtonCombo before the base designer filters the rest.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace IxsaLin
{
	/// <summary>
	/// The listed names disappear only from the design-time property set. Code can still read and
	/// write them.
	/// </summary>
	public class PictureButtonComboControlDesigner : ControlDesigner
	{
		protected override void PreFilterProperties(IDictionary properties)
		{
			properties.Remove("BackColorDisabled");
			properties.Remove("ForeColorDisabled");
			properties.Remove("Text");
			properties.Remove("FlatStyle");
			properties.Remove("DrawMode");
			properties.Remove("AutoCompleteCustomSource");
			properties.Remove("AutoCompleteMode");
			properties.Remove("AutoCompleteSource");
			properties.Remove("RightToLeft");
			properties.Remove("DropDownStyle");

			base.PreFilterProperties(properties);
		}
	}

}
