using System;
using System.Linq;
using System.Windows.Forms;
using BFToolBox.Stubs;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>The jobs that talk to the central server, with its stand-in on 127.0.0.1:18765 (the tests' webserverPath).</summary>
	public class CentralServerTests
	{
		public static CentralServer StartCentral()
		{
			CentralServer central = new CentralServer(18765, null);
			central.Start();
			return central;
		}

		/// <summary>A server as a refresh leaves it: properties name, value, name, value ...</summary>
		public static GameServer Server(string game, int queryPort, params string[] properties)
		{
			GameServer server = new GameServer();
			server.GameType = (GameServer.ServerGametype)Enum.Parse(typeof(GameServer.ServerGametype), game);
			server.ServerIP = "127.0.0.1";
			server.ServerQueryPort = queryPort;
			server.ServerGamePort = queryPort + 1000;
			for (int i = 0; i < properties.Length; i += 2)
				server.PropertyList.Add(new GameServerProperty { PropertyName = properties[i], PropertyValue = properties[i + 1] });
			return server;
		}

		private static void Check(frmMain main, string name)
		{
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
				query.updateServerInList(Server("bf2", 29900, "hostname", "Ranked Busy", "numplayers", "10", "maxplayers", "32", "bf2_ranked", "1", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2", 29901, "hostname", "Unranked", "numplayers", "5", "maxplayers", "32", "bf2_ranked", "0", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2", 29902, "hostname", "Ranked Empty", "numplayers", "0", "maxplayers", "32", "bf2_ranked", "1", "bf2_reservedslots", "0"));
				query.updateServerInList(Server("bf2", 29903, "hostname", "Ranked Full", "numplayers", "30", "maxplayers", "32", "bf2_ranked", "1", "bf2_reservedslots", "2"));
				query.updateServerInList(Server("bf2142", 29904, "hostname", "Other Game", "numplayers", "10", "maxplayers", "32", "bf2142_ranked", "1"));
				frmMain main = env.LoadMain();
				try
				{
					TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
					tree.SelectedNode = tree.Nodes["root"].Nodes["bf2"];
					Check(main, "chkRanked");
					Check(main, "chkNotEmpty");
					Check(main, "chkNotFull");

					TestEnv.Call(main, "mnuListUpdate_Click", null, EventArgs.Empty);

					Assert.Equal(new[] { "Ranked Busy" }, main.currList.Cast<GameServer>().Select(s => s.getPropertyByName("hostname")));
					GameServer loaded = (GameServer)main.currList[0];
					Assert.Equal(GameServer.ListType.Normal, loaded.ServerListType);
					Assert.Equal(30900, loaded.ServerGamePort);
					DataGridView grid = TestEnv.Field<DataGridView>(main, "grdServerList");
					Assert.Equal(1, grid.Rows.Count);
					Assert.Equal("Ranked Busy", grid["Name", 0].Value);
				}
				finally
				{
					main.m_ReallyClose = true;
					main.Close();
					central.Stop();
				}
			}
		}

		[Fact]
		public void StoppedCentralServerGivesNullNoConnectionMessageAndNoSync()
		{
			using (TestEnv env = new TestEnv())
			{
				Assert.Null(new QueryBFToolBoxServer().queryServerList("bf2", ""));
				Assert.Null(new QueryBFToolBoxServer().getPlayerStaus("Tester", "bf2"));
				frmMain main = env.LoadMain();
				try
				{
					TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
					tree.SelectedNode = tree.Nodes["root"].Nodes["bf2"];
					Func<string> box = TestEnv.OnMessageBox();
					TestEnv.Call(main, "mnuListUpdate_Click", null, EventArgs.Empty);
					Assert.StartsWith("No connection|", box());

					// syncNow runs on a pool thread: an exception there would end the program.
					main.currList.Add(Server("bf2", 29900));
					((GameServer)main.currList[0]).DoUpdate = true;
					TestEnv.Call(main, "syncNow");
				}
				finally
				{
					main.m_ReallyClose = true;
					main.Close();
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
				query.logClientPlayer("Seen", "bf2");
				query.updatePlayerServer(new[] { "Elsewhere", "bf2142", "127.0.0.1", "29900" });
				Assert.Null(query.getPlayerStaus("Nobody", "bf2"));
				Assert.Null(query.getPlayerStaus("Seen", "bf2"));
				Assert.Null(query.getPlayerStaus("Elsewhere", "bf2"));
			}
			finally
			{
				central.Stop();
			}
		}
	}
}
