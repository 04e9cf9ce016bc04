/*
 * Checks the movie disabler dialog against a real Movies folder. The test creates .bik files and
 * .bik.bak copies under a Battlefield 2 folder, points the first game at it and removes the second
 * game from config.xml. It then opens the dialog, checks which boxes start ticked or disabled,
 * flips two of them and presses OK. Finally it asserts on the resulting file names and on the
 * warning about the second game's missing folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	public class MovieDisablerTests
	{
		[Fact]
		public void UncheckingRenamesAMovieToBakCheckingRenamesItBackAndAMissingFolderWarns()
		{
			using (TestEnv env = new TestEnv())
			{
				// The Movies folder sits in the bf2 mod folder under the game folder that the
				// options point at.
				string movies = Path.Combine(env.Dir, "BF2", "mods", "bf2", "Movies");
				Directory.CreateDirectory(movies);
				// Each file's content is its own name, so reading a file afterwards shows which
				// file ended up under that name.
				foreach (string movie in new[] { "Dice.bik", "EA.bik.bak", "Intro.bik", "Intro.bik.bak" }) File.WriteAllText(Path.Combine(movies, movie), movie);
				frmMain main = env.LoadMain();
				// The options are rewritten after the main window has loaded, so the dialog sees
				// them only if it reads config.xml when it opens.
				ProgramOptions options = new ProgramOptions().Deserialization(env.ConfigFile);
				((Game)options.GameList[0]).GameStartupPath = Path.Combine(env.Dir, "BF2");
				// Battlefield 2142 not in the options at all
				options.GameList.RemoveAt(1);
				options.Serialization(env.ConfigFile);
				try
				{
					Func<string> box = null;
					Func<string> dialog = TestEnv.OnModal(f => f is frmMovieDisabler, f =>
					{
						// Dice.bik exists unrenamed, so its box starts ticked; EA exists only as
						// .bak, so its box starts unticked.
						Assert.True(TestEnv.Field<CheckBox>(f, "chkBF2DiceLogo").Checked);
						Assert.False(TestEnv.Field<CheckBox>(f, "chkBF2EAGamesLogo").Checked);
						// The second game is absent from the options, so its movie boxes are
						// disabled.
						Assert.False(TestEnv.Field<CheckBox>(f, "chkBF2142DiceLogo").Enabled);
						TestEnv.Field<CheckBox>(f, "chkBF2DiceLogo").Checked = false;
						TestEnv.Field<CheckBox>(f, "chkBF2EAGamesLogo").Checked = true;
						// Message capture is armed before OK because the folder warning appears
						// while OK is handled.
						box = TestEnv.OnMessageBox();
						TabControl tabs = TestEnv.Field<TabControl>(f, "tabControl1");
						tabs.SelectedTab = TestEnv.Field<TabPage>(f, "tabBF2142");
						TestEnv.Field<Button>(f, "cmdOK").PerformClick();
					});
					ServerListTests.Click(main, "movieDisablerToolStripMenuItem");
					Assert.NotNull(dialog());
					// The captured text has the form caption|message.
					Assert.StartsWith("Folder missing|Battlefield 2142 - the Movies folder was not found.", box());
					// The names are sorted ordinally so the comparison does not depend on the
					// order the file system lists them in.
					string[] files = Array.ConvertAll(Directory.GetFiles(movies), Path.GetFileName);
					Array.Sort(files, StringComparer.Ordinal);
					// Intro.bik, ticked, is left as it is beside its .bak copy
					Assert.Equal(new[] { "Dice.bik.bak", "EA.bik", "Intro.bik", "Intro.bik.bak" }, files);
					// The content proves Intro.bik is still the original file and was not replaced
					// by its .bak copy.
					Assert.Equal("Intro.bik", File.ReadAllText(Path.Combine(movies, "Intro.bik")));
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	}
}
