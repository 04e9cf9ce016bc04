using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BFToolBox.Stubs;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>
	/// The add-buddy and online-search dialogs as frmMain opens them from its menus.
	/// </summary>
	public class AddDialogTests
	{
		/// <summary>
		/// Searches all nested controls and takes the first match, so a name that isn't found
		/// throws rather than returning null.
		/// </summary>
		private static T Ctl<T>(Form f, string name) where T : Control
		{
			return (T)f.Controls.Find(name, true)[0];
		}

		/// <summary>Opens a menu command of main; fill runs inside the dialog it shows.</summary>
		private static void RunDialog(frmMain main, string handler, string dialog, Action<Form> fill)
		{
			// The hook is set before the handler runs so it is already waiting when the dialog
			// appears. Every fill ends with OK or Cancel so the dialog closes.
			Func<string> seen = TestEnv.OnModal(f => f.Name == dialog, fill);
			TestEnv.Call(main, handler, null, EventArgs.Empty);
			// A null result means no form with that name was seen, so the menu command never
			// opened the dialog.
			Assert.NotNull(seen());
		}

		/// <summary>Lets the buddy check the dialogs start end first: closing aborts it, and it writes config.xml.</summary>
		private static void SelectNode(frmMain main, params string[] path)
		{
			// Each path entry is a node key one level deeper, starting under "root"; an unknown
			// key gives a null node and the next step throws.
			TreeNode node = TestEnv.Field<TreeView>(main, "trvGames").Nodes["root"];
			foreach (string name in path) node = node.Nodes[name];
			TestEnv.Field<TreeView>(main, "trvGames").SelectedNode = node;
		}

		private static string[] Buddies(frmMain main)
		{
			DataGridView grid = TestEnv.Field<DataGridView>(main, "grdBuddyList");
			// Each entry reads "name/game type", for example "Hand Buddy/bf2142", which the
			// asserts match against.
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
						// Index 1 is the entry that shows up as bf2142 in the grid.
						Ctl<ComboBox>(f, "cboGame").SelectedIndex = 1;
						Ctl<TextBox>(f, "txtPlayerName").Text = "Hand Buddy";
						Ctl<Button>(f, "cmdOK").PerformClick();
					});
					Assert.Contains("Hand Buddy/bf2142", Buddies(main));
				}
				finally { TestEnv.CloseMain(main); }

				// A fresh main form on the same environment reads back only what the first one
				// saved.
				main = env.LoadMain();
				try { Assert.Contains("Hand Buddy/bf2142", Buddies(main)); }
				finally { TestEnv.CloseMain(main); }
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
						// Each message box needs its own hook, set just before the click that
						// raises it. That is why the later searches set a new hook before every
						// click.
						box = TestEnv.OnMessageBox();
						// A name of only spaces counts as empty input.
						Ctl<TextBox>(f, "txtPlayerName").Text = "  ";
						Ctl<Button>(f, "cmdOK").PerformClick();
						Ctl<Button>(f, "cmdCancel").PerformClick();
					});
					Assert.Contains("Check input", box());

					// The four slots hold the search and OK refusals of the buddy search and the
					// server search, all with empty input.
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
				finally { TestEnv.CloseMain(main); }
			}
		}

		[Fact]
		public void BuddyFoundOnlineShowsItsServerIsAddedAndStaysAfterRestart()
		{
			CentralServer central = CentralServerTests.StartCentral();
			using (TestEnv env = new TestEnv())
			{
				GameServer server = CentralServerTests.Server("bf2", 29900, "hostname", "Buddy Server");
				server.PlayerList.Add(new Player { PlayerName = "Online Buddy" });
				new QueryBFToolBoxServer().updateServerInList(server);
				frmMain main = env.LoadMain();
				string status = null;
				try
				{
					RunDialog(main, "mnuAddBuddyOnlineSearch_Click", "frmAddBuddyOnlineSearch", f =>
					{
						Ctl<TextBox>(f, "txtPlayerName").Text = "Online Buddy";
						Ctl<Button>(f, "cmdSearch").PerformClick();
						status = Ctl<Label>(f, "lblStatus").Text;
						Ctl<Button>(f, "cmdOK").PerformClick();
					});
					Assert.Equal("The player was seen on: 127.0.0.1:30900", status);
					Assert.Contains("Online Buddy/bf2", Buddies(main));
				}
				finally { TestEnv.CloseMain(main); central.Stop(); }

				main = env.LoadMain();
				try { Assert.Contains("Online Buddy/bf2", Buddies(main)); }
				finally { TestEnv.CloseMain(main); }
			}
		}

		/// <summary>Seeds the stand-in as refreshing clients do, and searches text in the dialog on node.</summary>
		private static string[] AddServerFoundOnline(frmMain main, string text, params string[] node)
		{
			QueryBFToolBoxServer query = new QueryBFToolBoxServer();
			// Two bf2 servers and one bf2142 server. The server list is asked per game, so "Alpha
			// 2142" stays out of a bf2 search.
			query.updateServerInList(CentralServerTests.Server("bf2", 29900, "hostname", "Alpha Server"));
			query.updateServerInList(CentralServerTests.Server("bf2", 29901, "hostname", "Beta Server"));
			query.updateServerInList(CentralServerTests.Server("bf2142", 29902, "hostname", "Alpha 2142"));
			SelectNode(main, node);
			string[] found = null;
			RunDialog(main, "mnuAddServerOnlineSearch_Click", "frmAddServerOnlineSearch", f =>
			{
				Ctl<TextBox>(f, "txtSearch").Text = text;
				Ctl<Button>(f, "cmdSearch").PerformClick();
				ListView list = Ctl<ListView>(f, "lvwServer");
				found = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
				// The first result is selected so OK has a server to add.
				list.Items[0].Selected = true;
				Ctl<Button>(f, "cmdOK").PerformClick();
			});
			return found;
		}

		[Fact]
		public void ServerFoundOnlineLandsInFavorites()
		{
			CentralServer central = CentralServerTests.StartCentral();
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					Assert.Equal(new[] { "Alpha Server" }, AddServerFoundOnline(main, "alpha", "bf2", "bf2;Favorite"));
					Game bf2 = (Game)new ProgramOptions().Deserialization(env.ConfigFile).GameList[0];
					GameServer saved = Assert.IsType<BFToolBoxFavorite>(Assert.Single(bf2.BFToolBoxFavoriteList));
					// Expected as ip:query port:game port.
					Assert.Equal("127.0.0.1:29900:30900", saved.ServerIP + ":" + saved.ServerQueryPort + ":" + saved.ServerGamePort);
					DataGridView grid = TestEnv.Field<DataGridView>(main, "grdServerList");
					Assert.Equal("Alpha Server", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["Name"].Value);

					// A delete not yet saved stays deleted through the next add.
					TestEnv.Call(main, "mnuServerDelete_Click", null, EventArgs.Empty);
					AddServerFoundOnline(main, "beta", "bf2", "bf2;Favorite");
				}
				finally { TestEnv.CloseMain(main); central.Stop(); }
				// After closing, config.xml holds only the server added after the delete: Beta,
				// query port 29901.
				GameServer kept = (GameServer)Assert.Single(((Game)new ProgramOptions().Deserialization(env.ConfigFile).GameList[0]).BFToolBoxFavoriteList);
				Assert.Equal(29901, kept.ServerQueryPort);
			}
		}

		[Fact]
		public void ServerFoundOnlineLandsInTheProfilesGeneralCon()
		{
			CentralServer central = CentralServerTests.StartCentral();
			using (TestEnv env = new TestEnv())
			{
				string general = env.AddProfile("Battlefield 2", "0001", "Tester", "GeneralSettings.setPlayerName \"Tester\"");
				frmMain main = env.LoadMain();
				try
				{
					Assert.Equal(new[] { "Beta Server" }, AddServerFoundOnline(main, "127.0.0.1:30901", "bf2", "bf2;Profile", "bf2;Tester", "bf2;LocalFavorite;Tester"));
					// The favourite line carries the query port 29901, not the game port.
					Assert.Contains("GeneralSettings.addFavouriteServer \"127.0.0.1\" 29901 \"Beta Server\"", File.ReadAllText(general));
				}
				finally { TestEnv.CloseMain(main); central.Stop(); }
			}
		}

		[Fact]
		public void UnknownPlayerAndUnreachableCentralServerSaySo()
		{
			CentralServer central = CentralServerTests.StartCentral();
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					string[] said = new string[3];
					RunDialog(main, "mnuAddBuddyOnlineSearch_Click", "frmAddBuddyOnlineSearch", f =>
					{
						Ctl<TextBox>(f, "txtPlayerName").Text = "Nobody";
						Ctl<Button>(f, "cmdSearch").PerformClick();
						said[0] = Ctl<Label>(f, "lblStatus").Text;
						central.Stop();
						central = null;
						Func<string> box = TestEnv.OnMessageBox();
						Ctl<Button>(f, "cmdSearch").PerformClick();
						said[1] = box();
						Ctl<Button>(f, "cmdCancel").PerformClick();
					});
					SelectNode(main, "bf2", "bf2;Favorite");
					RunDialog(main, "mnuAddServerOnlineSearch_Click", "frmAddServerOnlineSearch", f =>
					{
						Ctl<TextBox>(f, "txtSearch").Text = "alpha";
						Func<string> box = TestEnv.OnMessageBox();
						Ctl<Button>(f, "cmdSearch").PerformClick();
						said[2] = box();
						Ctl<Button>(f, "cmdCancel").PerformClick();
					});
					Assert.Equal("The BFToolBox server does not know this player.", said[0]);
					Assert.StartsWith("No connection|", said[1]);
					Assert.StartsWith("No connection|", said[2]);
				}
				finally { TestEnv.CloseMain(main); if (central != null) central.Stop(); }
			}
		}
	}
}
