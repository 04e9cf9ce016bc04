/*
 * A menu dialog whose two buttons each open a tool screen modally, owned by this form, after
 * handing it this form's currLanguage so the tool screen can look up its captions. This form
 * translates none of its own captions.
 */
using System.Windows.Forms;

namespace BFToolBox
{
	/// <summary>
	/// Opens the tool screens, one button each.
	/// </summary>
	public class frmTools : System.Windows.Forms.Form
	{
		/// <summary>
		/// The main window's language, handed on to the tool screens.
		/// </summary>
		public Language currLanguage = new Language();

		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button cmdModLauncher;
		private System.Windows.Forms.Button cmdCreateGamePictures;

		public frmTools()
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
            this.cmdModLauncher = new System.Windows.Forms.Button();
            this.cmdCreateGamePictures = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdModLauncher
            // 
            this.cmdModLauncher.Location = new System.Drawing.Point(12, 12);
            this.cmdModLauncher.Name = "cmdModLauncher";
            this.cmdModLauncher.Size = new System.Drawing.Size(200, 23);
            this.cmdModLauncher.TabIndex = 0;
            this.cmdModLauncher.Text = "Mod-Launcher...";
            this.cmdModLauncher.UseVisualStyleBackColor = true;
            this.cmdModLauncher.Click += new System.EventHandler(this.cmdModLauncher_Click);
            // 
            // cmdCreateGamePictures
            // 
            this.cmdCreateGamePictures.Location = new System.Drawing.Point(12, 41);
            this.cmdCreateGamePictures.Name = "cmdCreateGamePictures";
            this.cmdCreateGamePictures.Size = new System.Drawing.Size(200, 23);
            this.cmdCreateGamePictures.TabIndex = 1;
            this.cmdCreateGamePictures.Text = "Kartenbilder erstellen...";
            this.cmdCreateGamePictures.UseVisualStyleBackColor = true;
            this.cmdCreateGamePictures.Click += new System.EventHandler(this.cmdCreateGamePictures_Click);
            // 
            // frmTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 76);
            this.Controls.Add(this.cmdModLauncher);
            this.Controls.Add(this.cmdCreateGamePictures);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTools";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tools";
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// The call blocks until the mod launcher closes, and a new instance is built on every
		/// click, so no form state carries over between openings.
		/// </summary>
		private void cmdModLauncher_Click(object sender, System.EventArgs e)
		{
			frmModLauncher myfrmModLauncher = new frmModLauncher();
			myfrmModLauncher.currLanguage = currLanguage;
			myfrmModLauncher.ShowDialog(this);
		}

		/// <summary>
		/// Follows the same pattern as the mod launcher button, with frmCreateGamePictures.
		/// </summary>
		private void cmdCreateGamePictures_Click(object sender, System.EventArgs e)
		{
			frmCreateGamePictures myfrmCreateGamePictures = new frmCreateGamePictures();
			myfrmCreateGamePictures.currLanguage = currLanguage;
			myfrmCreateGamePictures.ShowDialog(this);
		}
	}
}
