/*
 * Tests the online list's filters and the Hide unavailable button on frmMain. Each test loads the
 * window with two bf2 servers and one bf2142 server, selects the bf2 node, toggles controls, and
 * reads the grid's Name column. A second Start on the same TestEnv shows which choices were kept
 * per game across a restart, and ActiveValues reads the saved config.xml back without the window.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>Hiding unreachable servers and the Filters tab on a game's online list.</summary>
	public class FilterTests
	{
		/// <summary>A server of a loaded online list; props are name=value pairs as a query gives them.</summary>
		static GameServer Server(GameServer.ServerGametype game, string ip, bool available, params string[] props)
		{
			GameServer server = new GameServer();
			server.GameType = game;
			server.ServerIP = ip;
			server.ServerQueryPort = 29900;
			server.Available = available;
			foreach (string prop in props)
			{
				GameServerProperty p = new GameServerProperty();
				// The text is split at every '=': only the part before the first '=' and the part
				// between the first and second are used, and a prop with no '=' throws
				// IndexOutOfRangeException.
				p.PropertyName = prop.Split('=')[0];
				p.PropertyValue = prop.Split('=')[1];
				server.PropertyList.Add(p);
			}
			return server;
		}

		static frmMain Start(TestEnv env)
		{
			frmMain main = env.LoadMain();
			// Up is available, ranked and empty, with 16 slots on Gulf of Oman; Down is
			// unavailable and unranked, with 5 of 64 players on Strike at Karkand; Titan belongs
			// to bf2142.
			main.currList.Add(Server(GameServer.ServerGametype.bf2, "10.0.0.1", true, "hostname=Up", "bf2_ranked=1", "mapname=Gulf of Oman", "numplayers=0", "maxplayers=16"));
			main.currList.Add(Server(GameServer.ServerGametype.bf2, "10.0.0.2", false, "hostname=Down", "mapname=Strike at Karkand", "numplayers=5", "maxplayers=64"));
			main.currList.Add(Server(GameServer.ServerGametype.bf2142, "10.0.0.3", true, "hostname=Titan", "mapname=Suez Canal"));
			ServerListTests.Select(main, "bf2");
			return main;
		}

		static string Names(frmMain main)
		{
			string names = "";
			// Rows are read in grid order and each name is followed by ';', so "Down;Up;" means
			// both rows, with Down first.
			foreach (DataGridViewRow row in ServerListTests.Grid(main).Rows) names += row.Cells["Name"].Value + ";";
			return names;
		}

		static void Check(frmMain main, string box)
		{
			// CheckBox.OnClick toggles the box as a user click does, so two calls restore its
			// first state; DoEvents lets queued UI work run before the grid is read.
			TestEnv.Call(TestEnv.Field<CheckBox>(main, box), "OnClick", EventArgs.Empty);
			Application.DoEvents();
		}

		static void CheckValue(frmMain main, string list, string value)
		{
			CheckedListBox lst = TestEnv.Field<CheckedListBox>(main, list);
			// IndexOf returns -1 for a value that is not listed, and GetItemChecked(-1) on the
			// next line would then throw.
			lst.SelectedIndex = lst.Items.IndexOf(value);
			// The item is toggled, so a second call with the same value unchecks it.
			lst.SetItemChecked(lst.SelectedIndex, !lst.GetItemChecked(lst.SelectedIndex));
			Application.DoEvents();
		}

		[Fact]
		public void HideUnreachableServersKeepsThroughFiltersAndARestart()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = Start(env);
				try
				{
					Assert.Equal("Down;Up;", Names(main));
					ServerListTests.Click(main, "bmnuHideNAServer");
					// Down is the unavailable server, so hiding unavailable servers leaves only
					// Up.
					Assert.Equal("Up;", Names(main));
					Check(main, "chkRanked");
					// Ticking and then unticking Ranked rebuilds the grid, and Down must stay
					// hidden through the rebuild.
					Check(main, "chkRanked");
					Assert.Equal("Up;", Names(main));
				}
				finally { TestEnv.CloseMain(main); }

				main = Start(env);
				try
				{
					// The button's checked state was restored from config.xml on the second start.
					Assert.True(TestEnv.Field<ToolStripButton>(main, "bmnuHideNAServer").Checked);
					Assert.Equal("Up;", Names(main));
					ServerListTests.Click(main, "bmnuHideNAServer");
					Assert.Equal("Down;Up;", Names(main));
					Check(main, "chkRanked");
					Check(main, "chkRanked");
					Assert.Equal("Down;Up;", Names(main));
				}
				finally { TestEnv.CloseMain(main); }
			}
		}

		[Fact]
		public void EachFilterNarrowsTheGridAndIsKeptPerGameOverARestart()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = Start(env);
				try
				{
					Check(main, "chkRanked");
					// Down has no bf2_ranked property, so Ranked leaves only Up.
					Assert.Equal("Up;", Names(main));
					Check(main, "chkRanked");
					Check(main, "chkMap");
					// With the Map filter on but no map chosen, no server is hidden.
					Assert.Equal("Down;Up;", Names(main));
					CheckValue(main, "lstMap", "Strike at Karkand");
					Assert.Equal("Down;", Names(main));
					Check(main, "chkNotEmpty");
					// Down has 5 players, so Not empty keeps it.
					Assert.Equal("Down;", Names(main));
					Check(main, "chkMaxPlayers");
					TestEnv.Field<ComboBox>(main, "cboMaxPlayers").SelectedItem = "32";
					// A limit of 32 max players removes Down, whose maxplayers is 64, which leaves
					// no rows.
					Assert.Equal("", Names(main));
					Check(main, "chkMaxPlayers");

					ServerListTests.Select(main, "bf2142");
					// Filters are kept per game: bf2142's Map box is unchecked, and Titan shows.
					Assert.False(TestEnv.Field<CheckBox>(main, "chkMap").Checked);
					Assert.Equal("Titan;", Names(main));
					ServerListTests.Select(main, "bf2");
					Assert.Equal("Down;", Names(main));
				}
				finally { TestEnv.CloseMain(main); }

				main = Start(env);
				try
				{
					Assert.True(TestEnv.Field<CheckBox>(main, "chkMap").Checked);
					Assert.True(TestEnv.Field<CheckBox>(main, "chkNotEmpty").Checked);
					// The combo keeps 32 even though its check box was unticked before the window
					// closed.
					Assert.Equal("32", TestEnv.Field<ComboBox>(main, "cboMaxPlayers").Text);
					Assert.Equal("Down;", Names(main));
					Check(main, "chkNotEmpty");
					Check(main, "chkMap");
					// With Map and Not empty cleared and Max players already off, both bf2 rows
					// return.
					Assert.Equal("Down;Up;", Names(main));
				}
				finally { TestEnv.CloseMain(main); }
			}
		}

		/// <summary>The active values of a game's Max players and Rounds filters in config.xml.</summary>
		static string ActiveValues(TestEnv env, int game)
		{
			string active = "";
			// GameList index 0 is bf2 and index 1 is bf2142 in this config; the file is read as it
			// was saved when the window closed.
			Game saved = (Game)new ProgramOptions().Deserialization(env.ConfigFile).GameList[game];
			foreach (string filter in new[] { "MaxPlayers", "Rounds" })
				foreach (FilterItemValue v in saved.getFilterItem(filter).ValueList)
					if (v.Active) active += filter + "=" + v.ItemValue + ";";
			return active;
		}

		[Fact]
		public void ComboChoicesStayWithTheirGameWhenTheOtherGameIsChosen()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = Start(env);
				try
				{
					TestEnv.Field<ComboBox>(main, "cboMaxPlayers").SelectedItem = "16";
					TestEnv.Field<ComboBox>(main, "cboRounds").SelectedItem = "3";
					ServerListTests.Select(main, "bf2142");
					// bf2142 has no Max players choice, so the combo shows empty text.
					Assert.Equal("", TestEnv.Field<ComboBox>(main, "cboMaxPlayers").Text);
					ServerListTests.Select(main, "bf2");
					Assert.Equal("16", TestEnv.Field<ComboBox>(main, "cboMaxPlayers").Text);
				}
				finally { TestEnv.CloseMain(main); }
				Assert.Equal("MaxPlayers=16;Rounds=3;", ActiveValues(env, 0));
				Assert.Equal("", ActiveValues(env, 1));
			}
		}

		[Fact]
		public void FilterChoiceStaysThroughTheBuddyAndOptionsDialogs()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = Start(env);
				try
				{
					Check(main, "chkRanked");
					// The handler is registered for the next modal form that matches, before the
					// Click below opens that form.
					TestEnv.OnModal(f => f is frmAddBuddy, f =>
					{
						TestEnv.Field<TextBox>(f, "txtPlayerName").Text = "Hand Buddy";
						TestEnv.Field<Button>(f, "cmdOK").PerformClick();
					});
					ServerListTests.Click(main, "mnuAddBuddyManual");
					// Cancel closes the options without changes; the test checks that the filter
					// choice survives the dialog.
					TestEnv.OnModal(f => f is frmProgramOptions, f => TestEnv.Field<Button>(f, "cmdCancel").PerformClick());
					ServerListTests.Click(main, "mnuProgramOptions");
					Assert.True(TestEnv.Field<CheckBox>(main, "chkRanked").Checked);
				}
				finally { TestEnv.CloseMain(main); }
				Game saved = (Game)new ProgramOptions().Deserialization(env.ConfigFile).GameList[0];
				Assert.True(saved.getFilterItem("Ranked").Active);
				// The buddy added by hand is saved together with the filter.
				Assert.Single(saved.GameBuddyList);
			}
		}
	}
}
