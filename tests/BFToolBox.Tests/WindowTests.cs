/*
 * Checks how the main window keeps state between runs and uses the tray. Hidden columns, widths,
 * order and sort are written to config.xml on close and applied again on the next start. The
 * profile menu toggles the read-only flag of General.con. With the tray options set, closing only
 * hides the window until the tray menu's exit item ends it and saves the options, keeping a
 * favourite's host name and port but not its map name or players.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>Column layout, the profile's write protection and the tray.</summary>
	public class WindowTests
	{
		/// <summary>
		/// Returns the saved column with the given name, or null when none matches, in which case
		/// the assertion on it throws.
		/// </summary>
		static ServerTableColumn Column(ProgramOptions options, string name)
		{
			foreach (ServerTableColumn c in options.ServerTableColumns) if (c.Name == name) return c;
			return null;
		}

		[Fact]
		public void ColumnsHideFromTheHeaderMenuAndTheirLayoutAndSortAreSavedOnClose()
		{
			using (TestEnv env = new TestEnv())
			{
				env.AddProfile("Battlefield 2", "0001", "Tester",
					"GeneralSettings.addServerHistory \"10.0.0.1\" 29900 \"One\"",
					"GeneralSettings.addServerHistory \"10.0.0.2\" 29901 \"Two\"");
				frmMain main = env.LoadMain();
				DataGridView grid = ServerListTests.Grid(main);
				ServerListTests.Select(main, "bf2;LocalHistory;Tester");

				// A right click on the header opens the column menu; a left click on "Ping" hides it.
				Rectangle header = grid.GetCellDisplayRectangle(grid.Columns["Name"].Index, -1, false);
				// The handler is invoked directly, with mouse arguments five pixels inside the
				// Name header cell. Row index -1 addresses the header row.
				TestEnv.Call(main, "grdServerList_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
				ContextMenuStrip menu = TestEnv.Field<ContextMenuStrip>(main, "contextServerListColumns");
				Assert.True(TestEnv.WaitFor(() => menu.Visible));
				ToolStripItem ping = null;
				// Menu items are matched by their Tag, which holds the column name, not by their
				// displayed text.
				foreach (ToolStripItem item in menu.Items) if ((string)item.Tag == "Ping") ping = item;
				TestEnv.Call(main, "contextServerListColumns_MouseClick", menu, new MouseEventArgs(MouseButtons.Left, 1, ping.Bounds.X + 5, ping.Bounds.Y + 5, 0));
				menu.Close();
				Assert.False(grid.Columns["Ping"].Visible);

				grid.Columns["Map"].Width = 123;
				TestEnv.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["IP"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
				TestEnv.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["IP"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
				Assert.Equal("Two", grid["Name", 0].Value);
				int modPosition = grid.Columns["Mod"].DisplayIndex;
				// Closing writes the layout to config.xml, which is read straight back below
				// before the window starts again.
				TestEnv.CloseMain(main);

				ProgramOptions saved = new ProgramOptions().Deserialization(env.ConfigFile);
				Assert.False(Column(saved, "Ping").Visible);
				// Mono's grid has no column dragging, so the order saved is the one shown.
				Assert.Equal(modPosition, Column(saved, "Mod").Position);
				Assert.Equal(123, Column(saved, "Map").Width);
				Assert.Equal("IP DESC", saved.ServerListOrder);

				// The second start must apply the saved visibility, width and sort to the grid
				// again.
				main = env.LoadMain();
				try
				{
					grid = ServerListTests.Grid(main);
					ServerListTests.Select(main, "bf2;LocalHistory;Tester");
					Assert.False(grid.Columns["Ping"].Visible);
					Assert.Equal(123, grid.Columns["Map"].Width);
					Assert.Equal("Two", grid["Name", 0].Value);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	
		[Fact]
		public void WriteProtectAProfilesGeneralConFromTheTreeMenu()
		{
			using (TestEnv env = new TestEnv())
			{
				string general = env.AddProfile("Battlefield 2", "0001", "Tester", "GeneralSettings.setName \"x\"");
				frmMain main = env.LoadMain();
				try
				{
					ToolStripMenuItem protect = TestEnv.Field<ToolStripMenuItem>(main, "cmnuTrvWriteProtected");
					// Selecting the profile node sets the menu item's check from the General.con
					// file's read-only flag.
					ServerListTests.Select(main, "bf2;Tester");
					Assert.False(protect.Checked);
					ServerListTests.Click(main, "cmnuTrvWriteProtected");
					Assert.True(new FileInfo(general).IsReadOnly);
					// Moving away and back makes the window read the flag again, so the check
					// reflects the file on disk rather than the earlier click.
					ServerListTests.Select(main, "bf2;LocalHistory;Tester");
					ServerListTests.Select(main, "bf2;Tester");
					Assert.True(protect.Checked);
					ServerListTests.Click(main, "cmnuTrvWriteProtected");
					Assert.False(new FileInfo(general).IsReadOnly);
					Assert.False(protect.Checked);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	
		static GameServerProperty Property(string name, string value)
		{
			GameServerProperty p = new GameServerProperty();
			p.PropertyName = name;
			p.PropertyValue = value;
			return p;
		}

		/// <summary>
		/// Reads an item from the tray icon's context menu, but first fails if the icon is not
		/// visible.
		/// </summary>
		static MenuItem TrayItem(frmMain main, int index)
		{
			Assert.True(main.m_NotifyIcon.Visible);
			return main.m_NotifyIcon.ContextMenu.MenuItems[index];
		}

		[Fact]
		public void TrayHidesOnMinimiseAndCloseRestoresAndExitsSavingTheOptions()
		{
			using (TestEnv env = new TestEnv())
			{
				// The default config with the tray options set and a favourite a refresh has filled.
				using (Stream s = typeof(frmMain).Assembly.GetManifestResourceStream("BFToolBox.Datas.standardConfig.xml"))
				using (FileStream f = File.Create(env.ConfigFile)) s.CopyTo(f);
				// The favourite gets three properties and one player. After exit, only hostname
				// and hostport are expected to remain, and the player list is expected to be
				// empty.
				ProgramOptions options = new ProgramOptions().Deserialization(env.ConfigFile);
				options.CloseAppToTray = true;
				options.MinimizeAppToTray = true;
				BFToolBoxFavorite fav = new BFToolBoxFavorite();
				fav.ServerIP = "10.0.0.1";
				fav.ServerListType = GameServer.ListType.Favorite;
				fav.PropertyList.Add(Property("hostname", "Fav"));
				fav.PropertyList.Add(Property("hostport", "16567"));
				fav.PropertyList.Add(Property("mapname", "Gulf of Oman"));
				fav.PlayerList.Add(new Player());
				((Game)options.GameList[0]).BFToolBoxFavoriteList.Add(fav);
				options.Serialization(env.ConfigFile);

				frmMain main = env.LoadMain();
				try
				{
					// Xvfb has no window manager to minimise a window, so the close button takes
					// the tray here; the restore and exit items are the tray menu's own.
					main.Close();
					// Messages are pumped so the close, turned into a hide, takes effect before
					// Visible is read.
					Application.DoEvents();
					Assert.False(main.Visible);
					TrayItem(main, 0).PerformClick();
					Assert.True(main.Visible);
					Assert.Equal(FormWindowState.Normal, main.WindowState);
					main.Close();
					Application.DoEvents();
					// A second close again only hides the window, so formClosed stays false until
					// the tray's exit item sets it.
					Assert.False(main.formClosed);
					TrayItem(main, 2).PerformClick();
					Assert.True(main.formClosed);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
				// Exit saved the options, so the file holds the tray setting, the trimmed
				// favourite and the same number of columns.
				ProgramOptions saved = new ProgramOptions().Deserialization(env.ConfigFile);
				Assert.True(saved.CloseAppToTray);
				BFToolBoxFavorite savedFav = (BFToolBoxFavorite)((Game)saved.GameList[0]).BFToolBoxFavoriteList[0];
				Assert.Equal("hostname=Fav;hostport=16567;", string.Concat(Array.ConvertAll(savedFav.PropertyList.ToArray(), p => ((GameServerProperty)p).PropertyName + "=" + ((GameServerProperty)p).PropertyValue + ";")));
				Assert.Empty(savedFav.PlayerList);
				Assert.Equal(options.ServerTableColumns.Count, saved.ServerTableColumns.Count);

				// Windows shutting down closes the window for good, though it goes to the tray
				main = env.LoadMain();
				// The handler is called directly with a shutdown reason. It must leave Cancel
				// false and mark the window closed even though the tray option is set.
				FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
				TestEnv.Call(main, "frmMain_FormClosing", main, shutdown);
				Assert.False(shutdown.Cancel);
				Assert.True(main.formClosed);
				TestEnv.CloseMain(main);
			}
		}
	}
}
