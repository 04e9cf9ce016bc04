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
				TestEnv.Call(main, "grdServerList_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
				ContextMenuStrip menu = TestEnv.Field<ContextMenuStrip>(main, "contextServerListColumns");
				Assert.True(TestEnv.WaitFor(() => menu.Visible));
				ToolStripItem ping = null;
				foreach (ToolStripItem item in menu.Items) if ((string)item.Tag == "Ping") ping = item;
				TestEnv.Call(main, "contextServerListColumns_MouseClick", menu, new MouseEventArgs(MouseButtons.Left, 1, ping.Bounds.X + 5, ping.Bounds.Y + 5, 0));
				menu.Close();
				Assert.False(grid.Columns["Ping"].Visible);

				grid.Columns["Map"].Width = 123;
				TestEnv.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["IP"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
				TestEnv.Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["IP"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
				Assert.Equal("Two", grid["Name", 0].Value);
				int modPosition = grid.Columns["Mod"].DisplayIndex;
				main.m_ReallyClose = true;
				main.Close();

				ProgramOptions saved = new ProgramOptions().Deserialization(env.ConfigFile);
				Assert.False(Column(saved, "Ping").Visible);
				// Mono's grid has no column dragging, so the order saved is the one shown.
				Assert.Equal(modPosition, Column(saved, "Mod").Position);
				Assert.Equal(123, Column(saved, "Map").Width);
				Assert.Equal("IP DESC", saved.ServerListOrder);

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
					main.m_ReallyClose = true;
					main.Close();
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
					ServerListTests.Select(main, "bf2;Tester");
					Assert.False(protect.Checked);
					ServerListTests.Click(main, "cmnuTrvWriteProtected");
					Assert.True(new FileInfo(general).IsReadOnly);
					ServerListTests.Select(main, "bf2;LocalHistory;Tester");
					ServerListTests.Select(main, "bf2;Tester");
					Assert.True(protect.Checked);
					ServerListTests.Click(main, "cmnuTrvWriteProtected");
					Assert.False(new FileInfo(general).IsReadOnly);
					Assert.False(protect.Checked);
				}
				finally
				{
					main.m_ReallyClose = true;
					main.Close();
				}
			}
		}
	}
}
