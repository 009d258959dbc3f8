using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.Design;

namespace IxsaLin
{
	internal class PictureButtonComboControlDesigner : System.Windows.Forms.Design.ControlDesigner 
	{
		/// <summary>
		/// Hides RightToLeft and DropDownStyle from the designer property grid.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties)
		{
			properties.Remove("RightToLeft");
			properties.Remove("DropDownStyle");
		}
	}
}
