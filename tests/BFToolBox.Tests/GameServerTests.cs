/*
 * Drives frmMain against two Stubs game servers on loopback, one answering as bf2 and one as
 * bf2142, each from its own description file, with the Stubs game assembly copied in as Game.exe.
 * GameServerStandIns builds this setup for each test: it writes config.xml from the embedded
 * standard config and adds one favorite per game pointing at that game's stub. It also sets each
 * game's exe, folder, player and password, gives bf2142 two buddies, and adds a profile per game.
 * GameServerTests selects tree nodes, starts refreshes through menu handlers, waits for the pool
 * thread to end and the menus to return to idle, and then reads the grids, Game.log or the saved
 * config.
 */
using System;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>
	/// Two stand-in game servers on free loopback ports, one per game, each in its game's Favorites
	/// (config.xml) and in a profile's General.con; the stand-in game as each game's executable.
	/// </summary>
	public class GameServerStandIns : IDisposable
	{
		public readonly TestEnv Env = new TestEnv();
		public readonly string Bf2File, Bf2142File, GameDir;
		public readonly Stubs.GameServer Bf2, Bf2142;

		public GameServerStandIns()
		{
			// Player entries are name;team pairs: under bf2, Alice is on team 1 and Bob and Carl
			// are on team 2; under bf2142, Dora is alone on team 1.
			Bf2File = Describe("bf2", "Stand-in BF2", "Strike At Karkand", "Alice;1", "Bob;2", "Carl;2");
			Bf2142File = Describe("bf2142", "Stand-in 2142", "Suez Canal", "Dora;1");
			// With port 0 each stub takes a free port, which is read back as Port for the
			// favorites and profiles.
			Bf2 = new Stubs.GameServer(0, Bf2File);
			Bf2142 = new Stubs.GameServer(0, Bf2142File);
			Bf2.Start();
			Bf2142.Start();
			GameDir = Path.Combine(Env.Dir, "game");
			Directory.CreateDirectory(GameDir);
			// The Stubs game assembly is copied under the exe name the games are set to launch, so
			// a join runs it inside GameDir.
			File.Copy(typeof(Stubs.Game).Assembly.Location, Path.Combine(GameDir, "Game.exe"));

			// The embedded standard config is both read and written as ISO-8859-1.
			File.WriteAllText(Env.ConfigFile, new StreamReader(typeof(frmMain).Assembly.GetManifestResourceStream("BFToolBox.Datas.standardConfig.xml"), Encoding.GetEncoding("ISO-8859-1")).ReadToEnd(), Encoding.GetEncoding("ISO-8859-1"));
			ProgramOptions options = new ProgramOptions().Deserialization(Env.ConfigFile);
			options.LanguageFile = "English.xml";
			foreach (Game game in options.GameList)
			{
				BFToolBoxFavorite fav = new BFToolBoxFavorite();
				fav.ServerIP = "127.0.0.1";
				// Game ports 16567 and 17567 match the hostport lines that Describe writes; the
				// query ports are the stubs' ports.
				fav.ServerGamePort = game.GameType == Game.Gametype.bf2 ? 16567 : 17567;
				fav.ServerQueryPort = game.GameType == Game.Gametype.bf2 ? Bf2.Port : Bf2142.Port;
				// The cast between the two enums relies on Game.Gametype and
				// GameServer.ServerGametype having the same numeric values.
				fav.GameType = (GameServer.ServerGametype)game.GameType;
				fav.ServerListType = GameServer.ListType.Favorite;
				game.BFToolBoxFavoriteList.Add(fav);
				game.GameExe = "Game.exe";
				game.GameStartupPath = GameDir;
				game.GamePlayerName = "Tester";
				game.GamePlayerPassword = "secret";
				if (game.GameType == Game.Gametype.bf2142)
				{
					Player buddy = new Player();
					buddy.PlayerName = "Dora";
					game.GameBuddyList.Add(buddy);
					buddy = new Player();
					buddy.PlayerName = "Zed";
					game.GameBuddyList.Add(buddy);
				}
			}
			options.Serialization(Env.ConfigFile);
			// bf2's profile names the stub with addServerHistory and bf2142's with
			// addFavouriteServer, both under the name "Old name".
			Env.AddProfile("Battlefield 2", "0001", "Tester", "GeneralSettings.addServerHistory \"127.0.0.1\" " + Bf2.Port + " \"Old name\"");
			Env.AddProfile("Battlefield 2142", "0001", "Tester", "GeneralSettings.addFavouriteServer \"127.0.0.1\" " + Bf2142.Port + " \"Old name\"");
		}

		private string Describe(string game, string name, string map, params string[] players)
		{
			string file = Path.Combine(Env.Dir, game + ".txt");
			StringBuilder s = new StringBuilder();
			// numplayers is the count of player lines, and the eleven lines from hostname to the
			// team2 name are the properties a bf2 query is expected to keep.
			s.AppendLine("hostname=" + name).AppendLine("gamever=1.50").AppendLine("mapname=" + map)
				.AppendLine("gametype=gpm_cq").AppendLine("numplayers=" + players.Length).AppendLine("maxplayers=32")
				.AppendLine("hostport=" + (game == "bf2" ? 16567 : 17567)).AppendLine(game + "_mapsize=64").AppendLine(game + "_ranked=1")
				.AppendLine(game + "_team1=MEC").AppendLine(game + "_team2=USMC");
			foreach (string p in players) s.AppendLine("player=" + p);
			s.AppendLine("team=MEC;10").AppendLine("team=USMC;20");
			File.WriteAllText(file, s.ToString());
			return file;
		}

		/// <summary>Puts a server first in bf2's Favorites.</summary>
		public void AddBf2Favorite(int port)
		{
			ProgramOptions options = new ProgramOptions().Deserialization(Env.ConfigFile);
			BFToolBoxFavorite fav = new BFToolBoxFavorite();
			fav.ServerIP = "127.0.0.1";
			fav.ServerQueryPort = port;
			fav.ServerListType = GameServer.ListType.Favorite;
			((Game)options.GameList[0]).BFToolBoxFavoriteList.Insert(0, fav);
			options.Serialization(Env.ConfigFile);
		}

		public frmMain Main()
		{
			return Env.LoadMain(Env.ConfigFile);
		}

		public static void Select(frmMain main, string node)
		{
			TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
			string[] keys = node.Split(';');
			TreeNode n = tree.Nodes["root"].Nodes[keys[0]];
			// A three-part key goes through the game's Profile node and then the profile's node;
			// for example, "bf2;LocalHistory;Tester" walks root, bf2, bf2;Profile and bf2;Tester,
			// then selects bf2;LocalHistory;Tester.
			if (keys.Length == 3) n = n.Nodes[keys[0] + ";Profile"].Nodes[keys[0] + ";" + keys[2]];
			// A two-part key such as "bf2;Favorite" is a direct child of the game node.
			tree.SelectedNode = n.Nodes[node];
		}

		public static object Cell(frmMain main, string column, int row = 0)
		{
			return TestEnv.Field<DataGridView>(main, "grdServerList")[column, row].Value;
		}

		public void Dispose()
		{
			// The stubs are stopped before the TestEnv folder that holds their description files
			// is disposed.
			Bf2.Stop();
			Bf2142.Stop();
			Env.Dispose();
		}
	}

	public class GameServerTests
	{
		private static DataGridView Grid(frmMain main, string name)
		{
			return TestEnv.Field<DataGridView>(main, name);
		}

		private static bool Idle(frmMain main)
		{
			// Idle means the menus are back at rest: Cancel is off, the tree and Ping are on, and
			// the progress bar is hidden.
			return !TestEnv.Field<ToolStripMenuItem>(main, "mnuCancel").Enabled && TestEnv.Field<TreeView>(main, "trvGames").Enabled
				&& TestEnv.Field<ToolStripMenuItem>(main, "mnuListPing").Enabled && !TestEnv.Field<ToolStripProgressBar>(main, "ProgressBar1").Visible;
		}

		/// <summary>Server > Update on the selected list, waiting until the refresh has ended.</summary>
		private static void Update(frmMain main, string handler = "mnuListUpdate_Click")
		{
			System.Threading.Thread refresh = Start(main, handler);
			// An ended thread alone is not enough; the menus must also be back to idle.
			Assert.True(TestEnv.WaitFor(() => !refresh.IsAlive && Idle(main)));
		}

		/// <summary>Runs the handler and returns the refresh thread it queued in the pool.</summary>
		private static System.Threading.Thread Start(frmMain main, string handler)
		{
			TestEnv.Call(main, handler, null, EventArgs.Empty);
			System.Threading.Thread refresh = null;
			// The pool is scanned after the handler has run; the last RefreshGameServer entry
			// wins, and null is returned if the handler queued none.
			foreach (ThreadPoolThread t in main.mainThreadPool)
				if (t.WorkType == ThreadType.RefreshGameServer) refresh = t.PoolThread;
			return refresh;
		}

		private static GameServer Server(frmMain main, int row = 0)
		{
			foreach (GameServer g in main.currList)
				if (g.ServerQueryPort.Equals(GameServerStandIns.Cell(main, "QueryPort", row)) && g.ServerListType.ToString() == (string)GameServerStandIns.Cell(main, "ServerListType", row)) return g;
			return null;
		}

		[Fact]
		public void RefreshFillsTheColumnsAndAStoppedServerKeepsItsDataMarkedUnavailable()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2;Favorite");
					Update(main);
					Assert.Equal("Stand-in BF2", GameServerStandIns.Cell(main, "Name"));
					Assert.Equal("Strike At Karkand", GameServerStandIns.Cell(main, "Map"));
					// Three players come from the Alice, Bob and Carl lines.
					Assert.Equal(3, GameServerStandIns.Cell(main, "PlayerNum"));
					Assert.Equal(32, GameServerStandIns.Cell(main, "MaxPlayers"));
					Assert.Equal(16567, GameServerStandIns.Cell(main, "GamePort"));
					// MapSize 64 comes from bf2_mapsize, and Ranked true comes from bf2_ranked=1.
					Assert.Equal(64, GameServerStandIns.Cell(main, "MapSize"));
					Assert.Equal(true, GameServerStandIns.Cell(main, "Ranked"));
					Assert.Equal(true, GameServerStandIns.Cell(main, "Available"));

					// bf2142's challenge query, for the server in the profile's General.con
					GameServerStandIns.Select(main, "bf2142;LocalFavorite;Tester");
					Update(main);
					Assert.Equal("Stand-in 2142", GameServerStandIns.Cell(main, "Name"));
					Assert.Equal("Suez Canal", GameServerStandIns.Cell(main, "Map"));

					s.Bf2.Stop();
					GameServerStandIns.Select(main, "bf2;Favorite");
					Update(main);
					// The stopped server keeps its last name but is marked unavailable.
					Assert.Equal("Stand-in BF2", GameServerStandIns.Cell(main, "Name"));
					Assert.Equal(false, GameServerStandIns.Cell(main, "Available"));

					TestEnv.Field<ToolStripButton>(main, "bmnuHideNAServer").PerformClick();
					// The list's only server is down, so hiding unavailable servers empties the
					// grid.
					Assert.Equal(0, Grid(main, "grdServerList").Rows.Count);
				}
				finally { TestEnv.CloseMain(main); }
			}
		}

		[Fact]
		public void PingFillsThePingColumnAndCancelDuringARefreshRestoresTheIdleMenus()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2;Favorite");
					Update(main);
					// A ping set high by hand shows whether Ping measures the server again.
					Server(main).ServerPing = 999;
					// Rewriting the description shows whether Ping also re-reads the server; the
					// name stays unchanged below.
					File.WriteAllText(s.Bf2File, "hostname=Renamed\n");
					Update(main, "mnuListPing_Click");
					Assert.True((long)GameServerStandIns.Cell(main, "Ping") < 500);
					Assert.Equal("Stand-in BF2", GameServerStandIns.Cell(main, "Name"));

					s.Bf2.Stop();
					System.Threading.Thread refresh = Start(main, "mnuListUpdate_Click");
					// Cancel becomes enabled while the refresh waits on the stopped stub; the wait
					// allows up to 3000 ms.
					Assert.True(TestEnv.WaitFor(() => TestEnv.Field<ToolStripMenuItem>(main, "mnuCancel").Enabled, 3000));
					TestEnv.Field<ToolStripButton>(main, "bmnuCancel").PerformClick();
					// The menus are already idle right after Cancel, before the thread has ended.
					Assert.True(Idle(main));
					Assert.True(TestEnv.WaitFor(() => !refresh.IsAlive));
					// The condition is never true, so this is a 200 ms pause that checks the
					// ending thread does not undo the idle menus.
					TestEnv.WaitFor(() => false, 200);
					Assert.True(Idle(main));
					// The cancelled refresh left the old data in place.
					Assert.Equal("Stand-in BF2", GameServerStandIns.Cell(main, "Name"));
				}
				finally { TestEnv.CloseMain(main); }
			}
		}

		[Fact]
		public void SelectingAServerShowsItsDetailsPlayersByTeamAndMapPicture()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				// The picture is placed under images/bf2/<map name>/maps/<map size>.png below the
				// app folder; 64 matches bf2_mapsize.
				string maps = Path.Combine(TestEnv.AppDir, "images", "bf2", "Strike At Karkand", "maps");
				Directory.CreateDirectory(maps);
				// The unusual width of 37 lets the asserts tell this picture apart.
				using (Bitmap map = new Bitmap(37, 21)) map.Save(Path.Combine(maps, "64.png"), System.Drawing.Imaging.ImageFormat.Png);
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2;LocalHistory;Tester");
					Update(main);
					Grid(main, "grdServerList").Rows[0].Selected = true;
					TestEnv.Call(main, "grdServerList_SelectionChanged", null, EventArgs.Empty);
					DataGridView details = Grid(main, "grdServerDetail");
					bool shown = false;
					foreach (DataGridViewRow r in details.Rows)
						shown |= "bf2_team2".Equals(r.Cells[0].Value) && "USMC".Equals(r.Cells[1].Value);
					Assert.True(shown);
					DataGridView team1 = Grid(main, "grdTeam1"), team2 = Grid(main, "grdTeam2");
					// The team grids' headers carry the names given by bf2_team1 and bf2_team2.
					Assert.Equal("MEC", team1.Columns[0].HeaderText);
					Assert.Equal("USMC", team2.Columns[0].HeaderText);
					Assert.Equal(new[] { "Alice" }, Names(team1));
					// Players land in the grid of their team number: team 1 holds Alice, team 2
					// holds Bob and Carl.
					Assert.Equal(new[] { "Bob", "Carl" }, Names(team2));
					Assert.Equal(37, TestEnv.Field<PictureBox>(main, "PicServerPicture").Image.Width);

					string mapPic = null;
					// The handler records the dialog's mapPic and closes the dialog; seen() being
					// non-null shows the dialog was opened.
					Func<string> seen = TestEnv.OnModal(f => f is frmPictures, f => { mapPic = ((frmPictures)f).mapPic; f.Close(); });
					TestEnv.Call(main, "PicServerPicture_Click", null, EventArgs.Empty);
					Assert.NotNull(seen());
					Assert.EndsWith("64.png", mapPic);

					// a map file that is no picture shows the error image, here and in the dialog
					File.WriteAllText(Path.Combine(maps, "64.png"), "no picture");
					TestEnv.Call(main, "grdServerList_SelectionChanged", null, EventArgs.Empty);
					PictureBox picture = TestEnv.Field<PictureBox>(main, "PicServerPicture");
					// A map file that fails to load leaves the PictureBox showing its own
					// ErrorImage.
					Assert.Same(picture.ErrorImage, picture.Image);
					bool errorImage = false;
					seen = TestEnv.OnModal(f => f is frmPictures, f =>
					{
						PictureBox map = TestEnv.Field<PictureBox>(f, "pictureBoxMapPic");
						errorImage = map.Image == map.ErrorImage;
						f.Close();
					});
					TestEnv.Call(main, "PicServerPicture_Click", null, EventArgs.Empty);
					Assert.NotNull(seen());
					Assert.True(errorImage);
				}
				finally { TestEnv.CloseMain(main); }
			}
		}

		[Fact]
		public void FavoritesAddedByHandAndRefreshedAreSavedWithTheirNamesOnClose()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2;Favorite");
					// Adds the bf2142 stub by hand to bf2's Favorites, by IP and query port, so
					// both servers are refreshed together.
					ServerListTests.AddByHand(main, "127.0.0.1", "1", s.Bf2142.Port.ToString());
					Update(main);
				}
				finally { TestEnv.CloseMain(main); }
				string saved = "";
				foreach (BFToolBoxFavorite fav in ((Game)new ProgramOptions().Deserialization(s.Env.ConfigFile).GameList[0]).BFToolBoxFavoriteList)
					saved += fav.getPropertyByName("hostname") + ":" + fav.getPropertyByName("hostport") + ";";
				// Both favorites are saved in list order with the hostname and hostport their
				// refresh returned; the second is the bf2142 stub with 17567.
				Assert.Equal("Stand-in BF2:16567;Stand-in 2142:17567;", saved);
			}
		}

		private static string[] Names(DataGridView grid)
		{
			string[] names = new string[grid.Rows.Count];
			// Column 0 of a team grid holds the player names.
			for (int i = 0; i < names.Length; i++) names[i] = (string)grid[0, i].Value;
			return names;
		}

		private static string[] Log(GameServerStandIns s, int lines)
		{
			string log = Path.Combine(s.GameDir, "Game.log");
			// Polls until the log has at least the given number of lines; each launch adds two,
			// first the working folder and then the command line.
			Assert.True(TestEnv.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length >= lines));
			return File.ReadAllLines(log);
		}

		[Fact]
		public void JoinStartsTheGameInItsFolderWithTheFilledTemplate()
		{
			string cwd = Environment.CurrentDirectory;
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					// A profile's list knows only the query port: the game port is the one the server reports.
					GameServerStandIns.Select(main, "bf2;LocalHistory;Tester");
					Update(main);
					TestEnv.Call(main, "mnuServerJoin_Click", null, EventArgs.Empty);
					string[] log = Log(s, 2);
					Assert.Equal(s.GameDir, log[0]);
					// The command line is the template, +menu 1 +fullscreen 1 and so on, filled
					// with the IP, game port 16567 from hostport, and the player's name and
					// password.
					Assert.EndsWith("Game.exe +menu 1 +fullscreen 1 +joinServer 127.0.0.1 +port 16567 +playerName Tester +playerPassword secret", log[1].TrimEnd());

					TestEnv.Call(main, "grdServerList_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
					// A double-click on the row joins again and writes the same command as the
					// fourth log line.
					Assert.Equal(log[1], Log(s, 4)[3]);

					s.Bf2.Stop();
					Update(main);
					Func<string> box = TestEnv.OnMessageBox();
					TestEnv.Call(main, "grdServerList_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
					// An unavailable server is refused with a message, and no third launch reaches
					// the log, which keeps 4 lines.
					Assert.StartsWith("Server not available", box());
					Assert.Equal(4, File.ReadAllLines(Path.Combine(s.GameDir, "Game.log")).Length);
				}
				finally
				{
					TestEnv.CloseMain(main);
					Environment.CurrentDirectory = cwd;
				}
			}
		}
	
		private static void RefreshBuddies(frmMain main)
		{
			// A check still at work would be aborted by the new one, maybe halfway through saving.
			TestEnv.WaitFor(() => main.mainThreadPool.Cast<ThreadPoolThread>().All(t => !t.PoolThread.IsAlive), 30000);
			// The BuddyCheck thread this handler queues is found by name below and awaited.
			TestEnv.Call(main, "cmnuRefreshBuddyList_Click", null, EventArgs.Empty);
			System.Threading.Thread check = null;
			foreach (ThreadPoolThread t in main.mainThreadPool)
				if (t.Name == "BuddyCheck") check = t.PoolThread;
			Assert.True(TestEnv.WaitFor(() => !check.IsAlive));
			// DoEvents lets the buddy grid take in the check's results before it is read.
			Application.DoEvents();
		}

		private static string[] Buddy(frmMain main, string name)
		{
			DataGridView grid = Grid(main, "grdBuddyList");
			for (int i = 0; i < grid.Rows.Count; i++)
				if (name.Equals(grid["BuddyListCol_Name", i].Value))
				{
					// The row is also selected, so buddy menus such as Join act on it.
					grid.Rows[i].Selected = true;
					return new[] { (string)grid["BuddyListCol_Status", i].Value, (string)grid["BuddyListCol_ServerName", i].Value };
				}
			return null;
		}

		[Fact]
		public void ABuddyOnAListedServerShowsOnlineWithThatServer()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					// The Buddy tracker tab is brought forward before the check runs.
					TestEnv.Field<TabControl>(main, "tabControl1").SelectedTab = TestEnv.Field<TabPage>(main, "tabBuddyTracker");
					GameServerStandIns.Select(main, "bf2142;Favorite");
					// Refreshing bf2142's Favorites loads the stub on which Dora plays.
					Update(main);
					RefreshBuddies(main);
					Assert.Equal(new[] { "online", "Stand-in 2142" }, Buddy(main, "Dora"));
					// Zed plays on no listed server, so he is offline with an empty server name.
					Assert.Equal(new[] { "offline", "" }, Buddy(main, "Zed"));
					foreach (DataGridViewRow r in Grid(main, "grdBuddyList").Rows)
						Assert.Equal("offline".Equals(r.Cells["BuddyListCol_Status"].Value), r.InheritedStyle.ForeColor == Color.DarkSalmon);
				}
				finally { TestEnv.CloseMain(main); }
			}
		}

		[Fact]
		public void APlayerAddedFromATeamGridBecomesABuddyWhoseServerCanBeJoined()
		{
			string cwd = Environment.CurrentDirectory;
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2;LocalHistory;Tester");
					Update(main);
					TestEnv.Call(main, "grdServerList_SelectionChanged", null, EventArgs.Empty);
					DataGridView team2 = Grid(main, "grdTeam2");
					// Row 1 of team 2 is Carl, who follows Bob.
					team2.Rows[1].Selected = true;
					TestEnv.Call(main, "cmnuPlayerTeam2Add2Buddy_Click", null, EventArgs.Empty);
					TestEnv.Field<TabControl>(main, "tabControl1").SelectedTab = TestEnv.Field<TabPage>(main, "tabBuddyTracker");
					RefreshBuddies(main);
					Assert.Equal(new[] { "online", "Stand-in BF2" }, Buddy(main, "Carl"));
					// The new buddy is already in config.xml before the window closes.
					Assert.Contains("<PlayerName>Carl</PlayerName>", File.ReadAllText(s.Env.ConfigFile));

					TestEnv.Call(main, "mnuBuddyJoinServer_Click", null, EventArgs.Empty);
					// The buddy's server is joined on game port 16567.
					Assert.Contains("+joinServer 127.0.0.1 +port 16567 ", Log(s, 2)[1]);
				}
				finally
				{
					TestEnv.CloseMain(main);
					Environment.CurrentDirectory = cwd;
				}
			}
		}
	
		private static GameServer Query(GameServer.ServerGametype game, int port)
		{
			GameServer server = new GameServer();
			server.ServerIP = "127.0.0.1";
			server.ServerQueryPort = port;
			server.GameType = game;
			GameServerList list = new GameServerList();
			// The filter field names come from the embedded resource named after the game, such as
			// BFToolBox.Datas.bf2FilterFieldNames.txt.
			list.refreshServer(server, list.getFilterFields("BFToolBox.Datas." + game + "FilterFieldNames.txt"));
			return server;
		}

		private static string Players(GameServer server)
		{
			string s = "";
			// Each player is written as name:team@server name followed by ';'.
			foreach (Player p in server.PlayerList) s += p.PlayerName + ":" + p.PlayerTeam + "@" + p.PlayerServerName + ";";
			return s;
		}

		[Fact]
		public void BothQueryFormsGiveTheFilterPropertiesAndThePlayersWithTheirTeams()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				// Appends a property that is not among the filter names and a fourth player.
				File.AppendAllText(s.Bf2File, "bf2_unlisted=1\nplayer=Buddy One;1\n");
				GameServer bf2 = Query(GameServer.ServerGametype.bf2, s.Bf2.Port);
				Assert.True(bf2.Available);
				Assert.Equal("Alice:1@Stand-in BF2;Bob:2@Stand-in BF2;Carl:2@Stand-in BF2;Buddy One:1@Stand-in BF2;", Players(bf2));
				Assert.Equal("MEC", bf2.getPropertyByName("bf2_team1"));
				// bf2_unlisted is dropped, so getPropertyByName returns "".
				Assert.Equal("", bf2.getPropertyByName("bf2_unlisted"));
				// 11 is the number of property lines Describe writes, from hostname through
				// bf2_team2.
				Assert.Equal(11, bf2.PropertyList.Count);
				// the same reply in three packets, 0, 1 and the last, in that order
				File.AppendAllText(s.Bf2File, "packets=3\n");
				// The split reply must give the same four players as the single-packet reply.
				Assert.Equal("Alice:1@Stand-in BF2;Bob:2@Stand-in BF2;Carl:2@Stand-in BF2;Buddy One:1@Stand-in BF2;", Players(Query(GameServer.ServerGametype.bf2, s.Bf2.Port)));

				// bf2142 is queried in its own form against its own stub.
				GameServer bf2142 = Query(GameServer.ServerGametype.bf2142, s.Bf2142.Port);
				Assert.True(bf2142.Available);
				Assert.Equal("Dora:1@Stand-in 2142;", Players(bf2142));
				Assert.Equal("USMC", bf2142.getPropertyByName("bf2142_team2"));
			}
		}

		[Fact]
		public void AnUnansweredQueryMarksTheServerUnavailableAndKeepsItsData()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			{
				int[] ports = { s.Bf2.Port, s.Bf2142.Port };
				s.Bf2.Stop();
				s.Bf2142.Stop();
				foreach (GameServer.ServerGametype game in new[] { GameServer.ServerGametype.bf2, GameServer.ServerGametype.bf2142 })
				{
					GameServer server = new GameServer();
					server.ServerIP = "127.0.0.1";
					// ports is indexed by the enum, so bf2 must be 0 and bf2142 must be 1.
					server.ServerQueryPort = ports[(int)game];
					server.GameType = game;
					server.Available = true;
					GameServerProperty name = new GameServerProperty();
					name.PropertyName = "hostname";
					name.PropertyValue = "Old";
					server.PropertyList.Add(name);
					// One empty player shows whether the player list is kept when the query fails.
					server.PlayerList.Add(new Player());
					// Only hostname is passed as a filter field.
					new GameServerList().refreshServer(server, new ArrayList { "hostname" });
					Assert.False(server.Available);
					Assert.Equal("Old", server.getPropertyByName("hostname"));
					Assert.Single(server.PlayerList);
				}
			}
		}

		[Fact]
		public void JoinFillsEveryPlaceholderAndNeedsTheGameFolder()
		{
			string cwd = Environment.CurrentDirectory;
			using (GameServerStandIns s = new GameServerStandIns())
			{
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2142;Favorite");
					Update(main);
					Game game = (Game)main.currProgramOptions.GameList[1];
					// Braced placeholders are replaced by server and player values; the startup
					// options are appended after the filled template.
					game.GameStartupTemplate = "+joinServer {SERVERIP}:{SERVERPORT} +name {PLAYERNAME} +pass {PLAYERPASSWORD} +soldier {SOLDIERNAME}";
					game.GameStartupOptions = "+modPath mods/bf2142";
					game.GameSoldierName = "Sol";
					TestEnv.Call(main, "mnuServerJoin_Click", null, EventArgs.Empty);
					// 17567 is the game port from the bf2142 stub's hostport.
					Assert.EndsWith("Game.exe +joinServer 127.0.0.1:17567 +name Tester +pass secret +soldier Sol +modPath mods/bf2142", Log(s, 2)[1].TrimEnd());

					// Points the game at a folder that does not exist.
					game.GameStartupPath = Path.Combine(s.Env.Dir, "missing");
					Func<string> box = TestEnv.OnMessageBox();
					TestEnv.Call(main, "mnuServerJoin_Click", null, EventArgs.Empty);
					Assert.StartsWith("Game not found", box());
					// The log still holds only the two lines of the first launch.
					Assert.Equal(2, File.ReadAllLines(Path.Combine(s.GameDir, "Game.log")).Length);
				}
				finally
				{
					TestEnv.CloseMain(main);
					Environment.CurrentDirectory = cwd;
				}
			}
		}
	
		[Fact]
		public void ARefreshOfSeveralServersEndsIdleAfterACancelledOneOrWhenAServerIsDeletedMeanwhile()
		{
			using (GameServerStandIns s = new GameServerStandIns())
			using (System.Net.Sockets.UdpClient silent = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0)))
			{
				// A second stub that answers from the bf2142 description but is listed under bf2.
				Stubs.GameServer other = new Stubs.GameServer(0, s.Bf2142File);
				other.Start();
				// listed other, silent, bf2: not in the grid's order by name
				s.AddBf2Favorite(((System.Net.IPEndPoint)silent.Client.LocalEndPoint).Port);
				s.AddBf2Favorite(other.Port);
				frmMain main = s.Main();
				try
				{
					GameServerStandIns.Select(main, "bf2;Favorite");
					Update(main);
					// cancelled while it waits for the silent server: the next Update stops it
					System.Threading.Thread cancelled = Start(main, "mnuListUpdate_Click");
					// A progress value of 1 means the first server is done and the refresh is
					// waiting on the silent one.
					Assert.True(TestEnv.WaitFor(() => TestEnv.Field<ToolStripProgressBar>(main, "ProgressBar1").Value == 1, 3000));
					TestEnv.Field<ToolStripButton>(main, "bmnuCancel").PerformClick();
					System.Threading.Thread refresh = Start(main, "mnuListUpdate_Click");
					// The cancelled thread must end within 200 ms of the new Update.
					Assert.True(TestEnv.WaitFor(() => !cancelled.IsAlive, 200));
					Assert.True(TestEnv.WaitFor(() => !refresh.IsAlive && Idle(main)));
					// The grid holds three rows: the bf2 stub, other and silent; by name order the
					// bf2 stub is row 2.
					Assert.Equal(3, Grid(main, "grdServerList").Rows.Count);
					Assert.Equal("Stand-in BF2", GameServerStandIns.Cell(main, "Name", 2));

					refresh = Start(main, "mnuListUpdate_Click");
					Assert.True(TestEnv.WaitFor(() => TestEnv.Field<ToolStripMenuItem>(main, "mnuCancel").Enabled, 3000));
					Grid(main, "grdServerList").Rows[2].Selected = true;
					// Deletes row 2, the bf2 stub, while the refresh is still running.
					TestEnv.Call(main, "mnuServerDelete_Click", null, EventArgs.Empty);
					Assert.True(TestEnv.WaitFor(() => !refresh.IsAlive));
					Application.DoEvents();
					Assert.True(Idle(main));
					// The refresh still ends idle, and two rows remain.
					Assert.Equal(2, Grid(main, "grdServerList").Rows.Count);

					// a server by a name that gives no address, listed first, is unavailable; the others are refreshed
					GameServer named = CentralServerTests.Server("bf2", 29900);
					// Names under the reserved .invalid domain never resolve.
					named.ServerIP = "nosuchhost.invalid";
					named.ServerListType = GameServer.ListType.Favorite;
					main.currList.Insert(0, named);
					// LoadServerList redraws the grid from currList, so the new server appears
					// before the refresh.
					TestEnv.Call(main, "LoadServerList");
					// other answers from the same file as s.Bf2142, so its reply now names it
					// Renamed.
					File.WriteAllText(s.Bf2142File, "hostname=Renamed\n");
					Update(main);
					Assert.False(named.Available);
					// Despite the failed lookup, other is still refreshed and shows its new name
					// in row 2.
					Assert.Equal("Renamed", GameServerStandIns.Cell(main, "Name", 2));
				}
				finally
				{
					TestEnv.CloseMain(main);
					other.Stop();
				}
			}
		}
	}
}
