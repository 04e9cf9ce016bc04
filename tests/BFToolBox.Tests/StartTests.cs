/*
 * Checks a first start against a fresh profile: the config file the window writes, the tree it
 * builds for both games with their favourites and the profile's history, and the server grid
 * filled when that history node is selected.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstStartWritesConfigAndShowsGamesProfilesAndTheirServers()
		{
			using (TestEnv env = new TestEnv())
			{
				env.AddProfile("Battlefield 2", "0001", "Tester",
					"GeneralSettings.addServerHistory \"10.0.0.5\" 29900 \"History Server\"",
					"GeneralSettings.addFavouriteServer \"10.0.0.6\" 29901 \"Fav Server\"");
				string configFile = Path.Combine(env.Dir, "config.xml");
				// The window writes its configuration to the path given here, which lies in the
				// test's temporary folder, so the assertions below read that copy.
				frmMain main = env.LoadMain(configFile);
				try
				{
					Assert.True(File.Exists(configFile));
					ProgramOptions saved = new ProgramOptions().Deserialization(configFile);
					Assert.Equal(2, saved.GameList.Count);
					Assert.Equal("English.xml", saved.LanguageFile);

					TreeView tree = TestEnv.Field<TreeView>(main, "trvGames");
					// Nodes are looked up by key (game, then game;kind, then game;kind;profile). A
					// missing key returns null, and the chained lookup fails at the next step.
					TreeNode root = tree.Nodes["root"];
					Assert.Equal("Battlefield 2", root.Nodes["bf2"].Text);
					Assert.NotNull(root.Nodes["bf2"].Nodes["bf2;Favorite"]);
					Assert.NotNull(root.Nodes["bf2142"].Nodes["bf2142;Favorite"]);
					TreeNode profile = root.Nodes["bf2"].Nodes["bf2;Profile"].Nodes["bf2;Tester"];
					Assert.NotNull(profile.Nodes["bf2;LocalHistory;Tester"]);

					tree.SelectedNode = profile.Nodes["bf2;LocalHistory;Tester"];
					DataGridView grid = TestEnv.Field<DataGridView>(main, "grdServerList");
					Assert.Equal(1, grid.Rows.Count);
					Assert.Equal("History Server", grid["Name", 0].Value);
					Assert.Equal(2, main.currList.Count);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	}
}
