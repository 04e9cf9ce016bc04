/*
 * Drives the main window's menu items and checks what each one leaves behind: the options dialog
 * writing the config file and retitling the window, the info box, the help page launch, the update
 * download and the registration request. Each test builds a TestEnv, loads frmMain, and registers
 * a handler with TestEnv.OnModal before clicking the menu item, because the dialog opens during
 * the click and the handler must act inside it. The test then asserts on files, the games tree or
 * captured text, and closes the main window in finally. Tests that use the network start a
 * CentralServer on one port and stop it at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using BFToolBox.Stubs;
using Xunit;

namespace BFToolBox.Tests
{
	/// <summary>The main menu's options, info, help, update and registration.</summary>
	public class MenuDialogTests
	{
		/// <summary>
		/// Fires the named private menu item's click handler through its field. Unlike
		/// ServerListTests.Click, it pumps no window messages afterwards.
		/// </summary>
		private static void Click(frmMain main, string menu)
		{
			TestEnv.Field<ToolStripMenuItem>(main, menu).PerformClick();
		}

		/// <summary>
		/// Fires the click handler of a dialog's private button, found by its field name.
		/// </summary>
		private static void Press(Form f, string button)
		{
			TestEnv.Field<Button>(f, button).PerformClick();
		}

		/// <summary>The options dialog lists the language files beside the program.</summary>
		private static bool ProvideLanguageFolder()
		{
			string dir = Path.Combine(TestEnv.AppDir, "language");
			// Returns false and copies nothing if the folder already exists, so the caller deletes
			// only a folder this method created.
			if (Directory.Exists(dir)) return false;
			Directory.CreateDirectory(dir);
			// Copies only the .xml files, which are the entries the language combo box is expected
			// to list.
			foreach (string file in Directory.GetFiles(TestEnv.LanguageDir, "*.xml"))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			return true;
		}

		[Fact]
		public void OptionsOkWritesConfigAndTreeTrayAndLanguageFollow()
		{
			using (TestEnv env = new TestEnv())
			{
				// Keeps the flag so that finally removes the language folder only if this test
				// made it.
				bool madeLanguageFolder = ProvideLanguageFolder();
				frmMain main = env.LoadMain();
				try
				{
					// The handler fills every field that OK should save. The grid row supplies a
					// profile name and its password. Index 1 of cboGame selects the second game,
					// whose visibility is then cleared; the check on GameList[1] below reads that
					// back.
					TestEnv.OnModal(f => f is frmProgramOptions, f =>
					{
						TestEnv.Field<TextBox>(f, "txtGameStartupPath").Text = "/games/bf2";
						TestEnv.Field<TextBox>(f, "txtGamePlayerName").Text = "Tester";
						TestEnv.Field<DataGridView>(f, "grdGamePlayerProfiles").Rows.Add("Profil1", "geheim");
						TestEnv.Field<ComboBox>(f, "cboGame").SelectedIndex = 1;
						TestEnv.Field<CheckBox>(f, "chkGameVisible").Checked = false;
						TestEnv.Field<ComboBox>(f, "cboLanguage").SelectedItem = "Deutsch.xml";
						TestEnv.Field<CheckBox>(f, "chkCloseAppToTray").Checked = true;
						Press(f, "cmdOK");
					});
					// The handler above runs while this click shows the options dialog.
					Click(main, "mnuProgramOptions");

					// Reading config.xml back from disk proves that OK wrote the settings to the
					// file, not only to memory.
					ProgramOptions saved = new ProgramOptions().Deserialization(env.ConfigFile);
					Game bf2 = (Game)saved.GameList[0], bf2142 = (Game)saved.GameList[1];
					Assert.Equal("/games/bf2", bf2.GameStartupPath);
					Assert.Equal("Tester", bf2.GamePlayerName);
					Assert.Equal("geheim", ((GamePlayerProfile)bf2.GamePlayerProfileList[0]).Password);
					Assert.False(bf2142.GameVisible);
					Assert.Equal("Deutsch.xml", saved.LanguageFile);
					Assert.True(saved.CloseAppToTray);

					// The hidden second game loses its node under root, while the visible first
					// game keeps its node.
					TreeNode root = TestEnv.Field<TreeView>(main, "trvGames").Nodes["root"];
					Assert.NotNull(root.Nodes["bf2"]);
					Assert.Null(root.Nodes["bf2142"]);
					// With CloseAppToTray on, the main window no longer closes for real. The
					// cancel test shows the flag stays true when the option is not applied.
					Assert.False(main.m_ReallyClose);
					// The menu caption is checked to show that the chosen language file is applied
					// right after OK.
					Assert.Equal("Einstellungen...", TestEnv.Field<ToolStripMenuItem>(main, "mnuProgramOptions").Text);
				}
				finally
				{
					TestEnv.CloseMain(main);
					if (madeLanguageFolder) Directory.Delete(Path.Combine(TestEnv.AppDir, "language"), true);
				}
			}
		}

		[Fact]
		public void OptionsCancelWritesNothing()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					// The bytes are taken inside the handler, once the dialog is open. An equal
					// file afterwards then means Cancel wrote nothing.
					byte[] before = null;
					TestEnv.OnModal(f => f is frmProgramOptions, f =>
					{
						before = File.ReadAllBytes(env.ConfigFile);
						TestEnv.Field<TextBox>(f, "txtGameStartupPath").Text = "/games/other";
						TestEnv.Field<CheckBox>(f, "chkCloseAppToTray").Checked = true;
						Press(f, "cmdCancel");
					});
					Click(main, "mnuProgramOptions");
					Assert.Equal(before, File.ReadAllBytes(env.ConfigFile));
					// The tray option ticked before Cancel was not applied, so a real close is
					// still expected.
					Assert.True(main.m_ReallyClose);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void OptionsAndRegistrationShowEnglishCaptionsUnderEnglish()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					// Captions from both dialogs are appended in order and separated by
					// semicolons, so one assertion checks all six.
					string seen = "";
					TestEnv.OnModal(f => f is frmProgramOptions, f =>
					{
						seen += f.Text + ";" + TestEnv.Field<TabPage>(f, "tabGeneral").Text + ";" + TestEnv.Field<Control>(f, "lblGameStartupPath").Text + ";"
							+ TestEnv.Field<DataGridView>(f, "grdGamePlayerProfiles").Columns[1].HeaderText + ";";
						Press(f, "cmdCancel");
					});
					Click(main, "mnuProgramOptions");
					TestEnv.OnModal(f => f is frmRegister, f =>
					{
						seen += f.Text + ";" + TestEnv.Field<Button>(f, "cmdOK").Text;
						// The registration dialog is closed without OK, so nothing is sent and no
						// server is needed.
						f.Close();
					});
					Click(main, "mnuRegister");
					Assert.Equal("Options;General;Game folder:;Password;Voluntary registration;Register", seen);
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void InfoShowsTheRunningVersion()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					// The returned function gives the text the helper captured from the info
					// dialog once the click has run.
					Func<string> seen = TestEnv.OnModal(f => f is frmInfo, f => f.Close());
					Click(main, "mnuInfo");
					Assert.Contains("BFToolBox", seen());
					// The expected version is read from frmMain's own assembly, so the test
					// follows whatever version the build stamps.
					Assert.Contains("Version " + typeof(frmMain).Assembly.GetName().Version, seen());
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		/// <summary>
		/// This Mono build (Debian 6.8) hands a URL given to Process.Start to no browser: it runs a
		/// file of that relative name under the working directory if there is one, else it fails.
		/// That is where the browser stand-in lies; it records the address it was opened with.
		/// </summary>
		[Fact]
		public void HelpOpensTheHelpPage()
		{
			using (TestEnv env = new TestEnv())
			{
				// The server is started with no update folder; this test needs only the help page.
				CentralServer server = new CentralServer(18765, null);
				server.Start();
				string cwd = Environment.CurrentDirectory;
				frmMain main = env.LoadMain();
				try
				{
					string opened = Path.Combine(env.Dir, "opened.txt");
					// Path.Combine turns the help address's parts into a relative path under
					// env.Dir. The directory named "http:" holds the host-and-port directory,
					// which in turn holds client/help.php.
					string browser = Path.Combine(env.Dir, "http:", "127.0.0.1:18765", "client", "help.php");
					Directory.CreateDirectory(Path.GetDirectoryName(browser));
					// The script writes $0, the path it was run under, into opened.txt.
					File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" > '" + opened + "'\n");
					// The script must be executable to be run; WaitForExit makes sure chmod is
					// done before the click.
					Process.Start(new ProcessStartInfo("chmod", "+x '" + browser + "'") { UseShellExecute = false }).WaitForExit();
					// The relative lookup described above happens under the working directory.
					// That directory is process-wide, so finally restores it.
					Environment.CurrentDirectory = env.Dir;

					Click(main, "mnuHelp");
					Assert.True(TestEnv.WaitFor(() => File.Exists(opened)));
					string address = File.ReadAllText(opened).Trim();
					// EndsWith, because $0 may carry a directory prefix before the address.
					Assert.EndsWith("http://127.0.0.1:18765/client/help.php", address);
					// This also checks that the server really serves a help page under the
					// program's webserverPath.
					Assert.Contains("BFToolBox", new WebClient().DownloadString(main.webserverPath + "help.php"));
				}
				finally
				{
					Environment.CurrentDirectory = cwd;
					TestEnv.CloseMain(main);
					server.Stop();
				}
			}
		}

		/// <summary>Writes an exe with this assembly version that writes marker when run.</summary>
		private static void WriteProgram(string folder, string file, Version version, string marker)
		{
			// The assembly is named BFToolBox and given the caller's version, so the update check
			// reads that version from the served file.
			AssemblyName name = new AssemblyName("BFToolBox") { Version = version };
			// Save access lets the dynamic assembly be written to disk in folder.
			AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
			ModuleBuilder mb = ab.DefineDynamicModule(file, file);
			TypeBuilder tb = mb.DefineType("Updater", TypeAttributes.Public);
			MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
			ILGenerator il = main.GetILGenerator();
			// The emitted Main is File.WriteAllText(marker, "started") followed by a return.
			il.Emit(OpCodes.Ldstr, marker);
			il.Emit(OpCodes.Ldstr, "started");
			il.Emit(OpCodes.Call, typeof(File).GetMethod("WriteAllText", new[] { typeof(string), typeof(string) }));
			il.Emit(OpCodes.Ret);
			tb.CreateType();
			// Marking Main as the console entry point lets the saved file run as a program.
			ab.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
			ab.Save(file);
		}

		[Fact]
		public void UpdateFromOlderVersionDownloadsBothFilesAndStartsUpdaterOnClose()
		{
			using (TestEnv env = new TestEnv())
			{
				string folder = Path.Combine(env.Dir, "newest");
				Directory.CreateDirectory(folder);
				string marker = Path.Combine(env.Dir, "updater-started.txt");
				WriteProgram(folder, "_BFToolBox.exe", new Version(99, 1, 0, 0), marker);
				// Both file names the updater flow downloads are served, with identical bytes.
				File.Copy(Path.Combine(folder, "_BFToolBox.exe"), Path.Combine(folder, "BFToolBox_update.exe"));
				CentralServer server = new CentralServer(18765, folder);
				server.Start();
				frmMain main = env.LoadMain();
				try
				{
					// Closing the update dialog at once lets the click return so that its text can
					// be checked.
					Func<string> seen = TestEnv.OnModal(f => f is frmUpdate, f => f.Close());
					Click(main, "mnuUpdate");
					Assert.Contains("99.1.0.0", seen());
					Assert.Contains("has been downloaded", seen());
					// Each served file must be copied byte for byte into the program folder.
					foreach (string file in new[] { "_BFToolBox.exe", "BFToolBox_update.exe" })
						Assert.Equal(File.ReadAllBytes(Path.Combine(folder, file)), File.ReadAllBytes(Path.Combine(TestEnv.AppDir, file)));
					// The main window closed itself and started the updater.
					Assert.True(main.IsDisposed || !main.Visible);
					// The updater runs as a separate process after the main window goes away, so
					// the marker is awaited for up to 20000 ms.
					Assert.True(TestEnv.WaitFor(() => File.Exists(marker), 20000));
				}
				finally
				{
					TestEnv.CloseMain(main);
					server.Stop();
				}
			}
		}

		[Fact]
		public void UpdateSaysCurrentOrUnreachableAndDownloadsNothing()
		{
			using (TestEnv env = new TestEnv())
			{
				string folder = Path.Combine(env.Dir, "newest");
				Directory.CreateDirectory(folder);
				// Serving a copy of the running assembly makes the server's version equal to the
				// current one, which should yield "up to date".
				File.Copy(typeof(frmMain).Assembly.Location, Path.Combine(folder, "_BFToolBox.exe"));
				CentralServer server = new CentralServer(18765, folder);
				server.Start();
				frmMain main = env.LoadMain();
				try
				{
					Func<string> seen = TestEnv.OnModal(f => f is frmUpdate, f => f.Close());
					Click(main, "mnuUpdate");
					Assert.Contains("up to date", seen());

					// Stopping the server makes the second check fail to connect.
					server.Stop();
					seen = TestEnv.OnModal(f => f is frmUpdate, f => f.Close());
					Click(main, "mnuUpdate");
					Assert.Contains("cannot be reached", seen());

					// Neither the current nor the unreachable case may leave update files in the
					// program folder.
					Assert.False(File.Exists(Path.Combine(TestEnv.AppDir, "_BFToolBox.exe")));
					Assert.False(File.Exists(Path.Combine(TestEnv.AppDir, "BFToolBox_update.exe")));
					Assert.True(main.Visible);
				}
				finally
				{
					TestEnv.CloseMain(main);
					// The server was already stopped above, so a second Stop may throw; the
					// exception is ignored.
					try { server.Stop(); } catch (Exception) { }
				}
			}
		}

		/// <summary>
		/// Fills the registration dialog and returns the message-box text that pressing OK
		/// produced. Message capture is armed before OK because the result is shown in a message
		/// box. The dialog is closed only if OK left it open, as happens when input is refused.
		/// </summary>
		private static string Register(frmMain main, string name, string email)
		{
			Func<string> message = null;
			TestEnv.OnModal(f => f is frmRegister, f =>
			{
				TestEnv.Field<TextBox>(f, "txtName").Text = name;
				TestEnv.Field<TextBox>(f, "txtEmail").Text = email;
				message = TestEnv.OnMessageBox();
				Press(f, "cmdOK");
				if (f.Visible) f.Close();
			});
			Click(main, "mnuRegister");
			return message();
		}

		[Fact]
		public void RegistrationReachesTheCentralServer()
		{
			using (TestEnv env = new TestEnv())
			{
				CentralServer server = new CentralServer(18765, null);
				server.Start();
				frmMain main = env.LoadMain();
				try
				{
					Assert.Contains("Vielen Dank", Register(main, "Tester", "tester@example.org"));
					// The server's private list holds each registration as "name;email". Exactly
					// one entry proves a single request arrived.
					Assert.Equal(new[] { "Tester;tester@example.org" }, TestEnv.Field<List<string>>(server, "registrations"));
				}
				finally
				{
					TestEnv.CloseMain(main);
					server.Stop();
				}
			}
		}

		[Fact]
		public void RegistrationWithEmptyNameIsRefusedAndSendsNothing()
		{
			using (TestEnv env = new TestEnv())
			{
				CentralServer server = new CentralServer(18765, null);
				server.Start();
				frmMain main = env.LoadMain();
				try
				{
					// A name of only a space is refused like an empty one, and the server records
					// nothing.
					Assert.Contains("Name - keine Leereingabe zugelassen.", Register(main, " ", "tester@example.org"));
					Assert.Empty(TestEnv.Field<List<string>>(server, "registrations"));
				}
				finally
				{
					TestEnv.CloseMain(main);
					server.Stop();
				}
			}
		}
	}
}
