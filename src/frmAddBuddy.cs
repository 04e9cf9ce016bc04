using System.Windows.Forms;

namespace BFToolBox
{
	// TODO: skeleton only, see its issue.
	public class frmAddBuddy : System.Windows.Forms.Form
	{
		public Language currLanguage = new Language();
	}
}
