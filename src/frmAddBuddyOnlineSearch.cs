/*
 * Dialog that asks the central service where a player was last seen and can then add that name as
 * a buddy. It reuses frmAddBuddy's static helpers for the game list, the adding and the captions,
 * but with its own caption list. Searching and adding are independent: OK adds whatever name is
 * typed, whether it was searched or not.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BFToolBox
{
	public class frmAddBuddyOnlineSearch : System.Windows.Forms.Form
	{
        public ProgramOptions currProgramOptions = new ProgramOptions();
        public string configFile = System.Windows.Forms.Application.StartupPath + "\\config.xml";
        public Language currLanguage = new Language();

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.Label lblGame;
        private System.Windows.Forms.ComboBox cboGame;
        private System.Windows.Forms.Label lblPlayerName;
        private System.Windows.Forms.TextBox txtPlayerName;
        private System.Windows.Forms.Label lblStatus;

		public frmAddBuddyOnlineSearch()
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
            this.cmdSearch = new System.Windows.Forms.Button();
            this.lblGame = new System.Windows.Forms.Label();
            this.cboGame = new System.Windows.Forms.ComboBox();
            this.lblPlayerName = new System.Windows.Forms.Label();
            this.txtPlayerName = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPlayerName
            // 
            this.lblPlayerName.AutoSize = true;
            this.lblPlayerName.Location = new System.Drawing.Point(9, 15);
            this.lblPlayerName.Name = "lblPlayerName";
            this.lblPlayerName.Size = new System.Drawing.Size(66, 13);
            this.lblPlayerName.TabIndex = 10;
            this.lblPlayerName.Text = "Spielername:";
            // 
            // txtPlayerName
            // 
            this.txtPlayerName.Location = new System.Drawing.Point(87, 12);
            this.txtPlayerName.Name = "txtPlayerName";
            this.txtPlayerName.Size = new System.Drawing.Size(213, 20);
            this.txtPlayerName.TabIndex = 1;
            // 
            // lblGame
            // 
            this.lblGame.AutoSize = true;
            this.lblGame.Location = new System.Drawing.Point(9, 41);
            this.lblGame.Name = "lblGame";
            this.lblGame.Size = new System.Drawing.Size(34, 13);
            this.lblGame.TabIndex = 11;
            this.lblGame.Text = "Spiel:";
            // 
            // cboGame
            // 
            this.cboGame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGame.Location = new System.Drawing.Point(87, 38);
            this.cboGame.Name = "cboGame";
            this.cboGame.Size = new System.Drawing.Size(132, 21);
            this.cboGame.TabIndex = 2;
            // 
            // cmdSearch
            // 
            this.cmdSearch.Location = new System.Drawing.Point(225, 37);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(75, 23);
            this.cmdSearch.TabIndex = 3;
            this.cmdSearch.Text = "Suchen";
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(9, 68);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(291, 30);
            this.lblStatus.TabIndex = 12;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(144, 104);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "Hinzufügen";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(225, 104);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmAddBuddyOnlineSearch
            // 
            this.AcceptButton = this.cmdSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(312, 136);
            this.Controls.Add(this.lblPlayerName);
            this.Controls.Add(this.txtPlayerName);
            this.Controls.Add(this.lblGame);
            this.Controls.Add(this.cboGame);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddBuddyOnlineSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buddy online suchen";
            this.Load += new System.EventHandler(this.frmAddBuddyOnlineSearch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		#region Funktionen

        private void frmAddBuddyOnlineSearch_Load(object sender, EventArgs e)
        {
            // Options must be loaded before the combo is filled, since search and OK map the combo
            // index into this GameList.
            currProgramOptions = currProgramOptions.Deserialization(configFile);
            frmAddBuddy.fillGameList(cboGame, currProgramOptions);
            txtPlayerName.Focus();
            setLanguage();
        }

        /// <summary>
        /// Asks the central server where the player was seen last. It answers null both for an
        /// unknown player and when it can't be reached; its clock tells the two apart.
        /// </summary>
        private void cmdSearch_Click(object sender, System.EventArgs e)
        {
            // Also stops when no game is selected (empty GameList), because the game type is read
            // from GameList at that index. The message still names only the player field.
            if (txtPlayerName.Text.Trim() == "" || cboGame.SelectedIndex < 0)
            {
                frmAddBuddy.showCheckMessage(currLanguage, currLanguage.FrmAddBuddyOnlineSearchCaptionList, "Spielername - keine Leereingabe zugelassen.\n");
                return;
            }
            // Both requests run on the UI thread. With the 10 s request timeout plus the 5 s time
            // check, the window can hang for about 15 s before the result shows.
            this.Cursor = Cursors.WaitCursor;
            QueryBFToolBoxServer qbtbs = new QueryBFToolBoxServer();
            qbtbs.currLanguage = this.currLanguage;
            // The enum member's name is what the service receives as the game value.
            string gameType = ((Game)currProgramOptions.GameList[cboGame.SelectedIndex]).GameType.ToString();
            ArrayList currStatus = qbtbs.getPlayerStatus(txtPlayerName.Text.Trim(), gameType);
            string serverTime = null;
            // The time page is asked only after a null status. Any reply there, even an empty one,
            // shows the service is reachable, so null then means the player is unknown.
            if (currStatus == null)
                serverTime = qbtbs.requestServer(System.Configuration.ConfigurationManager.AppSettings["webserverPath"] + "getServerTime.php", 5000);
            this.Cursor = Cursors.Default;

            ArrayList captions = currLanguage.FrmAddBuddyOnlineSearchCaptionList;
            if (currStatus != null)
                lblStatus.Text = frmAddBuddy.getCaption(currLanguage, captions, "msgPlayerFound") + " " + currStatus[1] + ":" + currStatus[2];
            else if (serverTime != null)
                lblStatus.Text = frmAddBuddy.getCaption(currLanguage, captions, "msgPlayerNotFound");
            else
            {
                // Clears an earlier result so it isn't read as the answer to this search.
                lblStatus.Text = "";
                string msg = frmAddBuddy.getCaption(currLanguage, captions, "msgNoConnectionToBFToolBoxServer");
                string msgC = frmAddBuddy.getCaption(currLanguage, captions, "msgNoConnectionToBFToolBoxServerCaption");
                MessageBox.Show(msg, msgC, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            if (txtPlayerName.Text.Trim() == "")
            {
                frmAddBuddy.showCheckMessage(currLanguage, currLanguage.FrmAddBuddyOnlineSearchCaptionList, "Spielername - keine Leereingabe zugelassen.\n");
                return;
            }
            // A -1 game index makes addBuddy return without saving, yet the dialog still closes.
            frmAddBuddy.addBuddy(currProgramOptions, cboGame.SelectedIndex, txtPlayerName.Text.Trim(), configFile);
            this.Close();
		}

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		#endregion

        #region Sprachelemente
        private void setLanguage()
        {
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmAddBuddyOnlineSearchCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            foreach (Control nextControl in this.Controls)
            {
                currCaption = currLanguage.getControlCaption(currLanguage.FrmAddBuddyOnlineSearchCaptionList, nextControl.Name);
                if (currCaption != null)
                    nextControl.Text = currCaption.ControlCaption;
            }
        }
        #endregion
	}
}
