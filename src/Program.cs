/*
 * Enables visual styles, then runs frmMain as the application's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace BFToolBox
{
	/// <summary>
	/// Startpunkt der Anwendung.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
