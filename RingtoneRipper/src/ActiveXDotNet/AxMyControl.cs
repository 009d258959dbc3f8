/*
 * Declares an interface with a single read-write string property, UserText.
 */
using System.Windows.Forms;

namespace ActiveXDotNet
{
	public interface AxMyControl
	{
		string UserText {get; set;}
	}
}
