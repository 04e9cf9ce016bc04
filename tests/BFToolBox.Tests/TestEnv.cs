using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BFToolBox.Tests
{
	/// <summary>
	/// A clean program folder and Documents folder for one test, a temporary folder, and the means
	/// to drive frmMain and the dialogs it opens. The dialogs read config.xml and images\ from
	/// Application.StartupPath, which in the test host is the host's own folder (AppDir): each test
	/// starts and ends with the program's files there removed.
	/// </summary>
	public class TestEnv : IDisposable
	{
		public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		public static readonly string AppDir = Application.StartupPath;
		public static readonly string LanguageDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language");
		public readonly string Dir;

		public TestEnv()
		{
			Dir = Path.Combine(Path.GetTempPath(), "bftb-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			Clean();
		}

		/// <summary>config.xml beside the program, where frmMain and its dialogs read it.</summary>
		public string ConfigFile { get { return Path.Combine(AppDir, "config.xml"); } }

		private static void Clean()
		{
			// .mono holds the file dialog's last folder, which a later test would open in.
			foreach (string game in new[] { "Battlefield 2", "Battlefield 2142", ".mono" })
				if (Directory.Exists(Path.Combine(Home, game))) Directory.Delete(Path.Combine(Home, game), true);
			foreach (string file in new[] { "config.xml", "_BFToolBox.exe", "BFToolBox_update.exe" })
				if (File.Exists(Path.Combine(AppDir, file))) File.Delete(Path.Combine(AppDir, file));
			if (Directory.Exists(Path.Combine(AppDir, "images"))) Directory.Delete(Path.Combine(AppDir, "images"), true);
		}

		/// <summary>Makes a profile folder with its Profile.con and General.con lines; returns General.con.</summary>
		public string AddProfile(string game, string folder, string name, params string[] generalLines)
		{
			string dir = Path.Combine(Home, game, "Profiles", folder);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "Profile.con"), "LocalProfile.setName \"" + name + "\" 2\n");
			string general = Path.Combine(dir, "General.con");
			File.WriteAllLines(general, generalLines);
			return general;
		}

		/// <summary>Shows the main window as Program does; configFile null keeps the program's own.</summary>
		public frmMain LoadMain(string configFile = null)
		{
			frmMain main = new frmMain();
			if (configFile != null) main.configFile = configFile;
			main.langFilePath = LanguageDir + Path.DirectorySeparatorChar;
			main.Show();
			Application.DoEvents();
			return main;
		}

		/// <summary>
		/// Closes the main window for good once its pool threads have ended: Mono can abort the
		/// whole test host when a close aborts a thread that is still at work.
		/// </summary>
		public static void CloseMain(frmMain main)
		{
			if (main.IsDisposed) return;
			WaitFor(() => main.mainThreadPool.Cast<ThreadPoolThread>().All(t => !t.PoolThread.IsAlive), 30000);
			main.m_ReallyClose = true;
			main.Close();
		}

		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return m.Invoke(target, args);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		/// <summary>
		/// Runs action on the UI thread while a modal form that matches opens (a dialog or a
		/// message box), so a test can fill it in and close it. Returns the form's text at that time.
		/// </summary>
		public static Func<string> OnModal(Func<Form, bool> match, Action<Form> action)
		{
			string seen = null;
			System.Collections.Generic.List<Form> shown = new System.Collections.Generic.List<Form>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.Visible && match(f))
					{
						// Acts a tick after the form shows, once it has settled in its modal loop.
						if (!shown.Contains(f))
						{
							shown.Add(f);
							continue;
						}
						timer.Stop();
						seen = f.Text + "|" + AllText(f);
						action(f);
						return;
					}
				}
			};
			timer.Start();
			return () => seen;
		}

		/// <summary>Closes the next message box; gives its caption and text (Mono draws the text, no Label holds it).</summary>
		public static Func<string> OnMessageBox()
		{
			string text = null;
			OnModal(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				text = f.Text + "|" + Field<string>(f, "msgbox_text");
				f.Close();
			});
			return () => text;
		}

		public static string AllText(Control c)
		{
			string s = c.Text;
			foreach (Control child in c.Controls) s += "|" + AllText(child);
			return s;
		}

		/// <summary>Pumps messages until cond holds or the time runs out.</summary>
		public static bool WaitFor(Func<bool> cond, int ms = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!cond())
			{
				if (DateTime.Now > end) return false;
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return true;
		}

		public void Dispose()
		{
			try { Directory.Delete(Dir, true); } catch (Exception) { }
			Clean();
		}
	}
}
