using System.Windows.Forms;

namespace BFToolBox
{
	// TODO: skeleton only, see its issue.
	public class frmProgramOptions : System.Windows.Forms.Form
	{
	}
}
