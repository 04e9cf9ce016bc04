/*
 * On Load the form first sets the captions, then reads ProgramOptions back from config.xml, fills
 * the game combo from its GameList and fills the language combo from the xml files in the language
 * folder. The games tab edits one Game object at a time. shownGame is the game whose values are in
 * the fields, and saveGame copies the fields back into it before another game is shown and before
 * OK serializes the whole options object. Until OK runs, every edit lives only in the in-memory
 * GameList, so Cancel, which just closes through its DialogResult, drops them.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BFToolBox
{
	/// <summary>
	/// The program options: each game's folder, executable, startup template and options, player,
	/// password, soldier name, visibility and player profiles; the language file; server pictures
	/// and tray behaviour. OK writes config.xml, Cancel writes nothing.
	/// </summary>
	public class frmProgramOptions : System.Windows.Forms.Form
	{
        /// <summary>
        /// Load replaces this instance with the deserialized one, so this first instance only
        /// serves to call Deserialization.
        /// </summary>
        private ProgramOptions currProgramOptions = new ProgramOptions();
        /// <summary>
        /// Both paths hang off the folder of the started executable, so the settings and the
        /// language files are found next to the program whatever the working directory is.
        /// </summary>
        private string configFile = System.Windows.Forms.Application.StartupPath + "\\config.xml";
        private string langFilePath = System.Windows.Forms.Application.StartupPath + "\\language\\";
        /// <summary>The game whose values the fields on the games tab show.</summary>
        private Game shownGame;
        /// <summary>
        /// setLanguage reads only its FrmProgramOptionsCaptionList, and only on Load, so a caller
        /// can replace this public field before the form loads.
        /// </summary>
        public Language currLanguage = new Language();

        private System.ComponentModel.Container components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGames;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Label lblGame;
        private System.Windows.Forms.ComboBox cboGame;
        private System.Windows.Forms.Label lblGameStartupPath;
        private System.Windows.Forms.TextBox txtGameStartupPath;
        private System.Windows.Forms.Label lblGameExe;
        private System.Windows.Forms.TextBox txtGameExe;
        private System.Windows.Forms.Label lblGameStartupTemplate;
        private System.Windows.Forms.TextBox txtGameStartupTemplate;
        private System.Windows.Forms.Label lblGameStartupOptions;
        private System.Windows.Forms.TextBox txtGameStartupOptions;
        private System.Windows.Forms.Label lblGamePlayerName;
        private System.Windows.Forms.TextBox txtGamePlayerName;
        private System.Windows.Forms.Label lblGamePlayerPassword;
        private System.Windows.Forms.TextBox txtGamePlayerPassword;
        private System.Windows.Forms.Label lblGameSoldierName;
        private System.Windows.Forms.TextBox txtGameSoldierName;
        private System.Windows.Forms.CheckBox chkGameVisible;
        private System.Windows.Forms.Label lblGamePlayerProfiles;
        private System.Windows.Forms.DataGridView grdGamePlayerProfiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProfileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProfilePassword;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.CheckBox chkDownloadServerPic;
        private System.Windows.Forms.CheckBox chkMinimizeAppToTray;
        private System.Windows.Forms.CheckBox chkCloseAppToTray;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

		public frmProgramOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGames = new System.Windows.Forms.TabPage();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.lblGame = new System.Windows.Forms.Label();
            this.cboGame = new System.Windows.Forms.ComboBox();
            this.lblGameStartupPath = new System.Windows.Forms.Label();
            this.txtGameStartupPath = new System.Windows.Forms.TextBox();
            this.lblGameExe = new System.Windows.Forms.Label();
            this.txtGameExe = new System.Windows.Forms.TextBox();
            this.lblGameStartupTemplate = new System.Windows.Forms.Label();
            this.txtGameStartupTemplate = new System.Windows.Forms.TextBox();
            this.lblGameStartupOptions = new System.Windows.Forms.Label();
            this.txtGameStartupOptions = new System.Windows.Forms.TextBox();
            this.lblGamePlayerName = new System.Windows.Forms.Label();
            this.txtGamePlayerName = new System.Windows.Forms.TextBox();
            this.lblGamePlayerPassword = new System.Windows.Forms.Label();
            this.txtGamePlayerPassword = new System.Windows.Forms.TextBox();
            this.lblGameSoldierName = new System.Windows.Forms.Label();
            this.txtGameSoldierName = new System.Windows.Forms.TextBox();
            this.chkGameVisible = new System.Windows.Forms.CheckBox();
            this.lblGamePlayerProfiles = new System.Windows.Forms.Label();
            this.grdGamePlayerProfiles = new System.Windows.Forms.DataGridView();
            this.colProfileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProfilePassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.chkDownloadServerPic = new System.Windows.Forms.CheckBox();
            this.chkMinimizeAppToTray = new System.Windows.Forms.CheckBox();
            this.chkCloseAppToTray = new System.Windows.Forms.CheckBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabGames.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGamePlayerProfiles)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabGames);
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(424, 380);
            this.tabControl1.TabIndex = 0;
            // 
            // tabGames
            // 
            this.tabGames.Controls.Add(this.lblGame);
            this.tabGames.Controls.Add(this.cboGame);
            this.tabGames.Controls.Add(this.lblGameStartupPath);
            this.tabGames.Controls.Add(this.txtGameStartupPath);
            this.tabGames.Controls.Add(this.lblGameExe);
            this.tabGames.Controls.Add(this.txtGameExe);
            this.tabGames.Controls.Add(this.lblGameStartupTemplate);
            this.tabGames.Controls.Add(this.txtGameStartupTemplate);
            this.tabGames.Controls.Add(this.lblGameStartupOptions);
            this.tabGames.Controls.Add(this.txtGameStartupOptions);
            this.tabGames.Controls.Add(this.lblGamePlayerName);
            this.tabGames.Controls.Add(this.txtGamePlayerName);
            this.tabGames.Controls.Add(this.lblGamePlayerPassword);
            this.tabGames.Controls.Add(this.txtGamePlayerPassword);
            this.tabGames.Controls.Add(this.lblGameSoldierName);
            this.tabGames.Controls.Add(this.txtGameSoldierName);
            this.tabGames.Controls.Add(this.chkGameVisible);
            this.tabGames.Controls.Add(this.lblGamePlayerProfiles);
            this.tabGames.Controls.Add(this.grdGamePlayerProfiles);
            this.tabGames.Location = new System.Drawing.Point(4, 22);
            this.tabGames.Name = "tabGames";
            this.tabGames.Padding = new System.Windows.Forms.Padding(3);
            this.tabGames.Size = new System.Drawing.Size(416, 354);
            this.tabGames.TabIndex = 0;
            this.tabGames.Text = "Spiele";
            this.tabGames.UseVisualStyleBackColor = true;
            // 
            // lblGame
            // 
            this.lblGame.AutoSize = true;
            this.lblGame.Location = new System.Drawing.Point(6, 12);
            this.lblGame.Name = "lblGame";
            this.lblGame.Size = new System.Drawing.Size(80, 13);
            this.lblGame.TabIndex = 0;
            this.lblGame.Text = "Spiel:";
            // 
            // cboGame
            // 
            this.cboGame.Location = new System.Drawing.Point(100, 9);
            this.cboGame.Name = "cboGame";
            this.cboGame.Size = new System.Drawing.Size(300, 20);
            this.cboGame.TabIndex = 1;
            this.cboGame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGame.SelectedIndexChanged += new System.EventHandler(this.cboGame_SelectedIndexChanged);
            // 
            // lblGameStartupPath
            // 
            this.lblGameStartupPath.AutoSize = true;
            this.lblGameStartupPath.Location = new System.Drawing.Point(6, 38);
            this.lblGameStartupPath.Name = "lblGameStartupPath";
            this.lblGameStartupPath.Size = new System.Drawing.Size(80, 13);
            this.lblGameStartupPath.TabIndex = 2;
            this.lblGameStartupPath.Text = "Spielordner:";
            // 
            // txtGameStartupPath
            // 
            this.txtGameStartupPath.Location = new System.Drawing.Point(100, 35);
            this.txtGameStartupPath.Name = "txtGameStartupPath";
            this.txtGameStartupPath.Size = new System.Drawing.Size(300, 20);
            this.txtGameStartupPath.TabIndex = 3;
            // 
            // lblGameExe
            // 
            this.lblGameExe.AutoSize = true;
            this.lblGameExe.Location = new System.Drawing.Point(6, 64);
            this.lblGameExe.Name = "lblGameExe";
            this.lblGameExe.Size = new System.Drawing.Size(80, 13);
            this.lblGameExe.TabIndex = 4;
            this.lblGameExe.Text = "Programmdatei:";
            // 
            // txtGameExe
            // 
            this.txtGameExe.Location = new System.Drawing.Point(100, 61);
            this.txtGameExe.Name = "txtGameExe";
            this.txtGameExe.Size = new System.Drawing.Size(300, 20);
            this.txtGameExe.TabIndex = 5;
            // 
            // lblGameStartupTemplate
            // 
            this.lblGameStartupTemplate.AutoSize = true;
            this.lblGameStartupTemplate.Location = new System.Drawing.Point(6, 90);
            this.lblGameStartupTemplate.Name = "lblGameStartupTemplate";
            this.lblGameStartupTemplate.Size = new System.Drawing.Size(80, 13);
            this.lblGameStartupTemplate.TabIndex = 6;
            this.lblGameStartupTemplate.Text = "Startvorlage:";
            // 
            // txtGameStartupTemplate
            // 
            this.txtGameStartupTemplate.Location = new System.Drawing.Point(100, 87);
            this.txtGameStartupTemplate.Name = "txtGameStartupTemplate";
            this.txtGameStartupTemplate.Size = new System.Drawing.Size(300, 20);
            this.txtGameStartupTemplate.TabIndex = 7;
            // 
            // lblGameStartupOptions
            // 
            this.lblGameStartupOptions.AutoSize = true;
            this.lblGameStartupOptions.Location = new System.Drawing.Point(6, 116);
            this.lblGameStartupOptions.Name = "lblGameStartupOptions";
            this.lblGameStartupOptions.Size = new System.Drawing.Size(80, 13);
            this.lblGameStartupOptions.TabIndex = 8;
            this.lblGameStartupOptions.Text = "Zusatzoptionen:";
            // 
            // txtGameStartupOptions
            // 
            this.txtGameStartupOptions.Location = new System.Drawing.Point(100, 113);
            this.txtGameStartupOptions.Name = "txtGameStartupOptions";
            this.txtGameStartupOptions.Size = new System.Drawing.Size(300, 20);
            this.txtGameStartupOptions.TabIndex = 9;
            // 
            // lblGamePlayerName
            // 
            this.lblGamePlayerName.AutoSize = true;
            this.lblGamePlayerName.Location = new System.Drawing.Point(6, 142);
            this.lblGamePlayerName.Name = "lblGamePlayerName";
            this.lblGamePlayerName.Size = new System.Drawing.Size(80, 13);
            this.lblGamePlayerName.TabIndex = 10;
            this.lblGamePlayerName.Text = "Spielername:";
            // 
            // txtGamePlayerName
            // 
            this.txtGamePlayerName.Location = new System.Drawing.Point(100, 139);
            this.txtGamePlayerName.Name = "txtGamePlayerName";
            this.txtGamePlayerName.Size = new System.Drawing.Size(300, 20);
            this.txtGamePlayerName.TabIndex = 11;
            // 
            // lblGamePlayerPassword
            // 
            this.lblGamePlayerPassword.AutoSize = true;
            this.lblGamePlayerPassword.Location = new System.Drawing.Point(6, 168);
            this.lblGamePlayerPassword.Name = "lblGamePlayerPassword";
            this.lblGamePlayerPassword.Size = new System.Drawing.Size(80, 13);
            this.lblGamePlayerPassword.TabIndex = 12;
            this.lblGamePlayerPassword.Text = "Passwort:";
            // 
            // txtGamePlayerPassword
            // 
            this.txtGamePlayerPassword.Location = new System.Drawing.Point(100, 165);
            this.txtGamePlayerPassword.Name = "txtGamePlayerPassword";
            this.txtGamePlayerPassword.Size = new System.Drawing.Size(300, 20);
            this.txtGamePlayerPassword.TabIndex = 13;
            this.txtGamePlayerPassword.PasswordChar = '*';
            // 
            // lblGameSoldierName
            // 
            this.lblGameSoldierName.AutoSize = true;
            this.lblGameSoldierName.Location = new System.Drawing.Point(6, 194);
            this.lblGameSoldierName.Name = "lblGameSoldierName";
            this.lblGameSoldierName.Size = new System.Drawing.Size(80, 13);
            this.lblGameSoldierName.TabIndex = 14;
            this.lblGameSoldierName.Text = "Soldatenname:";
            // 
            // txtGameSoldierName
            // 
            this.txtGameSoldierName.Location = new System.Drawing.Point(100, 191);
            this.txtGameSoldierName.Name = "txtGameSoldierName";
            this.txtGameSoldierName.Size = new System.Drawing.Size(300, 20);
            this.txtGameSoldierName.TabIndex = 15;
            // 
            // chkGameVisible
            // 
            this.chkGameVisible.AutoSize = true;
            this.chkGameVisible.Location = new System.Drawing.Point(100, 217);
            this.chkGameVisible.Name = "chkGameVisible";
            this.chkGameVisible.Size = new System.Drawing.Size(160, 17);
            this.chkGameVisible.TabIndex = 16;
            this.chkGameVisible.Text = "In der Spieleliste anzeigen";
            this.chkGameVisible.UseVisualStyleBackColor = true;
            // 
            // lblGamePlayerProfiles
            // 
            this.lblGamePlayerProfiles.AutoSize = true;
            this.lblGamePlayerProfiles.Location = new System.Drawing.Point(6, 243);
            this.lblGamePlayerProfiles.Name = "lblGamePlayerProfiles";
            this.lblGamePlayerProfiles.Size = new System.Drawing.Size(80, 13);
            this.lblGamePlayerProfiles.TabIndex = 17;
            this.lblGamePlayerProfiles.Text = "Spielerprofile:";
            // 
            // grdGamePlayerProfiles
            // 
            this.grdGamePlayerProfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdGamePlayerProfiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProfileName,
            this.colProfilePassword});
            this.grdGamePlayerProfiles.Location = new System.Drawing.Point(100, 240);
            this.grdGamePlayerProfiles.Name = "grdGamePlayerProfiles";
            this.grdGamePlayerProfiles.RowHeadersVisible = false;
            this.grdGamePlayerProfiles.Size = new System.Drawing.Size(300, 104);
            this.grdGamePlayerProfiles.TabIndex = 18;
            // 
            // colProfileName
            // 
            this.colProfileName.HeaderText = "Name";
            this.colProfileName.Name = "colProfileName";
            this.colProfileName.Width = 148;
            // 
            // colProfilePassword
            // 
            this.colProfilePassword.HeaderText = "Passwort";
            this.colProfilePassword.Name = "colProfilePassword";
            this.colProfilePassword.Width = 148;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblLanguage);
            this.tabGeneral.Controls.Add(this.cboLanguage);
            this.tabGeneral.Controls.Add(this.chkDownloadServerPic);
            this.tabGeneral.Controls.Add(this.chkMinimizeAppToTray);
            this.tabGeneral.Controls.Add(this.chkCloseAppToTray);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(416, 354);
            this.tabGeneral.TabIndex = 1;
            this.tabGeneral.Text = "Allgemein";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(6, 12);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(80, 13);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Sprache:";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.Location = new System.Drawing.Point(100, 9);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(200, 21);
            this.cboLanguage.TabIndex = 1;
            // 
            // chkDownloadServerPic
            // 
            this.chkDownloadServerPic.AutoSize = true;
            this.chkDownloadServerPic.Location = new System.Drawing.Point(9, 44);
            this.chkDownloadServerPic.Name = "chkDownloadServerPic";
            this.chkDownloadServerPic.Size = new System.Drawing.Size(160, 17);
            this.chkDownloadServerPic.TabIndex = 2;
            this.chkDownloadServerPic.Text = "Serverbilder herunterladen";
            this.chkDownloadServerPic.UseVisualStyleBackColor = true;
            // 
            // chkMinimizeAppToTray
            // 
            this.chkMinimizeAppToTray.AutoSize = true;
            this.chkMinimizeAppToTray.Location = new System.Drawing.Point(9, 67);
            this.chkMinimizeAppToTray.Name = "chkMinimizeAppToTray";
            this.chkMinimizeAppToTray.Size = new System.Drawing.Size(250, 17);
            this.chkMinimizeAppToTray.TabIndex = 3;
            this.chkMinimizeAppToTray.Text = "Beim Minimieren in den Infobereich verkleinern";
            this.chkMinimizeAppToTray.UseVisualStyleBackColor = true;
            // 
            // chkCloseAppToTray
            // 
            this.chkCloseAppToTray.AutoSize = true;
            this.chkCloseAppToTray.Location = new System.Drawing.Point(9, 90);
            this.chkCloseAppToTray.Name = "chkCloseAppToTray";
            this.chkCloseAppToTray.Size = new System.Drawing.Size(250, 17);
            this.chkCloseAppToTray.TabIndex = 4;
            this.chkCloseAppToTray.Text = "Beim Schließen in den Infobereich verkleinern";
            this.chkCloseAppToTray.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(280, 400);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(361, 400);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmProgramOptions
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(448, 435);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgramOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.Load += new System.EventHandler(this.frmProgramOptions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabGames.ResumeLayout(false);
            this.tabGames.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGamePlayerProfiles)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		#region Funktionen

        private void frmProgramOptions_Load(object sender, EventArgs e)
        {
            setLanguage();
            // Deserialization returns the loaded object, which replaces the field, so every later
            // edit and the final save go to that instance.
            currProgramOptions = currProgramOptions.Deserialization(configFile);

            foreach (Game currGame in currProgramOptions.GameList)
                cboGame.Items.Add(currGame.GameName);
            // Setting index 0 raises SelectedIndexChanged, which shows the first game. With no
            // games the fields stay empty and shownGame stays null.
            if (cboGame.Items.Count > 0)
                cboGame.SelectedIndex = 0;

            // A missing language folder leaves the combo empty. Only file names are listed, for
            // example a full path ending in x.xml appears as x.xml, which is the form LanguageFile
            // is compared against and stored in.
            if (Directory.Exists(langFilePath))
            {
                foreach (string currFile in Directory.GetFiles(langFilePath, "*.xml"))
                    cboLanguage.Items.Add(Path.GetFileName(currFile));
            }
            // If LanguageFile is not among the listed names, nothing is selected, and OK then
            // keeps the loaded LanguageFile.
            cboLanguage.SelectedItem = currProgramOptions.LanguageFile;

            chkDownloadServerPic.Checked = currProgramOptions.DownloadServerPic;
            chkMinimizeAppToTray.Checked = currProgramOptions.MinimizeAppToTray;
            chkCloseAppToTray.Checked = currProgramOptions.CloseAppToTray;
        }

        /// <summary>
        /// Keeps the fields of the game shown so far, then shows the chosen one.
        /// </summary>
        private void cboGame_SelectedIndexChanged(object sender, EventArgs e)
        {
            saveGame();
            // The switch comes after saveGame, so the previous game's fields land in the previous
            // object. The index lookup relies on the combo holding the games in GameList order, as
            // Load adds them.
            shownGame = (Game)currProgramOptions.GameList[cboGame.SelectedIndex];

            txtGameStartupPath.Text = shownGame.GameStartupPath;
            txtGameExe.Text = shownGame.GameExe;
            txtGameStartupTemplate.Text = shownGame.GameStartupTemplate;
            txtGameStartupOptions.Text = shownGame.GameStartupOptions;
            txtGamePlayerName.Text = shownGame.GamePlayerName;
            txtGamePlayerPassword.Text = shownGame.GamePlayerPassword;
            txtGameSoldierName.Text = shownGame.GameSoldierName;
            chkGameVisible.Checked = shownGame.GameVisible;

            // Clearing first keeps one game's profile rows out of the next game's list.
            grdGamePlayerProfiles.Rows.Clear();
            foreach (GamePlayerProfile currProfile in shownGame.GamePlayerProfileList)
                grdGamePlayerProfiles.Rows.Add(currProfile.Name, currProfile.Password);
        }

        private void saveGame()
        {
            // shownGame is null during the first SelectedIndexChanged raised from Load, so there
            // is nothing to write back then.
            if (shownGame == null)
                return;

            shownGame.GameStartupPath = txtGameStartupPath.Text;
            shownGame.GameExe = txtGameExe.Text;
            shownGame.GameStartupTemplate = txtGameStartupTemplate.Text;
            shownGame.GameStartupOptions = txtGameStartupOptions.Text;
            shownGame.GamePlayerName = txtGamePlayerName.Text;
            shownGame.GamePlayerPassword = txtGamePlayerPassword.Text;
            shownGame.GameSoldierName = txtGameSoldierName.Text;
            shownGame.GameVisible = chkGameVisible.Checked;

            // Rows without a name (like the empty new row) are no profile.
            shownGame.GamePlayerProfileList.Clear();
            foreach (DataGridViewRow currRow in grdGamePlayerProfiles.Rows)
            {
                // A name is checked trimmed but stored as entered, so a name cell of "  " is
                // skipped while " a " is kept with its spaces.
                if (currRow.Cells[0].Value == null || currRow.Cells[0].Value.ToString().Trim() == "")
                    continue;
                GamePlayerProfile currProfile = new GamePlayerProfile();
                currProfile.Name = currRow.Cells[0].Value.ToString();
                // An empty password cell becomes "", so a row with only a name still yields a
                // profile.
                currProfile.Password = currRow.Cells[1].Value == null ? "" : currRow.Cells[1].Value.ToString();
                shownGame.GamePlayerProfileList.Add(currProfile);
            }
        }

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // Writes back the game on screen first; otherwise its unswitched edits would be
            // missing from the file.
            saveGame();
            if (cboLanguage.SelectedItem != null)
                currProgramOptions.LanguageFile = cboLanguage.SelectedItem.ToString();
            currProgramOptions.DownloadServerPic = chkDownloadServerPic.Checked;
            currProgramOptions.MinimizeAppToTray = chkMinimizeAppToTray.Checked;
            currProgramOptions.CloseAppToTray = chkCloseAppToTray.Checked;

            // Serialization writes the whole options object, all games included, to config.xml.
            currProgramOptions.Serialization(configFile);
            this.Close();
		}
		#endregion

        #region Sprachelemente
        private void setLanguage()
        {
            // When no caption comes back, the designer text stays in place.
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmProgramOptionsCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            // Walks the controls in tab order, nested ones included, starting from the form
            // itself. After the last control GetNextControl returns null, and the exception from
            // reading .Name on it lands in the catch, which ends the loop.
            Control nextControl = this;
            while (nextControl != null)
            {
                try
                {
                    currCaption = currLanguage.getControlCaption(currLanguage.FrmProgramOptionsCaptionList, this.GetNextControl(nextControl, true).Name);
                    if (currCaption != null)
                        this.GetNextControl(nextControl, true).Text = currCaption.ControlCaption;

                    nextControl = this.GetNextControl(nextControl, true);
                }
                catch (Exception)
                {
                    // Any exception here, including one from getControlCaption, stops the walk and
                    // leaves the remaining controls with their designer text.
                    nextControl = null;  
                }
            }

            // The profile grid's column headers are no controls.
            foreach (DataGridViewColumn currColumn in grdGamePlayerProfiles.Columns)
            {
                // Columns are looked up by their Name, for example colProfileName, the same way
                // controls are.
                currCaption = currLanguage.getControlCaption(currLanguage.FrmProgramOptionsCaptionList, currColumn.Name);
                if (currCaption != null)
                    currColumn.HeaderText = currCaption.ControlCaption;
            }
        }
        #endregion
	}
}
