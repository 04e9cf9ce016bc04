/*
 * Dialog that takes a host, a game port and a query port, checks them, and adds the server to the
 * list named by the caller's tree node. Before showing it, the caller sets currNode and currList.
 * On Load the program options are read from config.xml and the captions are localized. OK builds a
 * BFToolBoxFavorite and passes it to addServer. addServer splits the node name into game, list and
 * optional profile, then either adds the server to that game's favorites and saves the config, or
 * appends a line to a local profile file. Each path adds to currList only when it stored the
 * server.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace BFToolBox
{
	public class frmAddServer : System.Windows.Forms.Form
	{
        /// <summary>
        /// Its Name must hold at least two semicolon-separated parts, game then list name, with an
        /// optional third part for a local profile name, e.g. "bf2;LocalFavorite;MyProfile".
        /// addServer splits it on every call.
        /// </summary>
        public TreeNode currNode = new TreeNode();
        /// <summary>
        /// Replaced in frmAddServer_Load with the options read from configFile; addServer's
        /// Favorite branch changes and saves this instance.
        /// </summary>
        public ProgramOptions currProgramOptions = new ProgramOptions();
        /// <summary>
        /// Path beside the executable; read on Load and rewritten whenever a server goes to the
        /// Favorite list.
        /// </summary>
        public string configFile = System.Windows.Forms.Application.StartupPath + "\\config.xml";
        public Language currLanguage = new Language();
        /// <summary>
        /// Not created here; the caller must assign it before a server is added, because both
        /// storage paths call Add on it.
        /// </summary>
        public GameServerList currList;

        private System.ComponentModel.Container components;
        private System.Windows.Forms.TextBox txtQueryPort;
        private System.Windows.Forms.TextBox txtGamePort;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblQueryPort;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblGamePort;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label lblHostIP;


		public frmAddServer()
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
			// Only a managed dispose releases the designer container; base.Dispose runs on both
			// paths.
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
            this.txtQueryPort = new System.Windows.Forms.TextBox();
            this.txtGamePort = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblQueryPort = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblGamePort = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.lblHostIP = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtQueryPort
            // 
            this.txtQueryPort.Location = new System.Drawing.Point(84, 58);
            this.txtQueryPort.Name = "txtQueryPort";
            this.txtQueryPort.Size = new System.Drawing.Size(44, 20);
            this.txtQueryPort.TabIndex = 3;
            // 
            // txtGamePort
            // 
            this.txtGamePort.Location = new System.Drawing.Point(84, 32);
            this.txtGamePort.Name = "txtGamePort";
            this.txtGamePort.Size = new System.Drawing.Size(44, 20);
            this.txtGamePort.TabIndex = 2;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(229, 96);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblQueryPort
            // 
            this.lblQueryPort.AutoSize = true;
            this.lblQueryPort.Location = new System.Drawing.Point(6, 61);
            this.lblQueryPort.Name = "lblQueryPort";
            this.lblQueryPort.Size = new System.Drawing.Size(60, 13);
            this.lblQueryPort.TabIndex = 19;
            this.lblQueryPort.Text = "Query-Port:";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(148, 96);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "Hinzufügen";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lblGamePort
            // 
            this.lblGamePort.AutoSize = true;
            this.lblGamePort.Location = new System.Drawing.Point(6, 35);
            this.lblGamePort.Name = "lblGamePort";
            this.lblGamePort.Size = new System.Drawing.Size(60, 13);
            this.lblGamePort.TabIndex = 18;
            this.lblGamePort.Text = "Game-Port:";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(-3, -22);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(319, 114);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtIP);
            this.tabPage1.Controls.Add(this.lblHostIP);
            this.tabPage1.Controls.Add(this.txtQueryPort);
            this.tabPage1.Controls.Add(this.txtGamePort);
            this.tabPage1.Controls.Add(this.lblGamePort);
            this.tabPage1.Controls.Add(this.lblQueryPort);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(311, 88);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(84, 6);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(213, 20);
            this.txtIP.TabIndex = 1;
            // 
            // lblHostIP
            // 
            this.lblHostIP.AutoSize = true;
            this.lblHostIP.Location = new System.Drawing.Point(6, 9);
            this.lblHostIP.Name = "lblHostIP";
            this.lblHostIP.Size = new System.Drawing.Size(53, 13);
            this.lblHostIP.TabIndex = 22;
            this.lblHostIP.Text = "Host / IP:";
            // 
            // frmAddServer
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(308, 124);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddServer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server hinzufügen";
            this.Load += new System.EventHandler(this.frmAddServer_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

		#region Funktionen

        private void frmAddServer_Load(object sender, EventArgs e)
        {
            // Loaded before any add so the Favorite branch appends to and saves the options read
            // from disk, not the freshly constructed instance.
            currProgramOptions = currProgramOptions.Deserialization(configFile);
            txtIP.Focus();
            setLanguage();
        }

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // Every check runs, so all problems are reported together. The messages are fixed
            // German text; only the heading put before them and the box title come from the
            // language captions.
            string msg = "";
            string msgCheckValues = "";
            if (txtIP.Text.Trim() == "")
                msg = msg + "Host / IP - keine Leereingabe zugelassen.\n";

            if (txtGamePort.Text.Trim() == "")
                msg = msg + "Game-Port - keine Leereingabe zugelassen.\n";

            // The numeric check is skipped for empty input, so an empty port gets only the
            // empty-field message, not both.
            if (txtGamePort.Text.Trim() != "" && !IsNumeric(txtGamePort.Text.Trim()))
                msg = msg + "Game-Port - nur Zahlen zugelassen.\n";

            if (txtQueryPort.Text.Trim() == "")
                msg = msg + "Query-Port - keine Leereingabe zugelassen.\n";

            if (txtQueryPort.Text.Trim() != "" && !IsNumeric(txtQueryPort.Text.Trim()))
                msg = msg + "Query-Port - nur Zahlen zugelassen.\n";


            // Reached only when all three fields are filled and both ports pass IsNumeric; the
            // checks used trimmed text, but ServerIP is stored as typed.
            if (msg == "")
            {
                BFToolBoxFavorite currServer = new BFToolBoxFavorite();
                currServer.ServerIP = txtIP.Text;
                currServer.ServerGamePort = Convert.ToInt32(txtGamePort.Text);
                currServer.ServerQueryPort = Convert.ToInt32(txtQueryPort.Text);
                addServer(currServer);
                
                this.Close();
            }
            else
            {
                msgCheckValues = getCaption(currLanguage, currLanguage.FrmAddServerCaptionList, "msgCheckValues");
                string msgCheckValuesCaption = getCaption(currLanguage, currLanguage.FrmAddServerCaptionList, "msgCheckValuesCaption");

                // Localized heading first, then the collected lines, e.g. heading + "Game-Port -
                // nur Zahlen zugelassen.\n". If no caption is found, getCaption yields "" and only
                // the lines show.
                msg = msgCheckValues + msg;
                MessageBox.Show(msg, msgCheckValuesCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
		}

        /// <summary>
        /// Adds the server to the list that currNode names, in currList and where that list is
        /// stored. frmAddServerOnlineSearch adds its servers through here too.
        /// </summary>
        internal void addServer(BFToolBoxFavorite currServer)
        {
                // tmp[1] needs at least two parts; a name without a semicolon throws
                // IndexOutOfRangeException here.
                string[] tmp = currNode.Name.Split(';');
                string currGame = tmp[0];
                string currListName = tmp[1];
                // Any other game token leaves GameType as it was.
                switch (currGame)
                {
                    case "bf2":
                        currServer.GameType = GameServer.ServerGametype.bf2;
                        break;

                    case "bf2142":
                        currServer.GameType = GameServer.ServerGametype.bf2142;
                        break;
                }

                // A third part names a local profile; its general file path is resolved now and
                // used later by addToLocalFile.
                if (tmp.Length > 2)
                {
                    currServer.LocalProfileName = tmp[2];
                    currServer.LocalProfileFile = frmMain.getGeneralFileByProfileName(tmp[2], currGame);
                }

                // An unrecognised list name stores the server nowhere, yet cmdOK_Click still
                // closes the form afterwards.
                switch (currListName)
                {
                    case "Favorite":
                        currServer.ServerListType = GameServer.ListType.Favorite;
                        addToFavorite(currServer, currProgramOptions);
                        // Saved even when addToFavorite found no matching game and added nothing.
                        currProgramOptions.Serialization(configFile);
                        break;

                    case "LocalFavorite":
                        currServer.ServerListType = GameServer.ListType.LocalFavorite;
                        addToLocalFile(currServer);
                        break;

                    case "LocalHistory":
                        currServer.ServerListType = GameServer.ListType.LocalHistory;
                        addToLocalFile(currServer);
                        break;
                }                
        }

        /// <summary>
        /// Matches the game by comparing enum names as strings and adds only to the first match,
        /// both to that game's saved favorites and to the displayed currList. With no match,
        /// neither list changes.
        /// </summary>
        private void addToFavorite(BFToolBoxFavorite currServer, ProgramOptions currProgramOptions)
        {
            foreach (Game currGame in currProgramOptions.GameList)
            {
                if (currGame.GameType.ToString() == currServer.GameType.ToString())
                {
                    currGame.BFToolBoxFavoriteList.Add(currServer);
                    currList.Add(currServer);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Appends a command line for the server to the profile's general file, picking the command
        /// from the list type. If that file does not exist, nothing is written and currList is left
        /// unchanged.
        /// </summary>
        private void addToLocalFile(GameServer currServer)
        {
            string currProfileFile = currServer.LocalProfileFile;
            string arg = "";
            string currText;

            switch (currServer.ServerListType.ToString())
            {
                case "LocalHistory":
                    arg = "GeneralSettings.addServerHistory";
                    break;

                case "LocalFavorite":
                    arg = "GeneralSettings.addFavouriteServer";
                    break;
            }

            // prüft ob globale datei existiert
            if (System.IO.File.Exists(currServer.LocalProfileFile))
            {
                // For example, ServerIP "example", query port 1234 and hostname "Srv" give
                // GeneralSettings.addFavouriteServer "example" 1234 "Srv" plus CRLF. WriteLine
                // adds a second line break, so an empty line follows each entry.
                currText = arg + " \"" + currServer.ServerIP + "\" " + currServer.ServerQueryPort + " \"" + currServer.getPropertyByName("hostname") + "\"" + "\r\n";

                // The read-only state is captured before it is cleared, so the append can open the
                // file and the earlier protection can be put back afterwards.
                bool writeProtect = generalFileWriteProtected(currProfileFile);
                setGeneralFileProtectAttribute(currProfileFile, false);

                using (System.IO.StreamWriter sw = System.IO.File.AppendText(currServer.LocalProfileFile))
                {
                    sw.WriteLine(currText);
                }
                // If AppendText or WriteLine throws, this restore and the currList.Add below are
                // skipped.
                setGeneralFileProtectAttribute(currProfileFile, writeProtect);
                currList.Add(currServer);
            }
        }

        /// <summary>
        /// SetAttributes replaces the whole attribute set, so the file ends with exactly ReadOnly
        /// or exactly Archive; any other attributes it had are dropped.
        /// </summary>
        private void setGeneralFileProtectAttribute(string ProfileFile, bool writeProtected)
        {
            System.IO.FileInfo currFile = new System.IO.FileInfo(ProfileFile);
            if (writeProtected)
                System.IO.File.SetAttributes(currFile.FullName, System.IO.FileAttributes.ReadOnly);
            else
                System.IO.File.SetAttributes(currFile.FullName, System.IO.FileAttributes.Archive);
        }

        private bool generalFileWriteProtected(string ProfileFile)
        {
            bool writeProtected = false;
            // An empty path counts as not protected instead of being passed to FileInfo.
            if (ProfileFile != "")
            {
                System.IO.FileInfo currFile = new System.IO.FileInfo(ProfileFile);
                writeProtected = currFile.IsReadOnly;
            }
            return writeProtected;
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// True only for a non-empty string in which every character passes Char.IsNumber. There is
        /// no sign, separator or length check, so "-5" and "1.0" return false.
        /// </summary>
        internal static bool IsNumeric(string numberString)
        {
            if (numberString == "")
                return false;

            foreach (char ch in numberString)
            {
                if (!Char.IsNumber(ch))
                    return false;
            }                
            return true;
        }
		#endregion

        #region Sprachelemente
        /// <summary>
        /// Sets the form title from the caption keyed by the form's Name. Then it walks every
        /// control in tab order and replaces the text of each control whose Name has a caption.
        /// </summary>
        private void setLanguage()
        {
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmAddServerCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            Control nextControl = this;
            while (nextControl != null)
            {
                try
                {
                    // After the last control GetNextControl returns null, and reading .Name throws
                    // NullReferenceException. The catch turns that into the end of the loop; any
                    // other exception ends it as well.
                    currCaption = currLanguage.getControlCaption(currLanguage.FrmAddServerCaptionList, this.GetNextControl(nextControl, true).Name);
                    if (currCaption != null)
                        this.GetNextControl(nextControl, true).Text = currCaption.ControlCaption;

                    nextControl = this.GetNextControl(nextControl, true);
                }
                catch (Exception)
                {
                    nextControl = null;  
                }
            }
        }

        /// <summary>
        /// Returns "" when the name has no caption. A stored backslash followed by n becomes a real
        /// line break, so a caption "A\nB" shows as two lines.
        /// </summary>
        private string getCaption(Language currLanguage, ArrayList CaptionList, string ControlName)
        {
            CaptionItem currCaption = currLanguage.getControlCaption(CaptionList, ControlName);

            if (currCaption != null)
            {
                string msgCaption = currCaption.ControlCaption;
                msgCaption = msgCaption.Replace("\\n", Environment.NewLine);
                return msgCaption;
            }

            return "";
        }
        #endregion
	}
}
