/*
 * An empty designer that adds nothing to ControlDesigner's default behaviour.
 */
using System.Windows.Forms.Design;

namespace IxsaLin
{
	internal class ProgressAnimationDesigner : System.Windows.Forms.Design.ControlDesigner 
	{
	}
}
