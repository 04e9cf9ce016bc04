using System.Windows.Forms;

namespace BFToolBox
{
	// TODO: skeleton only, see its issue.
	public class frmRegister : System.Windows.Forms.Form
	{
	}
}
