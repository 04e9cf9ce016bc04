// Stand-in for the central server's program pages: newest version and its download
// (_BFToolBox.exe and BFToolBox_update.exe from the folder on the command line; the version is
// the assembly version of the _BFToolBox.exe lying there), voluntary registration (kept in
// memory) and the help page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace BFToolBox.Stubs
{
	public partial class CentralServer
	{
		/// <summary>Registrations received, "name;email".</summary>
		private readonly List<string> registrations = new List<string>();

		private void AddUpdateHandlers()
		{
			// getVersion.php -> "Version=1.2.0.0"
			handlers["getVersion.php"] = q =>
			{
				string file = Folder == null ? "" : Path.Combine(Folder, "_BFToolBox.exe");
				return File.Exists(file) ? "Version=" + AssemblyName.GetAssemblyName(file).Version : "Error=no program in the folder";
			};
			// register.php?name=..&email=.. -> "Registered=<name>"
			handlers["register.php"] = q =>
			{
				if (string.IsNullOrEmpty(q["name"]) || string.IsNullOrEmpty(q["email"])) return "Error=name and email needed";
				lock (registrations) registrations.Add(q["name"] + ";" + q["email"]);
				return "Registered=" + q["name"];
			};
		}

		/// <summary>Answers the help page and the two program files; false for other names.</summary>
		private bool AnswerPage(HttpListenerContext context, string name)
		{
			byte[] body;
			if (name == "help.php")
			{
				context.Response.ContentType = "text/html; charset=utf-8";
				body = Encoding.UTF8.GetBytes("<html><head><title>BFToolBox Hilfe</title></head><body><h1>BFToolBox Hilfe</h1>"
					+ "<p>Spiel im Baum w&auml;hlen, Liste mit Update laden, Server doppelklicken zum Beitreten.</p>"
					+ "<p>Spielordner und Spielername unter Extras / Einstellungen eintragen.</p></body></html>");
			}
			else if ((name == "_BFToolBox.exe" || name == "BFToolBox_update.exe") && Folder != null && File.Exists(Path.Combine(Folder, name)))
			{
				context.Response.ContentType = "application/octet-stream";
				body = File.ReadAllBytes(Path.Combine(Folder, name));
			}
			else
				return false;
			context.Response.StatusCode = 200;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
			return true;
		}
	}
}
