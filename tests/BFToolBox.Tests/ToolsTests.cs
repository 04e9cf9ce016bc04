/*
 * Drives the Extras > Tools dialogs against a game folder built in the test's temporary directory,
 * holding mods with descriptions, logos and one-colour map pictures. Each test changes config.xml
 * after the main window has started and before the Tools menu is clicked, so the dialogs read the
 * changed game settings when they open. OpenTool queues timer handlers for the Tools dialog and
 * then for the chosen tool, and each handler acts once its form is in its modal loop. The
 * assertions run after the modal calls have returned and the handlers have filled the captured
 * variables.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>Extras > Tools: the mod launcher and the map pictures, on a game folder built here.</summary>
	public class ToolsTests
	{
		/// <summary>Writes an uncompressed 32-bit DDS in one colour (the games name theirs *.png).</summary>
		static void WriteDds(string path, int size, Color color)
		{
			// A 128-byte header is followed by four bytes per pixel, so a size of 8 gives 128 +
			// 8*8*4 = 384 bytes. put copies an int's bytes to a byte offset.
			byte[] dds = new byte[128 + size * size * 4];
			Action<int, int> put = (at, v) => BitConverter.GetBytes(v).CopyTo(dds, at);
			"DDS ".Select(c => (byte)c).ToArray().CopyTo(dds, 0);
			put(4, 124); put(8, 0x100F); put(12, size); put(16, size); put(20, size * 4);
			put(76, 32); put(80, 0x41); put(88, 32);
			put(92, 0xFF0000); put(96, 0xFF00); put(100, 0xFF); put(104, unchecked((int)0xFF000000)); put(108, 0x1000);
			// Each pixel is stored as blue, green, red and then opaque alpha, so Color.Red is
			// written as 0, 0, 255, 255.
			for (int i = 128; i < dds.Length; i += 4)
			{
				dds[i] = color.B; dds[i + 1] = color.G; dds[i + 2] = color.R; dds[i + 3] = 255;
			}
			// The Levels\map\Info folders are created first because WriteAllBytes does not create
			// missing directories.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, dds);
		}

		/// <summary>mods\&lt;mod&gt; with its mod.desc, a PNG logo and one menuMap per map.</summary>
		static void AddMod(string game, string mod, params string[] maps)
		{
			string dir = Path.Combine(game, "mods", mod);
			Directory.CreateDirectory(dir);
			// The title is the folder name plus " Title", which the launcher lists and shows. The
			// logo is a blank 40 by 20 PNG, whose size the launcher test checks.
			File.WriteAllText(Path.Combine(dir, "mod.desc"), "<?xml version=\"1.0\"?><mod><title>" + mod + " Title</title>"
				+ "<desc>About " + mod + "</desc><version>1.2</version><url>www.example.org/" + mod + "</url><logo>logo.png</logo></mod>");
			using (Bitmap logo = new Bitmap(40, 20))
				logo.Save(Path.Combine(dir, "logo.png"), ImageFormat.Png);
			// Each map gets an 8 by 8 red picture at mods\mod\Levels\map\Info\map_menuMap.png.
			foreach (string map in maps)
				WriteDds(Path.Combine(dir, "Levels", map, "Info", map + "_menuMap.png"), 8, Color.Red);
		}

		/// <summary>Starts the main window (config.xml from the defaults), then sets bf2's folder in it.</summary>
		static frmMain StartWithGame(TestEnv env, string gameDir, string profile)
		{
			// The window starts first and writes config.xml from the defaults, so there is a file
			// to load and change. The dialogs opened later read the saved changes themselves.
			frmMain main = env.LoadMain();
			ProgramOptions options = new ProgramOptions().Deserialization(env.ConfigFile);
			// Only the first game's folder is set. The second game keeps none, which the launcher
			// warns about when switched to it.
			Game bf2 = (Game)options.GameList[0];
			bf2.GameStartupPath = gameDir;
			bf2.GameStartupOptions = "+restart 1";
			if (profile != null)
			{
				bf2.GamePlayerName = profile;
				// A profile entry with a password puts +playerName and +playerPassword on the
				// launch line. Without one, the launcher refuses to start and shows the player
				// options warning.
				bf2.GamePlayerProfileList.Add(new GamePlayerProfile { Name = profile, Password = "secret" });
			}
			options.Serialization(env.ConfigFile);
			return main;
		}

		/// <summary>Opens Extras > Tools and there the button's tool; then action runs in the tool.</summary>
		static void OpenTool<T>(frmMain main, string button, Action<Form> action)
		{
			// Both handlers must be queued before the click, because the click blocks in the Tools
			// dialog's modal loop. The tool's handler matches only once the button opens the tool.
			// Closing the tool hands back to the Tools handler, which then closes Tools.
			TestEnv.OnModal(f => f is T, f => { action(f); f.Close(); });
			TestEnv.OnModal(f => f is frmTools, f => { TestEnv.Field<Button>(f, button).PerformClick(); f.Close(); });
			ToolStripMenuItem tools = TestEnv.Field<ToolStripMenuItem>(main, "mnuTools");
			Assert.True(tools.Available);
			tools.PerformClick();
		}

		static void Close(frmMain main)
		{
			TestEnv.CloseMain(main);
		}

		/// <summary>The game stand-in (stubs/Game), built beside the tests.</summary>
		static readonly string GameExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
			"..", "..", "..", "..", "..", "stubs", "Game", "bin", "Debug", "net48", "Game.exe"));

		[Fact]
		public void ModLauncherShowsTheModAndStartsTheGameWithIt()
		{
			using (TestEnv env = new TestEnv())
			{
				string game = Path.Combine(env.Dir, "game");
				AddMod(game, "mymod", "map1");
				File.Copy(GameExe, Path.Combine(game, "BF2.exe"));
				string log = Path.Combine(game, "Game.log");
				frmMain main = StartWithGame(env, game, "Tester");
				// The first logged line is compared with the game folder. The current directory is
				// saved here and put back in finally, so a change made by the launch cannot affect
				// later tests.
				string cwd = Environment.CurrentDirectory;
				try
				{
					string shown = null;
					Size logo = Size.Empty;
					OpenTool<frmModLauncher>(main, "cmdModLauncher", f =>
					{
						// A list box's Text is its selected item. The joined string therefore
						// starts with the selected mod's title, followed by the name, version,
						// description and home page fields.
						shown = string.Join("|", new[] { "lstMods", "lblModNameInfo", "lblModVersionInfo", "txtModDescriptionInfo", "lblModHomePageInfo" }
							.Select(name => TestEnv.Field<Control>(f, name).Text));
						logo = TestEnv.Field<PictureBox>(f, "pictureModLogo").Image.Size;
						TestEnv.Field<Button>(f, "cmdStartMod").PerformClick();
						// Waiting inside the tool's handler keeps the assertions after OpenTool
						// from reading the log before the started process has written its
						// arguments.
						TestEnv.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("+modPath"));
					});
					Assert.Equal("mymod Title|mymod Title|1.2|About mymod|www.example.org/mymod", shown);
					Assert.Equal(new Size(40, 20), logo);
					string[] started = File.ReadAllLines(log);
					Assert.Equal(game, started[0]);
					// The stand-in logs the arguments as the game got them, the template's quotes taken off.
					Assert.Equal(Path.Combine(game, "BF2.exe") + " +menu 1 +fullscreen 1 +joinServer +port +playerName Tester +playerPassword secret +restart 1 +modPath mods/mymod", started[1]);
				}
				finally
				{
					Environment.CurrentDirectory = cwd;
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void ModLauncherWarnsOfMissingProfileAndMissingGameFolder()
		{
			using (TestEnv env = new TestEnv())
			{
				string game = Path.Combine(env.Dir, "game");
				AddMod(game, "mymod", "map1");
				// an add-on whose description breaks off in malformed XML is listed all the same
				AddMod(game, "broken", "map2");
				// The bare ampersand makes the description malformed. The expected list still
				// shows "Broken", the title read from the file, not the lowercase folder name.
				File.WriteAllText(Path.Combine(game, "mods", "broken", "mod.desc"), "<mod><title>Broken</title><desc>A & B</desc><version>1.0</version></mod>");
				frmMain main = StartWithGame(env, game, null);
				try
				{
					string noProfile = null, noFolder = null;
					string[] mods = null;
					OpenTool<frmModLauncher>(main, "cmdModLauncher", f =>
					{
						// The items are sorted before the comparison, so the result does not
						// depend on the order in which folders are enumerated.
						mods = TestEnv.Field<ListBox>(f, "lstMods").Items.Cast<string>().OrderBy(s => s).ToArray();
						// Each OnMessageBox acts on a single box and then stops its timer, so a
						// new one is set up before each action.
						Func<string> box = TestEnv.OnMessageBox();
						TestEnv.Field<Button>(f, "cmdStartMod").PerformClick();
						TestEnv.WaitFor(() => box() != null);
						noProfile = box();
						box = TestEnv.OnMessageBox();
						// Selecting the second game is enough to raise the folder warning, without
						// a start click, because that game has no folder set.
						TestEnv.Field<ComboBox>(f, "cboGameType").SelectedIndex = 1;
						TestEnv.WaitFor(() => box() != null);
						noFolder = box();
					});
					Assert.Equal(new[] { "Broken", "mymod Title" }, mods);
					Assert.Equal("Player options|Please check the player options.", noProfile);
					Assert.Equal("Game folder missing|Battlefield 2142 - the game folder was not found. Please check it in the options.", noFolder);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void ToolsWithoutTheGameInTheOptionsOrWithoutModsWarnAndStartNothing()
		{
			using (TestEnv env = new TestEnv())
			{
				string game = Path.Combine(env.Dir, "game");
				Directory.CreateDirectory(Path.Combine(game, "mods"));
				frmMain main = env.LoadMain();
				ProgramOptions options = new ProgramOptions().Deserialization(env.ConfigFile);
				// Removing the first game leaves Battlefield 2142 as the only entry, pointed at a
				// folder whose mods directory is empty. The expected warning names Battlefield 2,
				// whose settings are now gone.
				options.GameList.RemoveAt(0);
				Game bf2142 = (Game)options.GameList[0];
				bf2142.GameStartupPath = game;
				bf2142.GamePlayerName = "Tester";
				bf2142.GamePlayerPassword = "secret";
				bf2142.GamePlayerProfileList.Add(new GamePlayerProfile { Name = "Tester" });
				options.Serialization(env.ConfigFile);
				try
				{
					Func<string> noGame = TestEnv.OnMessageBox();
					// Exceptions from the clicks are caught inside the handler because they would
					// otherwise be raised within the timer tick. A null error shows that both
					// start clicks with no mod listed return without throwing.
					Exception error = null;
					OpenTool<frmModLauncher>(main, "cmdModLauncher", f =>
					{
						try
						{
							TestEnv.Field<Button>(f, "cmdStartMod").PerformClick();
							TestEnv.Field<ComboBox>(f, "cboGameType").SelectedIndex = 1;
							TestEnv.Field<Button>(f, "cmdStartMod").PerformClick();
						}
						catch (Exception ex) { error = ex; }
					});
					Assert.Equal("Game folder missing|Battlefield 2 - the game folder was not found. Please check it in the options.", noGame());
					Assert.Null(error);
					int mapMods = -1;
					// With the mods directory empty, the picture tool lists nothing.
					OpenTool<frmCreateGamePictures>(main, "cmdCreateGamePictures", f => mapMods = TestEnv.Field<CheckedListBox>(f, "lstMods").Items.Count);
					Assert.Equal(0, mapMods);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void MapPicturesImportCheckedModsAsJpegs()
		{
			using (TestEnv env = new TestEnv())
			{
				string game = Path.Combine(env.Dir, "game");
				AddMod(game, "done", "oldmap");
				AddMod(game, "newmod", "map1", "map2");
				// An empty file sits at the import target for done\oldmap. The assertions expect
				// that mod to start unchecked and this file to keep its empty content.
				string doneJpg = Path.Combine(TestEnv.AppDir, "images", "bf2", "done", "oldmap", "maps", "oldmap_menuMap.jpg");
				Directory.CreateDirectory(Path.GetDirectoryName(doneJpg));
				File.WriteAllText(doneJpg, "");
				frmMain main = StartWithGame(env, game, null);
				try
				{
					string checkedMods = null, progress = "", finished = null;
					OpenTool<frmCreateGamePictures>(main, "cmdCreateGamePictures", f =>
					{
						CheckedListBox mods = TestEnv.Field<CheckedListBox>(f, "lstMods");
						// This records the checked titles and the total count, for example "newmod
						// Title/2". Only the mod without pictures is checked, out of the two
						// listed.
						checkedMods = string.Join(",", mods.CheckedItems.Cast<string>()) + "/" + mods.Items.Count;
						Label count = TestEnv.Field<Label>(f, "lblFileModCountInfo");
						PictureBox preview = TestEnv.Field<PictureBox>(f, "pictureBoxPreview");
						ToolStripProgressBar bar = TestEnv.Field<ToolStripProgressBar>(f, "ProgressBarFileCount");
						// The counter label changes once per file. Each change records the counter
						// text, the bar value over its maximum, the preview file name and the
						// preview width; the regex leaves the order of map1 and map2 open.
						count.TextChanged += delegate
						{
							if (count.Text != "") progress += count.Text + " " + bar.Value + "/" + bar.Maximum + " " + Path.GetFileName(preview.ImageLocation) + " " + preview.Image.Width + ";";
						};
						Func<string> box = TestEnv.OnMessageBox();
						TestEnv.Field<Button>(f, "cmdImportStart").PerformClick();
						// The form is closed only after the box has appeared and the start button
						// is enabled again, so the import has finished resetting the form.
						TestEnv.WaitFor(() => box() != null && TestEnv.Field<Button>(f, "cmdImportStart").Enabled);
						finished = box();
					});
					Assert.Equal("newmod Title/2", checkedMods);
					// Each source picture is 8 by 8, yet the preview and the saved JPEG are 361
					// pixels wide, so the import resizes the pictures.
					Assert.Matches("^1 / 2 1/2 map(1|2)_menuMap.jpg 361;2 / 2 2/2 map(1|2)_menuMap.jpg 361;$", progress);
					Assert.Equal("Import finished|The picture import has finished.", finished);
					string jpg = Path.Combine(TestEnv.AppDir, "images", "bf2", "newmod", "map2", "maps", "map2_menuMap.jpg");
					using (Bitmap bitmap = new Bitmap(jpg))
					{
						Assert.Equal(new Size(361, 361), bitmap.Size);
						// The centre pixel is checked with tolerances because JPEG compression
						// shifts the pure red source colour.
						Assert.True(bitmap.GetPixel(180, 180).R > 200 && bitmap.GetPixel(180, 180).G < 50);
					}
					Assert.True(File.Exists(Path.Combine(TestEnv.AppDir, "images", "bf2", "newmod", "map1", "maps", "map1_menuMap.jpg")));
					Assert.Equal("", File.ReadAllText(doneJpg));
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void MapPicturesStopAfterTheCurrentFile()
		{
			using (TestEnv env = new TestEnv())
			{
				string game = Path.Combine(env.Dir, "game");
				AddMod(game, "newmod", "map1", "map2", "map3");
				frmMain main = StartWithGame(env, game, null);
				try
				{
					bool startAgain = false;
					int boxes = -1;
					OpenTool<frmCreateGamePictures>(main, "cmdCreateGamePictures", f =>
					{
						Label file = TestEnv.Field<Label>(f, "lblFilenameInfo");
						// Stop is clicked as soon as the first file name appears. That file still
						// finishes, so exactly one JPEG is written and no finish box is shown.
						file.TextChanged += delegate { if (file.Text != "") TestEnv.Field<Button>(f, "cmdImportStop").PerformClick(); };
						TestEnv.Field<Button>(f, "cmdImportStart").PerformClick();
						// This waits on the import thread itself, then pumps messages once more so
						// the form handles what the thread posted before the button state is read.
						TestEnv.WaitFor(() => ((frmCreateGamePictures)f).picImportThread.IsAlive == false);
						Application.DoEvents();
						startAgain = TestEnv.Field<Button>(f, "cmdImportStart").Enabled;
						boxes = Application.OpenForms.Cast<Form>().Count(form => form.GetType().Name == "MessageBoxForm");
					});
					Assert.True(startAgain);
					Assert.Equal(0, boxes);
					Assert.Single(Directory.GetFiles(Path.Combine(TestEnv.AppDir, "images", "bf2", "newmod"), "*.jpg", SearchOption.AllDirectories));
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	}
}
