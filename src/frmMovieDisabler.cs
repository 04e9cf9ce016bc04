/*
 * Lets the user switch individual intro and menu movies of two games on or off by renaming .bik
 * files in each game's Movies folder. Load reads the options file, finds each game's entry, builds
 * both folder paths, and ticks a box for each movie found under its plain name; boxes for a
 * missing folder are greyed out. The OK button passes each box state to MovieEnabled, which
 * renames the matching files to the plain name or to a ".bak" name, and then closes the form.
 * Switching tabs warns when the selected game's folder does not exist. Captions and messages come
 * from currLanguage's caption list for this form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BFToolBox
{
    public partial class frmMovieDisabler : Form
    {
        /// <summary>
        /// Replaced in Load by the result of Deserialization, so getGame sees the games read from
        /// configFile and not this default instance.
        /// </summary>
        public ProgramOptions currProgramOptions = new ProgramOptions();

        /// <summary>
        /// The options file read on Load, looked up in the folder the program started from.
        /// </summary>
        public string configFile = Application.StartupPath + @"\config.xml";

        /// <summary>
        /// Set in Load from the options; null when the options hold no game of that type.
        /// </summary>
        public Game bf2;
        public Game bf2142;

        /// <summary>
        /// Source of every caption and message this form shows; being public, a caller can replace
        /// it before the form loads.
        /// </summary>
        public Language currLanguage = new Language();

        /// <summary>
        /// Empty until Load runs, and after it for a game the options do not hold. Directory.Exists
        /// on an empty string is false, so such a folder counts as missing.
        /// </summary>
        public string bf2MoviePath = "";
        public string bf2142MoviePath = "";

        public frmMovieDisabler()
        {
            InitializeComponent();
            // Wired here rather than in the designer; it fires on each tab switch and is also
            // called directly from Load.
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
        }

        #region Load events

        private void frmMovieDisabler_Load(object sender, EventArgs e)
        {
            // Has to run first, because getGame reads GameList from the options returned here.
            currProgramOptions = currProgramOptions.Deserialization(configFile);

            bf2 = getGame(Game.Gametype.bf2);
            bf2142 = getGame(Game.Gametype.bf2142);

            // A game's path ends in a backslash because bare file names are appended to it, e.g.
            // ...\Movies\ + "Dice.bik".
            bf2MoviePath = bf2 == null ? "" : bf2.GameStartupPath + @"\mods\bf2\Movies\";
            bf2142MoviePath = bf2142 == null ? "" : bf2142.GameStartupPath + @"\mods\bf2142\Movies\";

            // Runs the missing-folder check for the tab shown at start (index 0, Battlefield 2);
            // it comes after the paths are built, or it would always test an empty path.
            tabControl1_SelectedIndexChanged(sender, e);

            setLanguage();

            // A ticked box means the movie exists under its plain name and so plays; a movie
            // renamed to ".bak" or absent shows unticked.
            if (Directory.Exists(bf2MoviePath))
            {
                chkBF2DiceLogo.Checked = File.Exists(bf2MoviePath + "Dice.bik");
                chkBF2EAGamesLogo.Checked = File.Exists(bf2MoviePath + "EA.bik");
                chkBF2Intro.Checked = File.Exists(bf2MoviePath + "Intro.bik");
                chkBF2LoggedIn.Checked = File.Exists(bf2MoviePath + "menu_loggedin.bik");
                chkBF2MainBackground.Checked = File.Exists(bf2MoviePath + "menu.bik");
                chkBf2TradeMark.Checked = File.Exists(bf2MoviePath + "Legal.bik");
                chkBF2Welcome.Checked = File.Exists(bf2MoviePath + "welcome.bik");
            }
            else
            {
                // OK skips a game without a folder as well, so the boxes are greyed out because
                // changes here would have no effect.
                chkBF2DiceLogo.Enabled = false;
                chkBF2EAGamesLogo.Enabled = false;
                chkBF2Intro.Enabled = false;
                chkBF2LoggedIn.Enabled = false;
                chkBF2MainBackground.Enabled = false;
                chkBf2TradeMark.Enabled = false;
                chkBF2Welcome.Enabled = false;
            }

            if (Directory.Exists(bf2142MoviePath))
            {
                chkBF2142DiceLogo.Checked = File.Exists(bf2142MoviePath + "Dice.bik");
                chkBF2142EAGamesLogo.Checked = File.Exists(bf2142MoviePath + "EA.bik");
                chkBF2142TradeMark.Checked = File.Exists(bf2142MoviePath + "Legal.bik");
                chkBF2142TitanTutor.Checked = File.Exists(bf2142MoviePath + "titan_tutorial.bik");
            }
            else
            {
                chkBF2142DiceLogo.Enabled = false;
                chkBF2142EAGamesLogo.Enabled = false;
                chkBF2142TradeMark.Enabled = false;
                chkBF2142TitanTutor.Enabled = false;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the first entry in GameList whose GameType matches, or null when none does; Load
        /// turns null into an empty movie path.
        /// </summary>
        private Game getGame(Game.Gametype currGameType)
        {
            foreach (Game currGame in currProgramOptions.GameList)
            {
                if (currGame.GameType == currGameType)
                {
                    return currGame;
                }
            }
            return null;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Read straight from currLanguage's caption list, so they do not depend on setLanguage
            // having run; a missing entry yields an empty string.
            string msgMoviePathNotFound = getCaption(currLanguage, currLanguage.FrmMovieDisablerCaptionList, "msgMoviePathNotFound");
            string msgMoviePathNotFoundCaption = getCaption(currLanguage, currLanguage.FrmMovieDisablerCaptionList, "msgMoviePathNotFoundCaption");

            // Matched by the tab's Name, so renaming a TabPage in the designer means changing
            // these case labels too.
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabBF2":
                    if (!Directory.Exists(bf2MoviePath))
                    {
                        // Only a warning: the tab stays selected and its boxes stay as Load left
                        // them.
                        MessageBox.Show("Battlefield 2 " + msgMoviePathNotFound, msgMoviePathNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    break;
                case "tabBF2142":
                    if (!Directory.Exists(bf2142MoviePath))
                    {
                        MessageBox.Show("Battlefield 2142 " + msgMoviePathNotFound, msgMoviePathNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    break;
            }
        }

        #endregion

        #region Button events

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Same folder test as Load, so a game whose boxes were greyed out is skipped and no
            // renaming is attempted in a folder that does not exist.
            if (Directory.Exists(bf2MoviePath))
            {
                MovieEnabled(bf2MoviePath, "Dice.bik", chkBF2DiceLogo.Checked);
                MovieEnabled(bf2MoviePath, "EA.bik", chkBF2EAGamesLogo.Checked);
                MovieEnabled(bf2MoviePath, "Intro.bik", chkBF2Intro.Checked);
                MovieEnabled(bf2MoviePath, "menu_loggedin.bik", chkBF2LoggedIn.Checked);
                MovieEnabled(bf2MoviePath, "menu.bik", chkBF2MainBackground.Checked);
                MovieEnabled(bf2MoviePath, "Legal.bik", chkBf2TradeMark.Checked);
                MovieEnabled(bf2MoviePath, "welcome.bik", chkBF2Welcome.Checked);
            }

            if (Directory.Exists(bf2142MoviePath))
            {
                MovieEnabled(bf2142MoviePath, "Dice.bik", chkBF2142DiceLogo.Checked);
                MovieEnabled(bf2142MoviePath, "EA.bik", chkBF2142EAGamesLogo.Checked);
                MovieEnabled(bf2142MoviePath, "Legal.bik", chkBF2142TradeMark.Checked);
                MovieEnabled(bf2142MoviePath, "titan_tutorial.bik", chkBF2142TitanTutor.Checked);
            }

            // Reached only after every rename; an exception thrown by a rename skips the renames
            // after it and this Close.
            Close();
        }

        #endregion

        #region Calculate functions

        /// <summary>
        /// Renames every file whose name contains fileName, case-sensitive: to the plain name when
        /// enabled, otherwise to name + ".bak". For example, "Dice.bik.bak" matches "Dice.bik" and
        /// becomes "Dice.bik" again. MoviePath must end in a backslash. A file is left as it is when
        /// the target name is already taken (by it or another file), as MoveTo would throw.
        /// </summary>
        private void MovieEnabled(string MoviePath, string fileName, bool enabled)
		{
			DirectoryInfo currMoviePath = new DirectoryInfo(MoviePath);
			// The array is taken before any rename, so a file moved inside the loop is not visited
			// again under its new name.
			FileInfo[] listFileInfo = currMoviePath.GetFiles("*.*");
			
			foreach (FileInfo fileInfo in listFileInfo)
			{
				// Example: disabling "menu.bik" with "menu.bik" present and no "menu.bik.bak": the
				// name contains "menu.bik" and the target is free, so the file is renamed; a later
				// call with enabled true finds "menu.bik.bak", sees "menu.bik" free and renames it
				// back.
				if (fileInfo.Name.IndexOf(fileName) != -1 && !File.Exists(MoviePath + fileName + (enabled ? "" : ".bak")))
				{
					if (enabled)
					{
						fileInfo.MoveTo(MoviePath + fileName);
					}
					else
					{
						fileInfo.MoveTo(MoviePath + fileName + ".bak");
					}
				}
			}
		}
				
		#endregion

        #region General events

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Set Language

        private void setLanguage()
        {
            // The form's title comes from the entry keyed by the form's Name, "frmMovieDisabler".
            CaptionItem currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmMovieDisablerCaptionList, this.Name);

            if (currCaptionItem != null)
            {
                this.Text = currCaptionItem.ControlCaption;
            }

            // Walks the controls in tab order, starting from the form, and replaces the Text of
            // each control whose Name has an entry in the caption list.
            Control lastControl = this;

            try
            {
                while (lastControl != null)
                {
                    // Past the last control GetNextControl returns null and reading Name throws;
                    // the catch below is what ends this loop.
                    currCaptionItem = currLanguage.getControlCaption(currLanguage.FrmMovieDisablerCaptionList, this.GetNextControl(lastControl, true).Name);

                    if (currCaptionItem != null)
                    {
                        this.GetNextControl(lastControl, true).Text = currCaptionItem.ControlCaption;
                    }

                    lastControl = this.GetNextControl(lastControl, true);
                }
            }
            catch (Exception)
            {
                lastControl = null;
            }


        }

        private string getCaption(Language currLanguage, System.Collections.ArrayList CaptionList, string ControlName)
        {
            // Returns "" when the list has no entry for ControlName, so callers never receive
            // null.
            CaptionItem currCaptionItem = currLanguage.getControlCaption(CaptionList, ControlName);

            if (currCaptionItem != null)
            {
                string message = currCaptionItem.ControlCaption;

                // Turns each two-character sequence of backslash and n in a stored caption into a
                // real line break, so a one-line entry can show as several lines.
                message = message.Replace("\\n", Environment.NewLine);

                return message;
            }
            else
            {
                return "";
            }
        }

        #endregion
    }
}
