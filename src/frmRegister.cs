/*
 * Collects a name and an e-mail address, checks that neither is blank, and sends both as query
 * parameters of one HTTP GET to register.php under the configured server path. The dialog closes
 * only when the reply starts with "Registered="; any other reply, and any failed request, shows
 * one notice and leaves the dialog open for another try. On load, setLanguage replaces the
 * designer texts with captions looked up by control name, walking the controls in tab order.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace BFToolBox
{
	/// <summary>
	/// Voluntary registration: sends a name and an e-mail address to the central server.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
        /// <summary>
        /// Read from the application settings when the form is created and joined directly in front
        /// of "register.php", so the configured value has to end with the path separator.
        /// </summary>
        private String webserverPath = System.Configuration.ConfigurationManager.AppSettings["webserverPath"];
        public Language currLanguage = new Language();

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

		public frmRegister()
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(70, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(226, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(12, 41);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(39, 13);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "E-Mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(70, 38);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(226, 20);
            this.txtEmail.TabIndex = 3;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(140, 72);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "Registrieren";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(221, 72);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmRegister
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(308, 107);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegister";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Freiwillige Registrierung";
            this.Load += new System.EventHandler(this.frmRegister_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void frmRegister_Load(object sender, EventArgs e)
        {
            setLanguage();
        }

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // Both fields are checked before any message is shown, so a blank name and a blank
            // e-mail give a single box that lists two lines.
            string msg = "";
            if (txtName.Text.Trim() == "")
                msg = msg + "Name - keine Leereingabe zugelassen.\n";

            if (txtEmail.Text.Trim() == "")
                msg = msg + "E-Mail - keine Leereingabe zugelassen.\n";

            if (msg != "")
            {
                MessageBox.Show("Bitte die Eingaben prüfen:\n" + msg, "Eingaben prüfen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The server replies "Registered=<name>" when it has stored the registration.
            string reply = "";
            // Any exception leaves reply empty, which fails the prefix test below and is reported
            // the same way as an unexpected reply.
            try
            {
                // Values are trimmed and passed through Uri.EscapeDataString, so characters such
                // as & or spaces in the input cannot break the query string.
                reply = new WebClient().DownloadString(webserverPath + "register.php?name=" + Uri.EscapeDataString(txtName.Text.Trim()) + "&email=" + Uri.EscapeDataString(txtEmail.Text.Trim()));
            }
            catch (Exception)
            {
            }

            if (reply.StartsWith("Registered="))
            {
                MessageBox.Show("Vielen Dank für die Registrierung.", "Freiwillige Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                MessageBox.Show("Der BFToolBox-Server ist nicht erreichbar. Bitte später erneut versuchen.", "Freiwillige Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
		}

        #region Sprachelemente
        /// <summary>
        /// A control with no caption in FrmRegisterCaptionList keeps its designer text. When
        /// GetNextControl runs past the last control it returns null, reading its Name throws, and
        /// the catch ends the walk; any other exception from the lookup ends it the same way.
        /// </summary>
        private void setLanguage()
        {
            CaptionItem currCaption = currLanguage.getControlCaption(currLanguage.FrmRegisterCaptionList, this.Name);
            if (currCaption != null)
                this.Text = currCaption.ControlCaption;

            Control nextControl = this;
            while (nextControl != null)
            {
                try
                {
                    currCaption = currLanguage.getControlCaption(currLanguage.FrmRegisterCaptionList, this.GetNextControl(nextControl, true).Name);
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
        #endregion
	}
}
