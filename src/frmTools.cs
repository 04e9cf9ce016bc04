using System.Windows.Forms;

namespace BFToolBox
{
	// TODO: skeleton only, see its issue.
	public class frmTools : System.Windows.Forms.Form
	{
	}
}
