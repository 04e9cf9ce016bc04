using System.Windows.Forms;

namespace BFToolBox
{
	// TODO: skeleton only, see its issue.
	public class frmInfo : System.Windows.Forms.Form
	{
	}
}
