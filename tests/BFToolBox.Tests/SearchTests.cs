/*
 * Checks the modeless search dialog on the server grid. The first test loads a profile with three
 * history servers, selects that list and repeatedly sets the search text and presses Next. It
 * expects one selected row each time, covering name and IP matches, the optional case sensitivity
 * and the return to the top after the last match. The second test checks only the dialog's English
 * captions.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace BFToolBox.Tests
{
	public class SearchTests
	{
		[Fact]
		public void SearchByNameOrIpWithAndWithoutCaseWrappingAtTheEnd()
		{
			using (TestEnv env = new TestEnv())
			{
				// Three history entries, each with IP, query port and name; two names differ only
				// in case.
				env.AddProfile("Battlefield 2", "0001", "Tester",
					"GeneralSettings.addServerHistory \"10.0.0.1\" 29900 \"Alpha One\"",
					"GeneralSettings.addServerHistory \"10.0.0.2\" 29901 \"beta\"",
					"GeneralSettings.addServerHistory \"10.0.0.3\" 29902 \"alpha two\"");
				frmMain main = env.LoadMain();
				try
				{
					// The node key is game;list;profile, and selecting it fills the grid with that
					// profile's history.
					ServerListTests.Select(main, "bf2;LocalHistory;Tester");
					ServerListTests.Click(main, "mnuServerSearch");
					frmSearchServer search = null;
					// The search dialog is modeless, so it is found among the open forms rather
					// than through OnModal.
					foreach (Form f in Application.OpenForms) if (f is frmSearchServer) search = (frmSearchServer)f;
					DataGridView grid = ServerListTests.Grid(main);
					// Sets the search text, presses Next, requires exactly one selected row and
					// returns that row's Name cell.
					Func<string, string> next = text =>
					{
						TestEnv.Field<TextBox>(search, "txtSearchFor").Text = text;
						TestEnv.Field<Button>(search, "cmdNext").PerformClick();
						Assert.Single(grid.SelectedRows);
						return (string)grid.SelectedRows[0].Cells["Name"].Value;
					};
					// Rows sort by name: Alpha One, alpha two, beta. The click past the last match
					// finds nothing; the next one starts at the top again.
					Assert.Equal("Alpha One", next("ALPHA"));
					Assert.Equal("alpha two", next("ALPHA"));
					Assert.Equal("alpha two", next("ALPHA"));
					Assert.Equal("Alpha One", next("ALPHA"));
					// The text matches only the IP column of the beta row.
					Assert.Equal("beta", next("10.0.0.2"));
					TestEnv.Field<CheckBox>(search, "chkCaseSensitive").Checked = true;
					// With case sensitivity on, the search from "Alpha One" skips it and stops at
					// the lowercase "alpha two".
					Assert.Equal("alpha two", next("alpha"));
					search.Close();
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}

		[Fact]
		public void SearchDialogShowsEnglishCaptionsUnderEnglish()
		{
			using (TestEnv env = new TestEnv())
			{
				frmMain main = env.LoadMain();
				try
				{
					// No tree node is selected here; the dialog's captions do not depend on a list
					// being shown.
					ServerListTests.Click(main, "mnuServerSearch");
					frmSearchServer search = null;
					foreach (Form f in Application.OpenForms) if (f is frmSearchServer) search = (frmSearchServer)f;
					Assert.Equal("Search", search.Text);
					Assert.Equal("Match case", TestEnv.Field<CheckBox>(search, "chkCaseSensitive").Text);
					search.Close();
				}
				finally
				{
					TestEnv.CloseMain(main);
				}
			}
		}
	}
}
