/*
 * Two designers trim the design-time property grid: both hide RightToLeft and Text, and the
 * picture-button designer also hides BackgroundImage.
 */
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.Design;

namespace IxsaLin
{
	internal class UpDownPicButtonControlControlDesigner : System.Windows.Forms.Design.ControlDesigner 
	{
		protected override void PreFilterProperties(IDictionary properties)
		{
			properties.Remove("RightToLeft");
			properties.Remove("Text");
			properties.Remove("BackgroundImage");
			// The base filter still runs on the trimmed list after the removals.
			base.PreFilterProperties(properties);
		}
	}

	internal class UpDownTextBoxControlDesigner : System.Windows.Forms.Design.ControlDesigner 
	{
		protected override void PreFilterProperties(IDictionary properties)
		{
			properties.Remove("RightToLeft");
			properties.Remove("Text");
			base.PreFilterProperties(properties);
		}
	}
}
