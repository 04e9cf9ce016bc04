/*
 * Dialog that fetches the central service's server list for currNode's game and keeps the entries
 * whose hostname or IP:port contains the search text. The chosen entry is added as a
 * BFToolBoxFavorite through a frmAddServer, which gets currNode, currList and freshly read options
 * and does the work in its addServer. The caller must set currNode, currList and currLanguage
 * before showing the dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BFToolBox
{
	public class frmAddServerOnlineSearch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Its Name must start with a ServerGametype member name, alone or before a ';'. Each reply
		/// line's game type is parsed from the part before the first ';', so a Name 'X;Y' sends
		/// 'X'.
		/// </summary>
		public TreeNode currNode = new TreeNode();
		public Language currLanguage = new Language();
		/// <summary>
		/// Passed unchanged to frmAddServer.addServer; this dialog never reads it.
		/// </summary>
		public GameServerList currList;

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.ListView lvwServer;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colIP;
        private System.Windows.Forms.ColumnHeader colGamePort;

		public frmAddServerOnlineSearch()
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
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lvwServer = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colIP = new System.Windows.Forms.ColumnHeader();
            this.colGamePort = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(9, 15);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(67, 13);
            this.lblSearch.TabIndex = 10;
            this.lblSearch.Text = "Name / IP:";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(87, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(255, 20);
            this.txtSearch.TabIndex = 1;
            // 
            // cmdSearch
            // 
            this.cmdSearch.Location = new System.Drawing.Point(348, 10);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(75, 23);
            this.cmdSearch.TabIndex = 2;
            this.cmdSearch.Text = "Suchen";
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // lvwServer
            // 
            this.lvwServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwServer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colIP,
            this.colGamePort});
            this.lvwServer.FullRowSelect = true;
            this.lvwServer.HideSelection = false;
            this.lvwServer.Location = new System.Drawing.Point(12, 41);
            this.lvwServer.MultiSelect = false;
            this.lvwServer.Name = "lvwServer";
            this.lvwServer.Size = new System.Drawing.Size(411, 200);
            this.lvwServer.TabIndex = 3;
            this.lvwServer.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Servername";
            this.colName.Width = 230;
            // 
            // colIP
            // 
            this.colIP.Text = "IP";
            this.colIP.Width = 110;
            // 
            // colGamePort
            // 
            this.colGamePort.Text = "Port";
            this.colGamePort.Width = 50;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(267, 250);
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
            this.cmdCancel.Location = new System.Drawing.Point(348, 250);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmAddServerOnlineSearch
            // 
            this.AcceptButton = this.cmdSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(435, 282);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.lvwServer);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddServerOnlineSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server online suchen";
            this.Load += new System.EventHandler(this.frmAddServerOnlineSearch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		#region Funktionen

        private void frmAddServerOnlineSearch_Load(object sender, EventArgs e)
        {
            txtSearch.Focus();
            setLanguage();
        }

        /// <summary>
        /// Loads the online list of currNode's game from the central server without filter and
        /// lists the servers whose name or address holds the search text.
        /// </summary>
        private void cmdSearch_Click(object sender, System.EventArgs e)
        {
            string searchText = txtSearch.Text.Trim();
            // Empty or space-only input is refused before any request, since every row would match
            // an empty text.
            if (searchText == "")
            {
                showCheckMessage("Name / IP - keine Leereingabe zugelassen.\n");
                return;
            }
            // The request runs on the UI thread with the service's 10 s timeout, so the window is
            // unresponsive meanwhile.
            this.Cursor = Cursors.WaitCursor;
            QueryBFToolBoxServer qbtbs = new QueryBFToolBoxServer();
            qbtbs.currLanguage = this.currLanguage;
            // An empty filter asks for all the game's Normal servers; the narrowing is done
            // locally below.
            GameServerList list = qbtbs.queryServerList(currNode.Name.Split(';')[0], "");
            this.Cursor = Cursors.Default;
            // Cleared before the null check so a failed search leaves no rows from an earlier
            // search to be chosen.
            lvwServer.Items.Clear();
            if (list == null)
            {
                string msg = getCaption(currLanguage, currLanguage.FrmAddServerOnlineSearchCaptionList, "msgNoConnectionToBFToolBoxServer");
                string msgC = getCaption(currLanguage, currLanguage.FrmAddServerOnlineSearchCaptionList, "msgNoConnectionToBFToolBoxServerCaption");
                MessageBox.Show(msg, msgC, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (GameServer currServer in list)
            {
                string name = currServer.getPropertyByName("hostname");
                string address = currServer.ServerIP + ":" + currServer.ServerGamePort;
                // Ordinal, case-ignoring substring test, so 'abc' matches a hostname containing
                // 'ABC'.
                if (name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0 || address.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ListViewItem item = lvwServer.Items.Add(name);
                    item.SubItems.Add(currServer.ServerIP);
                    item.SubItems.Add(currServer.ServerGamePort.ToString());
                    // The row keeps its GameServer so OK can build the favorite from it without
                    // searching again.
                    item.Tag = currServer;
                }
            }
        }

        /// <summary>
        /// The chosen server goes to currNode's list through frmAddServer.addServer, which reads
        /// the options frmAddServer's Load would read.
        /// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            if (lvwServer.SelectedItems.Count == 0)
            {
                showCheckMessage("Server - keine Auswahl getroffen.\n");
                return;
            }
            GameServer chosen = (GameServer)lvwServer.SelectedItems[0].Tag;
            // Only address, ports, properties and country are carried over; game type and list
            // type are not set here.
            BFToolBoxFavorite currServer = new BFToolBoxFavorite();
            currServer.ServerIP = chosen.ServerIP;
            currServer.ServerGamePort = chosen.ServerGamePort;
            currServer.ServerQueryPort = chosen.ServerQueryPort;
            currServer.PropertyList = chosen.PropertyList;
            currServer.Country = chosen.Country;

            // Only this form's fields and its addServer are used. It is never shown and is
            // disposed when the using block ends.
            using (frmAddServer adder = new frmAddServer())
            {
                adder.currNode = currNode;
                adder.currList = currList;
                adder.currProgramOptions = adder.currProgramOptions.Deserialization(adder.configFile);
                adder.addServer(currServer);
            }
            this.Close();
		}

        /// <summary>
        /// Same heading-plus-detail message as frmAddBuddy's helper, but with this form's caption
        /// list.
        /// </summary>
        private void showCheckMessage(string msg)
        {
            string msgCheckValues = getCaption(currLanguage, currLanguage.FrmAddServerOnlineSearchCaptionList, "msgCheckValues");
            string msgCheckValuesCaption = getCaption(currLanguage, currLanguage.FrmAddServerOnlineSearchCaptionList, "msgCheckValuesCaption");
            MessageBox.Show(msgCheckValues + msg, msgCheckValuesCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		#endregion

        #region Sprachelemente
        /// <summary>
        /// Column headers aren't controls, so colName, colIP and colGamePort keep their designer
        /// text.
        /// </summary>
        private void setLanguage()
        {
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmAddServerOnlineSearchCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            foreach (Control nextControl in this.Controls)
            {
                currCaption = currLanguage.getControlCaption(currLanguage.FrmAddServerOnlineSearchCaptionList, nextControl.Name);
                if (currCaption != null)
                    nextControl.Text = currCaption.ControlCaption;
            }
        }

        /// <summary>
        /// Works as frmAddBuddy.getCaption does: a stored backslash-n becomes a line break, and a
        /// missing caption gives an empty string.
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
