/*
 * Tests the client's calls to the central server, both through QueryBFToolBoxServer directly and
 * through frmMain's list Update, syncNow, join and buddy refresh. Each test that needs the service
 * starts its own CentralServer and stops it in finally. Helpers build GameServer objects holding
 * name/value properties, start Stubs game servers that answer from description files in the
 * TestEnv folder, and drive the form by reflection through TestEnv.Field and TestEnv.Call. Every
 * test that opens the window closes it with TestEnv.CloseMain before it stops any server.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BFToolBox.Stubs;
using Xunit;
using GameServerStandIn = BFToolBox.Stubs.GameServer;

namespace BFToolBox.Tests
{
	/// <summary>The jobs that talk to the central server, with its stand-in on 127.0.0.1:18765 (the tests' webserverPath).</summary>
	public class CentralServerTests
	{
		public static CentralServer StartCentral()
		{
			// Each test starts its own instance and stops it in finally, so the next test can bind
			// port 18765 again.
			CentralServer central = new CentralServer(18765, null);
			central.Start();
			return central;
		}

		/// <summary>A server as a refresh leaves it: properties name, value, name, value ...</summary>
		public static GameServer Server(string game, int queryPort, params string[] properties)
		{
			GameServer server = new GameServer();
			// The game text must spell a GameServer.ServerGametype member such as "bf2" or
			// "bf2142"; any other text makes Enum.Parse throw ArgumentException.
			server.GameType = (GameServer.ServerGametype)Enum.Parse(typeof(GameServer.ServerGametype), game);
			server.ServerIP = "127.0.0.1";
			server.ServerQueryPort = queryPort;
			// The game port is the query port plus 1000, so query port 29900 gives 30900, which
			// the first test reads back after the central round trip.
			server.ServerGamePort = queryPort + 1000;
			// Properties come in name/value pairs; an odd count makes properties[i + 1] throw
			// IndexOutOfRangeException on the last name.
			for (int i = 0; i < properties.Length; i += 2)
				server.PropertyList.Add(new GameServerProperty { PropertyName = properties[i], PropertyValue = properties[i + 1] });
			return server;
		}

		/// <summary>A game server stand-in on a free port, answering from the given description lines.</summary>
		private static GameServerStandIn StartGameServer(TestEnv env, params string[] lines)
		{
			// A Guid in the file name lets several servers share one TestEnv folder without
			// overwriting each other's description.
			string file = Path.Combine(env.Dir, "server" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllLines(file, lines);
			// Port 0 lets the stub take a free port, which callers later read back through its
			// Port property.
			GameServerStandIn server = new GameServerStandIn(0, file);
			server.Start();
			return server;
		}

		/// <summary>Puts the server into bf2's Favorites, selects that list and runs Server > Update (the refresh).</summary>
		private static GameServer RefreshFavorite(frmMain main, int queryPort)
		{
			GameServer favorite = Server("bf2", queryPort);
			// The server is marked Favorite so that the bf2;Favorite node, selected next, lists
			// it.
			favorite.ServerListType = GameServer.ListType.Favorite;
			main.currList.Add(favorite);
			TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
			tree.SelectedNode = tree.Nodes["root"].Nodes["bf2"].Nodes["bf2;Favorite"];
			TestEnv.Call(main, "mnuListUpdate_Click", null, EventArgs.Empty);
			// The refresh runs off the UI thread, so the wait lasts until the server turns
			// Available and the Ping menu is enabled again.
			Assert.True(TestEnv.WaitFor(() => favorite.Available && TestEnv.Field<ToolStripMenuItem>(main, "mnuListPing").Enabled));
			return favorite;
		}

		/// <summary>
		/// Closes the window once its pool threads have ended: under Mono, the close's
		/// Thread.Abort of a thread still at work now and then aborts the whole process.
		/// </summary>
		private static void Check(frmMain main, string name)
		{
			// Ticks the box, then invokes its _Click handler by reflection with the box as sender.
			CheckBox box = TestEnv.Field<CheckBox>(main, name);
			box.Checked = true;
			TestEnv.Call(main, name + "_Click", box, EventArgs.Empty);
		}

		[Fact]
		public void UpdateOnGameNodeLoadsTheCentralServersListNarrowedByTheActiveFilters()
		{
			CentralServer central = StartCentral();
			using (TestEnv env = new TestEnv())
			{
				QueryBFToolBoxServer query = new QueryBFToolBoxServer();
				// Only Ranked Busy passes every filter set below: Unranked has bf2_ranked 0,
				// Ranked Empty has 0 players, Ranked Full has 30 players plus 2 reserved slots of
				// 32, Ranked Big allows 64 players, and Other Game belongs to bf2142.
				query.updateServerInList(Server("bf2", 29900, "hostname", "Ranked Busy", "numplayers", "10", "maxplayers", "32", "bf2_ranked", "1", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2", 29901, "hostname", "Unranked", "numplayers", "5", "maxplayers", "32", "bf2_ranked", "0", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2", 29902, "hostname", "Ranked Empty", "numplayers", "0", "maxplayers", "32", "bf2_ranked", "1", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2", 29903, "hostname", "Ranked Full", "numplayers", "30", "maxplayers", "32", "bf2_ranked", "1", "bf2_reservedslots", "2"));
				query.updateServerInList(Server("bf2", 29905, "hostname", "Ranked Big", "numplayers", "10", "maxplayers", "64", "bf2_ranked", "1", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2142", 29904, "hostname", "Other Game", "numplayers", "10", "maxplayers", "32", "bf2142_ranked", "1"));
				frmMain main = env.LoadMain();
				try
				{
					TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
					// The game node itself is selected, not a list under it; Update on this node
					// loads the central server's list.
					tree.SelectedNode = tree.Nodes["root"].Nodes["bf2"];
					Check(main, "chkRanked");
					Check(main, "chkNotEmpty");
					Check(main, "chkNotFull");
					// The combo value is set before its check box is ticked.
					TestEnv.Field<ComboBox>(main, "cboMaxPlayers").SelectedItem = "32";
					Check(main, "chkMaxPlayers");

					TestEnv.Call(main, "mnuListUpdate_Click", null, EventArgs.Empty);

					Assert.Equal(new[] { "Ranked Busy" }, main.currList.Cast<GameServer>().Select(s => s.getPropertyByName("hostname")));
					GameServer loaded = (GameServer)main.currList[0];
					// A server loaded from the central list comes back as Normal, not as the list
					// type of any local list.
					Assert.Equal(GameServer.ListType.Normal, loaded.ServerListType);
					// 30900 is the 29900 + 1000 game port that was sent with updateServerInList,
					// so the value survives the round trip.
					Assert.Equal(30900, loaded.ServerGamePort);
					DataGridView grid = TestEnv.Field<DataGridView>(main, "grdServerList");
					Assert.Equal(1, grid.Rows.Count);
					Assert.Equal("Ranked Busy", grid["Name", 0].Value);
				}
				finally
				{
					TestEnv.CloseMain(main);
					central.Stop();
				}
			}
		}

		[Fact]
		public void StoppedCentralServerGivesNullNoConnectionMessageAndNoSync()
		{
			using (TestEnv env = new TestEnv())
			{
				// No CentralServer runs in this test, so both calls get no answer and return null.
				Assert.Null(new QueryBFToolBoxServer().queryServerList("bf2", ""));
				Assert.Null(new QueryBFToolBoxServer().getPlayerStatus("Tester", "bf2"));
				frmMain main = env.LoadMain();
				try
				{
					TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
					tree.SelectedNode = tree.Nodes["root"].Nodes["bf2"];
					// OnMessageBox captures the next message box, so the test can read its text
					// without blocking on it.
					Func<string> box = TestEnv.OnMessageBox();
					TestEnv.Call(main, "mnuListUpdate_Click", null, EventArgs.Empty);
					// Update on the game node reports the missing central server instead of
					// loading a list.
					Assert.StartsWith("No connection|", box());

					// syncNow runs on a pool thread: an exception there would end the program.
					main.currList.Add(Server("bf2", 29900));
					((GameServer)main.currList[0]).DoUpdate = true;
					// The test passes only if syncNow returns without throwing while nothing
					// listens at webserverPath.
					TestEnv.Call(main, "syncNow");
					// nor when something other than the service answers
					using (System.Net.HttpListener other = new System.Net.HttpListener())
					{
						// The listener takes the central server's own address, main.webserverPath.
						other.Prefixes.Add(main.webserverPath);
						other.Start();
						// It answers a single request with an HTML page instead of the service's
						// reply; the second syncNow must cope with that body.
						other.BeginGetContext(r => other.EndGetContext(r).Response.Close(System.Text.Encoding.UTF8.GetBytes("<html>Error</html>"), false), null);
						TestEnv.Call(main, "syncNow");
					}
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void UnknownPlayerOrPlayerOnNoServerGivesNull()
		{
			CentralServer central = StartCentral();
			try
			{
				QueryBFToolBoxServer query = new QueryBFToolBoxServer();
				// Seen is logged as a client player but is never tied to a server, and Elsewhere
				// is tied to a server under bf2142, so none of the three names has a bf2 server.
				query.logClientPlayer("Seen", "bf2");
				query.updatePlayerServer(new[] { "Elsewhere", "bf2142", "127.0.0.1", "29900" });
				Assert.Null(query.getPlayerStatus("Nobody", "bf2"));
				Assert.Null(query.getPlayerStatus("Seen", "bf2"));
				Assert.Null(query.getPlayerStatus("Elsewhere", "bf2"));
			}
			finally
			{
				central.Stop();
			}
		}
	
		[Fact]
		public void SyncAfterRefreshUploadsTheServerAndUpdateOnTheGameNodeListsIt()
		{
			CentralServer central = StartCentral();
			using (TestEnv env = new TestEnv())
			{
				// The stub's description makes the server ranked, with one player and game port
				// 16567.
				GameServerStandIn game = StartGameServer(env, "hostname=Synced Server", "hostport=16567", "numplayers=1", "maxplayers=16", "bf2_ranked=1", "player=Someone;1");
				frmMain main = env.LoadMain();
				try
				{
					// No upload call is made here, so the central list is polled until it holds
					// the one refreshed server.
					RefreshFavorite(main, game.Port);
					QueryBFToolBoxServer query = new QueryBFToolBoxServer();
					Assert.True(TestEnv.WaitFor(() => query.queryServerList("bf2", "").Count == 1));

					TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
					tree.SelectedNode = tree.Nodes["root"].Nodes["bf2"];
					// With Ranked ticked, the listed server appears only if it carries the
					// bf2_ranked value taken from its description.
					Check(main, "chkRanked");
					TestEnv.Call(main, "mnuListUpdate_Click", null, EventArgs.Empty);
					DataGridView grid = TestEnv.Field<DataGridView>(main, "grdServerList");
					Assert.Equal(1, grid.Rows.Count);
					Assert.Equal("Synced Server", grid["Name", 0].Value);
					// The QueryPort column holds the stub's port, which shows that the row is the
					// synced server.
					Assert.Equal(game.Port, grid["QueryPort", 0].Value);
				}
				finally
				{
					TestEnv.CloseMain(main);
					game.Stop();
					central.Stop();
				}
			}
		}

		[Fact]
		public void JoinReportsThePlayersServer()
		{
			CentralServer central = StartCentral();
			// The current directory is saved here and put back in finally, after the join.
			string dir = Directory.GetCurrentDirectory();
			using (TestEnv env = new TestEnv())
			{
				GameServerStandIn game = StartGameServer(env, "hostname=Join Me", "hostport=16567", "numplayers=0", "maxplayers=16");
				frmMain main = env.LoadMain();
				try
				{
					Game bf2 = main.currProgramOptions.GameList.Cast<Game>().First(g => g.GameType == Game.Gametype.bf2);
					// The game is launched as Game.exe from the test's base directory, under the
					// name Joiner that the central server is asked about below.
					bf2.GameStartupPath = AppDomain.CurrentDomain.BaseDirectory;
					bf2.GameExe = "Game.exe";
					bf2.GamePlayerName = "Joiner";
					RefreshFavorite(main, game.Port);

					TestEnv.Call(main, "mnuServerJoin_Click", null, EventArgs.Empty);

					QueryBFToolBoxServer query = new QueryBFToolBoxServer();
					ArrayList status = null;
					// The status is polled because it arrives after the join returns; field 1
					// holds the server IP and field 3 its query port as text.
					Assert.True(TestEnv.WaitFor(() => (status = query.getPlayerStatus("Joiner", "bf2")) != null));
					Assert.Equal("127.0.0.1", status[1]);
					Assert.Equal(game.Port.ToString(), status[3]);
				}
				finally
				{
					TestEnv.CloseMain(main);
					game.Stop();
					central.Stop();
					Directory.SetCurrentDirectory(dir);
				}
			}
		}

		[Fact]
		public void BuddyOnNoListedServerIsFoundThroughTheCentralServer()
		{
			CentralServer central = StartCentral();
			using (TestEnv env = new TestEnv())
			{
				GameServerStandIn game = StartGameServer(env, "hostname=Buddy Place", "hostport=16567", "numplayers=1", "maxplayers=16", "player=Pal;2");
				// Another client refreshed that server and uploaded it with its players.
				GameServer seen = Server("bf2", game.Port);
				GameServerList other = new GameServerList();
				// The embedded bf2 filter field names drive this refresh, which fills the server's
				// properties and Pal as its player before the upload.
				other.refreshServer(seen, other.getFilterFields("BFToolBox.Datas.bf2FilterFieldNames.txt"));
				new QueryBFToolBoxServer().updateServerInList(seen);
				frmMain main = env.LoadMain();
				try
				{
					Game bf2 = main.currProgramOptions.GameList.Cast<Game>().First(g => g.GameType == Game.Gametype.bf2);
					// Pal is a buddy only under bf2.
					bf2.GameBuddyList.Add(new Player { PlayerName = "Pal" });
					// The window's own list is empty, so Pal can be found only through the central
					// server.
					Assert.Empty(main.currList);

					TestEnv.Call(main, "cmnuRefreshBuddyList_Click", null, EventArgs.Empty);

					DataGridView buddies = TestEnv.Field<DataGridView>(main, "grdBuddyList");
					// The buddy check runs in the background, so the grid is polled until Pal's
					// row reads online.
					Assert.True(TestEnv.WaitFor(() => buddies.Rows.Count == 1 && (string)buddies["BuddyListCol_Status", 0].Value == "online"));
					Assert.Equal("Buddy Place", buddies["BuddyListCol_ServerName", 0].Value);
					Assert.Equal("127.0.0.1", buddies["BuddyListCol_ServerIP", 0].Value);
					// 16567 is the hostport the stub reports, not its query port.
					Assert.Equal("16567", buddies["BuddyListCol_ServerGamePort", 0].Value);
				}
				finally
				{
					TestEnv.CloseMain(main);
					game.Stop();
					central.Stop();
				}
			}
		}
	}
}
