using System.Windows.Forms;

namespace BFToolBox
{
	// TODO: skeleton only, see its issue.
	public class frmAddServerOnlineSearch : System.Windows.Forms.Form
	{
		public TreeNode currNode = new TreeNode();
		public Language currLanguage = new Language();
		public GameServerList currList;
	}
}
