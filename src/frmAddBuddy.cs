/*
 * Dialog that adds a player name to one game's buddy list and saves it to config.xml. Load reads
 * the options, fills the game combo in GameList order and applies localized captions. OK checks
 * the name, then addBuddy appends to that same options object and serializes it.
 * frmAddBuddyOnlineSearch uses the static helpers too, so changing them or the combo-index rule
 * affects both dialogs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BFToolBox
{
	public class frmAddBuddy : System.Windows.Forms.Form
	{
        /// <summary>
        /// Load replaces this with what configFile holds, and addBuddy changes and saves this same
        /// object.
        /// </summary>
        public ProgramOptions currProgramOptions = new ProgramOptions();
        public string configFile = System.Windows.Forms.Application.StartupPath + "\\config.xml";
        /// <summary>
        /// Used as is unless the caller assigns another Language before showing; its
        /// FrmAddBuddyCaptionList feeds setLanguage and the messages.
        /// </summary>
        public Language currLanguage = new Language();

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblGame;
        private System.Windows.Forms.ComboBox cboGame;
        private System.Windows.Forms.Label lblPlayerName;
        private System.Windows.Forms.TextBox txtPlayerName;

		public frmAddBuddy()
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
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblGame = new System.Windows.Forms.Label();
            this.cboGame = new System.Windows.Forms.ComboBox();
            this.lblPlayerName = new System.Windows.Forms.Label();
            this.txtPlayerName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblGame
            // 
            this.lblGame.AutoSize = true;
            this.lblGame.Location = new System.Drawing.Point(9, 15);
            this.lblGame.Name = "lblGame";
            this.lblGame.Size = new System.Drawing.Size(34, 13);
            this.lblGame.TabIndex = 10;
            this.lblGame.Text = "Spiel:";
            // 
            // cboGame
            // 
            this.cboGame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGame.Location = new System.Drawing.Point(87, 12);
            this.cboGame.Name = "cboGame";
            this.cboGame.Size = new System.Drawing.Size(213, 21);
            this.cboGame.TabIndex = 1;
            // 
            // lblPlayerName
            // 
            this.lblPlayerName.AutoSize = true;
            this.lblPlayerName.Location = new System.Drawing.Point(9, 42);
            this.lblPlayerName.Name = "lblPlayerName";
            this.lblPlayerName.Size = new System.Drawing.Size(66, 13);
            this.lblPlayerName.TabIndex = 11;
            this.lblPlayerName.Text = "Spielername:";
            // 
            // txtPlayerName
            // 
            this.txtPlayerName.Location = new System.Drawing.Point(87, 39);
            this.txtPlayerName.Name = "txtPlayerName";
            this.txtPlayerName.Size = new System.Drawing.Size(213, 20);
            this.txtPlayerName.TabIndex = 2;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(144, 72);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "Hinzufügen";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(225, 72);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmAddBuddy
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(312, 104);
            this.Controls.Add(this.lblGame);
            this.Controls.Add(this.cboGame);
            this.Controls.Add(this.lblPlayerName);
            this.Controls.Add(this.txtPlayerName);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddBuddy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buddy hinzufügen";
            this.Load += new System.EventHandler(this.frmAddBuddy_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		#region Funktionen

        private void frmAddBuddy_Load(object sender, EventArgs e)
        {
            // Has to run before fillGameList, because the combo index is later used as an index
            // into this GameList.
            currProgramOptions = currProgramOptions.Deserialization(configFile);
            fillGameList(cboGame, currProgramOptions);
            txtPlayerName.Focus();
            setLanguage();
        }

        /// <summary>
        /// The games of config.xml in their order there, so the index names the game.
        /// </summary>
        internal static void fillGameList(ComboBox cboGame, ProgramOptions currProgramOptions)
        {
            foreach (Game currGame in currProgramOptions.GameList)
                cboGame.Items.Add(currGame.GameName);
            // With an empty GameList nothing is selected and SelectedIndex stays -1, which
            // addBuddy treats as nothing to add.
            if (cboGame.Items.Count > 0)
                cboGame.SelectedIndex = 0;
        }

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // A name of only spaces counts as empty; the stored name is the trimmed text.
            if (txtPlayerName.Text.Trim() == "")
            {
                showCheckMessage(currLanguage, currLanguage.FrmAddBuddyCaptionList, "Spielername - keine Leereingabe zugelassen.\n");
                return;
            }
            addBuddy(currProgramOptions, cboGame.SelectedIndex, txtPlayerName.Text.Trim(), configFile);
            // Closes even when addBuddy returned without adding because no game was selected.
            this.Close();
		}

        /// <summary>
        /// Adds a player of that name to the buddy list of the game at gameIndex in GameList and
        /// saves the options. frmAddBuddyOnlineSearch adds its buddies through here too.
        /// </summary>
        internal static void addBuddy(ProgramOptions currProgramOptions, int gameIndex, string playerName, string configFile)
        {
            // Guards the -1 index of an empty combo; the GameList lookup below would otherwise
            // throw.
            if (gameIndex < 0)
                return;
            Player currPlayer = new Player();
            currPlayer.PlayerName = playerName;
            ((Game)currProgramOptions.GameList[gameIndex]).GameBuddyList.Add(currPlayer);
            // Writes the whole options object back to configFile after every single add.
            currProgramOptions.Serialization(configFile);
        }

        /// <summary>
        /// The localized heading goes before the detail line, as in frmAddServer.
        /// </summary>
        internal static void showCheckMessage(Language currLanguage, ArrayList CaptionList, string msg)
        {
            // A missing caption comes back as an empty string, so the box then shows only the
            // detail line and an empty title.
            string msgCheckValues = getCaption(currLanguage, CaptionList, "msgCheckValues");
            string msgCheckValuesCaption = getCaption(currLanguage, CaptionList, "msgCheckValuesCaption");
            MessageBox.Show(msgCheckValues + msg, msgCheckValuesCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		#endregion

        #region Sprachelemente
        private void setLanguage()
        {
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmAddBuddyCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            // Only direct children of the form are visited; every control here is one, each looked
            // up by its Name.
            foreach (Control nextControl in this.Controls)
            {
                currCaption = currLanguage.getControlCaption(currLanguage.FrmAddBuddyCaptionList, nextControl.Name);
                if (currCaption != null)
                    nextControl.Text = currCaption.ControlCaption;
            }
        }

        /// <summary>
        /// Caption texts store line breaks as a backslash plus n: a stored 'A\nB' comes back as A,
        /// a newline, then B. A missing entry gives an empty string rather than null, so callers
        /// can concatenate without checks.
        /// </summary>
        internal static string getCaption(Language currLanguage, ArrayList CaptionList, string ControlName)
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
