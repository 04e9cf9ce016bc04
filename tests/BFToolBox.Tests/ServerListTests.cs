/*
 * Exercises the games tree's server lists through the main window: adding by hand, importing an
 * HLSW list, deleting and dragging rows between lists. The static helpers select tree nodes by
 * key, click menu items, drive frmAddServer and the open-file dialog, and find grid rows by IP;
 * SearchTests reuses several of them. Favorites are checked in config.xml, and a profile's lists
 * are checked as lines in its General.con file. Each helper pumps window messages after acting, so
 * the grid reflects the change before the next assertion.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>Adding, importing, deleting and copying servers in the games tree's lists.</summary>
	public class ServerListTests
	{
		internal static TreeNode Select(frmMain main, string nodeName)
		{
			TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
			// Find searches the whole tree for the key and takes the first match. A missing key
			// throws on the empty result.
			TreeNode node = tree.Nodes.Find(nodeName, true)[0];
			tree.SelectedNode = node;
			// Pumping messages lets the selection handler refill the grid before the caller reads
			// it.
			Application.DoEvents();
			return node;
		}

		internal static void Click(object form, string item)
		{
			// Works on any object with a ToolStripItem field of that name, so the main window and
			// its context menus are handled alike.
			TestEnv.Field<ToolStripItem>(form, item).PerformClick();
			Application.DoEvents();
		}

		/// <summary>Opens frmAddServer from the Server menu, fills it and presses OK.</summary>
		internal static void AddByHand(frmMain main, string ip, string gamePort, string queryPort)
		{
			Func<string> dialog = TestEnv.OnModal(f => f is frmAddServer, f =>
			{
				TestEnv.Field<TextBox>(f, "txtIP").Text = ip;
				TestEnv.Field<TextBox>(f, "txtGamePort").Text = gamePort;
				TestEnv.Field<TextBox>(f, "txtQueryPort").Text = queryPort;
				TestEnv.Field<Button>(f, "cmdOK").PerformClick();
				// Closes the dialog if OK refused the input and left it open.
				if (f.Visible) f.Close();
			});
			Click(main, "mnuAddServerManual");
			Assert.NotNull(dialog());
		}

		internal static DataGridView Grid(frmMain main)
		{
			return TestEnv.Field<DataGridView>(main, "grdServerList");
		}

		[Fact]
		public void AddByHandToFavoritesAndToAProfileKeepingItsReadOnlyFlag()
		{
			using (TestEnv env = new TestEnv())
			{
				string general = env.AddProfile("Battlefield 2", "0001", "Tester", "GeneralSettings.setName \"x\"");
				// The profile file is made read-only; the test later checks it is still read-only
				// after the program writes to it.
				File.SetAttributes(general, FileAttributes.ReadOnly);
				string general2142 = env.AddProfile("Battlefield 2142", "0001", "Tester", "GeneralSettings.setName \"y\"");
				frmMain main = env.LoadMain();
				try
				{
					Select(main, "bf2;Favorite");
					AddByHand(main, "10.0.0.7", "16567", "29900");
					Assert.Equal("10.0.0.7", Grid(main)["IP", 0].Value);
					// The favorite is read back from config.xml with its query port, 29900.
					BFToolBoxFavorite fav = (BFToolBoxFavorite)((Game)new ProgramOptions().Deserialization(env.ConfigFile).GameList[0]).BFToolBoxFavoriteList[0];
					Assert.Equal(29900, fav.ServerQueryPort);

					Select(main, "bf2;LocalFavorite;Tester");
					AddByHand(main, "10.0.0.8", "16567", "29901");
					// The line written holds the IP, the query port and an empty name in quotes.
					Assert.Contains("GeneralSettings.addFavouriteServer \"10.0.0.8\" 29901 \"\"", File.ReadAllText(general));
					Assert.True(new FileInfo(general).IsReadOnly);
					Assert.Equal("10.0.0.8", Grid(main)["IP", 0].Value);

					// The same profile name in the other game: its own General.con takes the server.
					Select(main, "bf2142;LocalHistory;Tester");
					AddByHand(main, "10.0.0.6", "17567", "29902");
					Assert.Contains("GeneralSettings.addServerHistory \"10.0.0.6\" 29902", File.ReadAllText(general2142));
					// The first game's General.con of the same-named profile stays untouched.
					Assert.DoesNotContain("10.0.0.6", File.ReadAllText(general));

					Func<string> box = TestEnv.OnMessageBox();
					// An empty game port and a non-numeric query port are both reported in one
					// message, and nothing is written.
					AddByHand(main, "10.0.0.9", "", "29x");
					Assert.Contains("Game-Port - keine Leereingabe", box());
					Assert.Contains("Query-Port - nur Zahlen", box());
					Assert.DoesNotContain("10.0.0.9", File.ReadAllText(general));
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	
		/// <summary>Picks file in the program's open-file dialog as a user does: types its path and presses Open.</summary>
		internal static Func<string> OnOpenFile(frmMain main, string file)
		{
			// Reaches the private combo box and Open button of the program's file dialog through
			// reflection, matching the dialog's form by its type name DialogForm.
			OpenFileDialog dialog = TestEnv.Field<OpenFileDialog>(main, "openFileDialog1");
			return TestEnv.OnModal(f => f.GetType().Name == "DialogForm", f =>
			{
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = file;
				((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
			});
		}

		static string Import(frmMain main, string node, string file)
		{
			// The node is selected first because the import goes into the selected list.
			Select(main, node);
			OnOpenFile(main, file);
			// Both handlers are armed before the click: the file dialog and the result message box
			// open during it.
			Func<string> box = TestEnv.OnMessageBox();
			Click(main, "mnuImportHLSW");
			return box();
		}

		[Fact]
		public void ImportHlswListIntoFavoritesAndAProfileSkippingListedServers()
		{
			using (TestEnv env = new TestEnv())
			{
				string general = env.AddProfile("Battlefield 2", "0001", "Tester", "GeneralSettings.addServerHistory \"10.0.0.1\" 29900 \"Old\"");
				string sslf = Path.Combine(env.Dir, "list.sslf");
				File.WriteAllLines(sslf, new[] {
					"[Servers]",
					"Server=BF2 10.0.0.1:16567:29900 \"BF2\" \"Old\"",
					"Server=BF2 10.0.0.2:16567:29901 \"BF2\" \"New\"",
					"Server=BF2142 10.0.0.3:17567:29902 \"BF2142\" \"Other game\"" });
				frmMain main = env.LoadMain();
				try
				{
					Assert.Equal("HLSW import|1 servers were imported.", Import(main, "bf2;LocalHistory;Tester", sslf));
					Assert.Contains("GeneralSettings.addServerHistory \"10.0.0.2\" 29901 \"New\"", File.ReadAllText(general));
					Assert.Equal(2, Grid(main).Rows.Count);

					// Favorites start empty, so both lines of the first game are imported. A
					// repeat imports none, since both are now listed.
					Assert.Equal("HLSW import|2 servers were imported.", Import(main, "bf2;Favorite", sslf));
					Assert.Equal("HLSW import|0 servers were imported.", Import(main, "bf2;Favorite", sslf));
					// The grid is sorted by name, so "New" comes before "Old".
					Assert.Equal(new[] { "New", "Old" }, new[] { Grid(main)["Name", 0].Value, Grid(main)["Name", 1].Value });
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	
		internal static int Row(frmMain main, string ip)
		{
			// Returns the index of the first row whose IP matches, or -1 if there is none.
			foreach (DataGridViewRow row in Grid(main).Rows)
				if ((string)row.Cells["IP"].Value == ip) return row.Index;
			return -1;
		}

		static void Delete(frmMain main, string ip)
		{
			// Making a cell of the row current is what makes the delete menu act on that row.
			Grid(main).CurrentCell = Grid(main)["Name", Row(main, ip)];
			Click(main, "mnuServerDelete");
			Assert.Equal(-1, Row(main, ip));
		}

		internal static int Favorites(TestEnv env)
		{
			// Counts the first game's favorites as saved in config.xml, not as shown in the grid.
			return ((Game)new ProgramOptions().Deserialization(env.ConfigFile).GameList[0]).BFToolBoxFavoriteList.Count;
		}

		[Fact]
		public void DeleteFromFavoritesAndFromAProfileWritingTheBackupOnce()
		{
			using (TestEnv env = new TestEnv())
			{
				// The blank line between the entries is part of the file; the expected lines after
				// the first delete show it is gone as well.
				string general = env.AddProfile("Battlefield 2", "0001", "Tester",
					"GeneralSettings.addServerHistory \"10.0.0.1\" 29900 \"One\"", "",
					"GeneralSettings.addServerHistory \"10.0.0.2\" 29901 \"Two\"",
					"GeneralSettings.setName \"x\"");
				string original = File.ReadAllText(general);
				frmMain main = env.LoadMain();
				try
				{
					Select(main, "bf2;LocalHistory;Tester");
					Delete(main, "10.0.0.2");
					Assert.Equal(new[] { "GeneralSettings.addServerHistory \"10.0.0.1\" 29900 \"One\"", "GeneralSettings.setName \"x\"" }, File.ReadAllLines(general));
					Delete(main, "10.0.0.1");
					Assert.Equal(new[] { "GeneralSettings.setName \"x\"" }, File.ReadAllLines(general));
					// The .bak still holds the text from before the first delete, so the second
					// delete did not overwrite the backup.
					Assert.Equal(original, File.ReadAllText(general + ".bak"));

					Select(main, "bf2;Favorite");
					AddByHand(main, "10.0.0.7", "16567", "29900");
					AddByHand(main, "10.0.0.8", "16567", "29900");
					Delete(main, "10.0.0.7");
					// The next add by hand reloads the options from config.xml: the deleted one stays gone.
					AddByHand(main, "10.0.0.9", "16567", "29900");
					Assert.Equal(2, Favorites(env));
					Assert.Equal(-1, Row(main, "10.0.0.7"));
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	
		/// <summary>Drags the grid's row for ip over the tree to point (tree client coordinates) and drops it there if allowed.</summary>
		static DragDropEffects Drag(frmMain main, string ip, System.Drawing.Point point)
		{
			TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
			System.Drawing.Point screen = tree.PointToScreen(point);
			// The drag data is the grid row's bound object, as a real drag from the grid would
			// carry.
			DataObject data = new DataObject(Grid(main).Rows[Row(main, ip)].DataBoundItem);
			DragEventArgs e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None);
			// The handlers run in a real drag's order. Drop runs only if DragOver set an effect
			// other than None, and that effect is returned.
			TestEnv.Call(main, "trvGames_DragEnter", tree, e);
			TestEnv.Call(main, "trvGames_DragOver", tree, e);
			if (e.Effect != DragDropEffects.None) TestEnv.Call(main, "trvGames_DragDrop", tree, e);
			Application.DoEvents();
			return e.Effect;
		}

		static DragDropEffects Drag(frmMain main, string ip, string nodeName)
		{
			TreeNode node = TestEnv.Field<TreeView>(main, "trvGames").Nodes.Find(nodeName, true)[0];
			// Aims 5 pixels in from the node's left edge and at half its height, so the point
			// falls on the node's label.
			return Drag(main, ip, new System.Drawing.Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
		}

		[Fact]
		public void DragARowOntoAnotherListOfTheSameGameCopiesItOnce()
		{
			using (TestEnv env = new TestEnv())
			{
				string general = env.AddProfile("Battlefield 2", "0001", "Tester", "GeneralSettings.addServerHistory \"10.0.0.1\" 29900 \"One\"");
				env.AddProfile("Battlefield 2142", "0002", "Other", "GeneralSettings.setName \"x\"");
				frmMain main = env.LoadMain();
				try
				{
					Select(main, "bf2;LocalHistory;Tester");
					// A list of the other game refuses the row; so does empty space near the
					// bottom of the tree.
					Assert.Equal(DragDropEffects.None, Drag(main, "10.0.0.1", "bf2142;Favorite"));
					Assert.Equal(DragDropEffects.None, Drag(main, "10.0.0.1", new System.Drawing.Point(5, TestEnv.Field<TreeView>(main, "trvGames").Height - 5)));

					Assert.Equal(DragDropEffects.Copy, Drag(main, "10.0.0.1", "bf2;Favorite"));
					Assert.Equal(DragDropEffects.Copy, Drag(main, "10.0.0.1", "bf2;LocalFavorite;Tester"));
					// The profile's favorites receive the row with its query port and name.
					Assert.Contains("GeneralSettings.addFavouriteServer \"10.0.0.1\" 29900 \"One\"", File.ReadAllText(general));

					Func<string> box = TestEnv.OnMessageBox();
					Drag(main, "10.0.0.1", "bf2;Favorite");
					// A second drag onto the same list shows this message, and the list keeps a
					// single row.
					Assert.Equal("Server exists|The server already exists in this list.", box());
					Select(main, "bf2;Favorite");
					Assert.Equal(1, Grid(main).Rows.Count);
					Assert.Equal("One", Grid(main)["Name", 0].Value);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	}
}
