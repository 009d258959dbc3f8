using System.Windows.Forms.Design;

namespace IxsaLin
{
	internal class DalveMexDesigner : System.Windows.Forms.Design.ControlDesigner 
	{
	}
}
