/*
 * Compares the running assembly's version with the one reported by getVersion.php on the
 * configured server. When the server's version is higher, it downloads the updater and then the
 * new program into the startup folder. All of this happens in the Load handler, so the dialog
 * appears only after the check and any downloads finish. The status label then gets a translated
 * message for the outcome: downloaded, no update, or server not reachable. Captions come from
 * FrmUpdateCaptionList, both for the controls (setLanguage) and for these messages (getCaption).
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace BFToolBox
{
	/// <summary>
	/// Asks the central server for the newest version. When it is newer than the running one, the
	/// new program (_BFToolBox.exe) and its updater (BFToolBox_update.exe) are downloaded beside
	/// the program; frmMain then closes and starts the updater.
	/// </summary>
	public class frmUpdate : System.Windows.Forms.Form
	{
		public Language currLanguage = new Language();
        private String webserverPath = System.Configuration.ConfigurationManager.AppSettings["webserverPath"];

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.Label lblCurrentVersionValue;
        private System.Windows.Forms.Label lblNewestVersion;
        private System.Windows.Forms.Label lblNewestVersionValue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button cmdClose;

		public frmUpdate()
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
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblCurrentVersionValue = new System.Windows.Forms.Label();
            this.lblNewestVersion = new System.Windows.Forms.Label();
            this.lblNewestVersionValue = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = true;
            this.lblCurrentVersion.Location = new System.Drawing.Point(12, 15);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(104, 13);
            this.lblCurrentVersion.TabIndex = 0;
            this.lblCurrentVersion.Text = "Installierte Version:";
            // 
            // lblCurrentVersionValue
            // 
            this.lblCurrentVersionValue.AutoSize = true;
            this.lblCurrentVersionValue.Location = new System.Drawing.Point(130, 15);
            this.lblCurrentVersionValue.Name = "lblCurrentVersionValue";
            this.lblCurrentVersionValue.Size = new System.Drawing.Size(10, 13);
            this.lblCurrentVersionValue.TabIndex = 1;
            this.lblCurrentVersionValue.Text = "-";
            // 
            // lblNewestVersion
            // 
            this.lblNewestVersion.AutoSize = true;
            this.lblNewestVersion.Location = new System.Drawing.Point(12, 38);
            this.lblNewestVersion.Name = "lblNewestVersion";
            this.lblNewestVersion.Size = new System.Drawing.Size(92, 13);
            this.lblNewestVersion.TabIndex = 2;
            this.lblNewestVersion.Text = "Neueste Version:";
            // 
            // lblNewestVersionValue
            // 
            this.lblNewestVersionValue.AutoSize = true;
            this.lblNewestVersionValue.Location = new System.Drawing.Point(130, 38);
            this.lblNewestVersionValue.Name = "lblNewestVersionValue";
            this.lblNewestVersionValue.Size = new System.Drawing.Size(10, 13);
            this.lblNewestVersionValue.TabIndex = 3;
            this.lblNewestVersionValue.Text = "-";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 64);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(284, 42);
            this.lblStatus.TabIndex = 4;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Location = new System.Drawing.Point(221, 112);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "Schließen";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // frmUpdate
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(308, 147);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.lblCurrentVersionValue);
            this.Controls.Add(this.lblNewestVersion);
            this.Controls.Add(this.lblNewestVersionValue);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update";
            this.Load += new System.EventHandler(this.frmUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void frmUpdate_Load(object sender, EventArgs e)
        {
            // Runs before the values are filled in, so a caption entry for a value label or for
            // lblStatus cannot overwrite them.
            setLanguage();
            Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            lblCurrentVersionValue.Text = currentVersion.ToString();

            string newProgram = Application.StartupPath + "\\_BFToolBox.exe";
            string updater = Application.StartupPath + "\\BFToolBox_update.exe";
            try
            {
                // The server replies "Version=1.2.0.0".
                WebClient client = new WebClient();
                // The prefix is stripped and the rest is parsed. Text that is not a valid version
                // makes the Version constructor throw, which lands in the catch just like a
                // network failure.
                Version newestVersion = new Version(client.DownloadString(webserverPath + "getVersion.php").Replace("Version=", ""));
                lblNewestVersionValue.Text = newestVersion.ToString();

                if (newestVersion > currentVersion)
                {
                    // The new program comes last: frmMain takes its presence as the sign that the
                    // update is complete.
                    client.DownloadFile(webserverPath + "BFToolBox_update.exe", updater);
                    client.DownloadFile(webserverPath + "_BFToolBox.exe", newProgram);
                    lblStatus.Text = getCaption(currLanguage, currLanguage.FrmUpdateCaptionList, "msgUpdateDownloaded");
                }
                else
                {
                    lblStatus.Text = getCaption(currLanguage, currLanguage.FrmUpdateCaptionList, "msgNoUpdate");
                }
            }
            catch (Exception)
            {
                // A half download must not be taken for a complete one.
                if (File.Exists(newProgram)) File.Delete(newProgram);
                // This also removes files left by an earlier successful download, because the
                // checks test only for presence.
                if (File.Exists(updater)) File.Delete(updater);
                lblStatus.Text = getCaption(currLanguage, currLanguage.FrmUpdateCaptionList, "msgServerNotReachable");
            }
        }

        #region Sprachelemente
        private void setLanguage()
        {
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmUpdateCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            Control nextControl = this;
            while (nextControl != null)
            {
                try
                {
                    currCaption = currLanguage.getControlCaption(currLanguage.FrmUpdateCaptionList, this.GetNextControl(nextControl, true).Name);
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
        /// Returns an empty string when no caption is found. A literal backslash followed by n in
        /// the caption text becomes a real line break, so stored messages can span lines in the
        /// status label. The currLanguage parameter hides the field of the same name; the callers
        /// here pass the field.
        /// </summary>
        private string getCaption(Language currLanguage, System.Collections.ArrayList CaptionList, string ControlName)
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
