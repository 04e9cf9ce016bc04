using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>
	/// The add-buddy and online-search dialogs as frmMain opens them from its menus.
	/// </summary>
	public class AddDialogTests
	{
		private static T Ctl<T>(Form f, string name) where T : Control
		{
			return (T)f.Controls.Find(name, true)[0];
		}

		/// <summary>Opens a menu command of main; fill runs inside the dialog it shows.</summary>
		private static void RunDialog(frmMain main, string handler, string dialog, Action<Form> fill)
		{
			Func<string> seen = TestEnv.OnModal(f => f.Name == dialog, fill);
			TestEnv.Call(main, handler, null, EventArgs.Empty);
			Assert.NotNull(seen());
		}

		private static void Close(frmMain main)
		{
			main.m_ReallyClose = true;
			main.Close();
		}

		private static void SelectNode(frmMain main, params string[] path)
		{
			TreeNode node = TestEnv.Field<TreeView>(main, "trvGames").Nodes["root"];
			foreach (string name in path) node = node.Nodes[name];
			TestEnv.Field<TreeView>(main, "trvGames").SelectedNode = node;
		}

		private static string[] Buddies(frmMain main)
		{
			DataGridView grid = TestEnv.Field<DataGridView>(main, "grdBuddyList");
			return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["BuddyListCol_Name"].Value + "/" + r.Cells["BuddyListCol_GameType"].Value).ToArray();
		}

		[Fact]
		public void BuddyAddedByHandShowsAndStaysAfterRestart()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					RunDialog(main, "mnuAddBuddyManual_Click", "frmAddBuddy", f =>
					{
						Ctl<ComboBox>(f, "cboGame").SelectedIndex = 1;
						Ctl<TextBox>(f, "txtPlayerName").Text = "Hand Buddy";
						Ctl<Button>(f, "cmdOK").PerformClick();
					});
					Assert.Contains("Hand Buddy/bf2142", Buddies(main));
				}
				finally { Close(main); }

				main = env.LoadMain();
				try { Assert.Contains("Hand Buddy/bf2142", Buddies(main)); }
				finally { Close(main); }
			}
		}

		[Fact]
		public void EmptyInputIsRefusedAndSavesNothing()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					Func<string> box = null;
					RunDialog(main, "mnuAddBuddyManual_Click", "frmAddBuddy", f =>
					{
						box = TestEnv.OnMessageBox();
						Ctl<TextBox>(f, "txtPlayerName").Text = "  ";
						Ctl<Button>(f, "cmdOK").PerformClick();
						Ctl<Button>(f, "cmdCancel").PerformClick();
					});
					Assert.Contains("Check input", box());

					string[] boxes = new string[4];
					RunDialog(main, "mnuAddBuddyOnlineSearch_Click", "frmAddBuddyOnlineSearch", f =>
					{
						box = TestEnv.OnMessageBox();
						Ctl<Button>(f, "cmdSearch").PerformClick();
						boxes[0] = box();
						box = TestEnv.OnMessageBox();
						Ctl<Button>(f, "cmdOK").PerformClick();
						boxes[1] = box();
						Ctl<Button>(f, "cmdCancel").PerformClick();
					});
					Assert.Empty(Buddies(main));

					SelectNode(main, "bf2", "bf2;Favorite");
					RunDialog(main, "mnuAddServerOnlineSearch_Click", "frmAddServerOnlineSearch", f =>
					{
						box = TestEnv.OnMessageBox();
						Ctl<Button>(f, "cmdSearch").PerformClick();
						boxes[2] = box();
						box = TestEnv.OnMessageBox();
						Ctl<Button>(f, "cmdOK").PerformClick();
						boxes[3] = box();
						Ctl<Button>(f, "cmdCancel").PerformClick();
					});
					Assert.All(boxes, b => Assert.Contains("Check input", b));
				}
				finally { Close(main); }
			}
		}
	}
}
