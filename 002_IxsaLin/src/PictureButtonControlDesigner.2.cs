using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.Design;

namespace IxsaLin
{
	internal class PictureButtonControlDesigner : System.Windows.Forms.Design.ControlDesigner {
		/// <summary>
		/// Hides the image and layout properties from the property grid; Remove ignores a name the
		/// dictionary lacks.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties) {
			properties.Remove("BackgroundImage");
			properties.Remove("FlatStyle");
			properties.Remove("Image");
			properties.Remove("ImageIndex");
			properties.Remove("ImageList");
			properties.Remove("RightToLeft");
			properties.Remove("TextAlign");

		}
	}
}
